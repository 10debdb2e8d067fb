/*
 * A double parameter whose UseValue flag decides whether its stored value is kept or replaced by a
 * supplied default. The flag travels with the base value through binary serialization, XML
 * attributes and Set copying. The Load overloads overwrite the value only when UseValue is false.
 */
using System;
using System.Windows;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using SelroLia.Command;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;
using System.Globalization;
using System.Xml.XPath;

using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using System.Windows.Controls;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	public class DoubleDefaultVarParameter : DoubleParameter
	{
		private static readonly string UseValueKey = "UseValue";

		public bool UseValue { get; set; }

	    public DoubleDefaultVarParameter()
	    {
	    }

		public DoubleDefaultVarParameter(double value) : base(value)
		{
		}

		public DoubleDefaultVarParameter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.UseValue = info.GetBoolean(UseValueKey);
		}

		protected override void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
		{
			base.WriteSerializationInfo(info, context);
				
			info.AddValue(UseValueKey, UseValue);
		}
		
		/// <summary>
		/// When the source is not a DoubleDefaultVarParameter, nothing is copied, not even the base
		/// value.
		/// </summary>
		internal override void Set(InputParameter parameter)
		{
			DoubleDefaultVarParameter oldParameter = parameter as DoubleDefaultVarParameter;
			
			if (oldParameter != null)
			{
				base.Set(parameter);
				this.UseValue = oldParameter.UseValue;
			}
		}
		
		protected override void Read(XmlReader reader)
		{
			base.Read(reader);
			// Boolean.Parse throws if the attribute is missing or is not a boolean literal.
			this.UseValue = Boolean.Parse(reader.GetAttribute(UseValueKey));
		}
		
		protected override void Write(XmlWriter writer)
		{
			base.Write(writer);
			writer.WriteAttributeString(UseValueKey, UseValue.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// With UseValue false and a default of 20, the value becomes 20. With UseValue true, the
		/// current value is kept.
		/// </summary>
		internal void Load(double defaultValue)
		{
			if (!UseValue)
				Set(defaultValue);
		}

		internal void Load(WormStandardOperationalСharacteristicsIso.WormSterngthParameter defaultValue)
		{
			if (!UseValue)
				Set(defaultValue.Value);
		}
	}
}
