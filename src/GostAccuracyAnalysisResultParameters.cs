/*
 * Groups accuracy-analysis result values for a gear pair, and each property starts with its own
 * new object, so no two properties share an instance. Most are DoubleDefaultPair values with a
 * pinion part and a gear part that both start at 1. A few are single DoubleDefaultParameter
 * values, also starting at 1. The class has no methods of its own, and its public setters let
 * callers replace any of these objects.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	class GostAccuracyAnalysisResultParameters
	{
		/// <summary>
		/// Pair-valued from here through Parameter_fzk; each pair can be filled from bending- or
		/// contact-stress data through DoubleDefaultPair's Load overloads.
		/// </summary>
		public DoubleDefaultPair ParameterFdashi
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterFr
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterFc
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterFdoubleDashi
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterFupsilonW
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterFpk
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterFp
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_fdashi
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_fpt
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_ff
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_fDoubledashi
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_fzz0
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_fzz
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair Parameter_fzk
		{
			get;
			set;
		} = new DoubleDefaultPair();

		/// <summary>
		/// From ParameterFpxn through Parameter_fa, each property holds one value rather than a
		/// pinion/gear pair.
		/// </summary>
		public DoubleDefaultParameter ParameterFpxn
		{
			get;
			set;
		} = new DoubleDefaultParameter(1);

		public DoubleDefaultParameter Parameter_fx
		{
			get;
			set;
		} = new DoubleDefaultParameter(1);

		public DoubleDefaultParameter Parameter_fy
		{
			get;
			set;
		} = new DoubleDefaultParameter(1);

		public DoubleDefaultParameter Parameter_j_nmin
		{
			get;
			set;
		} = new DoubleDefaultParameter(1);

		public DoubleDefaultParameter Parameter_fa
		{
			get;
			set;
		} = new DoubleDefaultParameter(1);

		/// <summary>
		/// Pair-valued again from ParameterTH to the end of the class, each pair built with its own
		/// pinion and gear parameters.
		/// </summary>
		public DoubleDefaultPair ParameterTH
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterEWsi
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterEWmsi
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterTWm
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterTW
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterEcs
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterTc
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterEalfaDoubledash_s
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterEalfaDoubledash_i
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterEMs
		{
			get;
			set;
		} = new DoubleDefaultPair();

		public DoubleDefaultPair ParameterTM
		{
			get;
			set;
		} = new DoubleDefaultPair();
	}
}
