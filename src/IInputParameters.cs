/*
 * Enumerates input parameters and assigns state from another IInputParameters instance.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
	public interface IInputParameters
	{
		IEnumerable<InputParameter> GetInputParameters();

		void Assign(IInputParameters other);
	}
}
