/*
 * Collects the rows of a table with one pinion column and one gear column, turning each kind of
 * parameter pair into four display strings. The constructor adds a header row first, so parameter
 * rows follow it in the order AddRow is called. Each overload builds the name cell from the
 * parameter info and its units. Missing sides become a resource text.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	internal class ParameterPinionGearTable
	{
		public List<ParameterPinionGearTableRow> Rows { get; } = new List<ParameterPinionGearTableRow>();

		public ParameterPinionGearTable() =>
			AddHeaderRow();

		// Добавляет строку в таблицу из строковых значений
		internal void AddRow(Constants.ParameterNameInfo info, string pinion, string gear)
		{
			Rows.Add(new ParameterPinionGearTableRow
			{
				Name = FormatName(info),
				Symbol = info.Symbol,
				Pinion = pinion,
				Gear = gear
			});
		}

		/// <summary>
		/// Builds a standardized parameter from the list's pinion and gear, setting each side's
		/// Value to its selected entry in Values when SelectedIndex is not negative. A negative
		/// index keeps the Value already held. The result is then formatted by the
		/// GearingStandardizedParameter overload.
		/// </summary>
		internal void AddRow(Constants.ParameterNameInfo info, GearingStandardizedListParameter listParameter)
		{
			GearingStandardizedParameter newValue = new GearingStandardizedParameter
			{
				Pinion = listParameter.Pinion,
				Gear = listParameter.Gear
			};
			if (listParameter.Pinion.SelectedIndex >= 0)
			{
				newValue.Pinion.Value = listParameter.Pinion.Values[listParameter.Pinion.SelectedIndex];
			}

			if (listParameter.Gear.SelectedIndex >= 0)
			{
				newValue.Gear.Value = listParameter.Gear.Values[listParameter.Gear.SelectedIndex];
			}

			AddRow(info, newValue);
		}

		// Добавляет строку в таблицу из DoubleDefault-параметров с преобразованием в строку
		public void AddRow(Constants.ParameterNameInfo info, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
		{
			Rows.Add(new ParameterPinionGearTableRow
			{
				Name = FormatName(info),
				Symbol = info.Symbol,
				Pinion = Utils.ToString(pinion.Value),
				Gear = Utils.ToString(gear.Value)
			});
		}

		// Добавляет строкy в таблицу из DoubleDefault-списка
		public void AddRow(Constants.ParameterNameInfo info, DoubleDefaultPair pair)
		{
			AddRow(info, pair.Pinion, pair.Gear);
		}

		// Добавляет строкy в таблицу из Double-списка
		public void AddRow(Constants.ParameterNameInfo info, DoubleParameter pinion, DoubleParameter gear)
		{
			Rows.Add(new ParameterPinionGearTableRow
			{
				Name = FormatName(info),
				Symbol = info.Symbol,
				Pinion = (pinion != null) ? Utils.ToString(pinion.Value) : Resources.IDS_ParameterFalse,
				Gear = (gear != null) ? Utils.ToString(gear.Value) : Resources.IDS_ParameterFalse
			});
		}

		// Добавляет строку в таблицу из строки с DoubleUnit списком параметров
		public void AddRow(Constants.ParameterNameInfo info, DoubleUnitParameter pinion, DoubleUnitParameter gear)
		{
			Rows.Add(new ParameterPinionGearTableRow
			{
				Name = FormatName(info, pinion?.Unit, gear?.Unit),
				Symbol = info.Symbol,
				Pinion = (pinion != null) ? Utils.ToString(pinion.Value) : Resources.IDS_ParameterFalse,
				Gear = (gear != null) ? Utils.ToString(gear.Value) : Resources.IDS_ParameterFalse
			});
		}

		public void AddRow(Constants.ParameterNameInfo info, DoubleDefaultUnitPair pair)
		{
			Rows.Add(new ParameterPinionGearTableRow
			{
				Name = FormatName(info, pair.Pinion.Unit, pair.Gear.Unit),
				Symbol = info.Symbol,
				Pinion = Utils.ToString(pair.Pinion.Value),
				Gear = Utils.ToString(pair.Gear.Value)
			});
		}

		/// <summary>
		/// Puts a unit after the parameter name following a comma. info.Unit is used only when
		/// neither side unit is given. Otherwise the pinion unit is added, and the gear unit is
		/// added only when it is not equal to the pinion unit. Example: name "m" with pinion and
		/// gear units both "mm" gives "m, mm", and so does info.Unit "mm" with no side units.
		/// </summary>
		private static string FormatName(Constants.ParameterNameInfo info, Unit pinionUnit = null, Unit gearUnit = null)
		{
			string newName;
			if (info.Unit != null && pinionUnit == null && gearUnit == null)
			{
				newName = $"{info.Name}, {info.Unit.ShortName}";
			}
			else
			{
				newName = info.Name;
				if (pinionUnit != null)
				{
					newName += $", {pinionUnit.ShortName}";
				}

				if (gearUnit != null && gearUnit != pinionUnit)
				{
					newName += gearUnit.ShortName;
				}
			}

			return newName;
		}

		public void AddRow(Constants.ParameterNameInfo info, GearingStandardizedParameter parameter)
		{
			AddRow(info, parameter.Pinion.Value, parameter.Gear.Value);
		}

		public void AddRow(Constants.ParameterNameInfo info, GearingParameter parameter)
		{
			AddRow(info, parameter.Pinion, parameter.Gear);
		}

		private void AddRow(Constants.ParameterNameInfo info, double pinion, double gear)
		{
			// Gives the same name that FormatName(info) gives with no side units: "Name, unit"
			// when info.Unit is set, otherwise the bare name.
			string newName = info.Unit != null ? $"{info.Name}, {info.Unit.ShortName}" : info.Name;
			Rows.Add(new ParameterPinionGearTableRow
			{
				Name = newName,
				Symbol = info.Symbol,
				Pinion = Utils.ToString(pinion),
				Gear = Utils.ToString(gear)
			});
		}

		// Вставляет в таблицу строку-шапку
		internal void AddHeaderRow()
		{
			// Name and Symbol stay null, so the first two header cells are empty and only the
			// pinion and gear labels show.
			Rows.Add(new ParameterPinionGearTableRow
			{
				Pinion = Resources.IDS_PinionLabel,
				Gear = Resources.IDS_GearLabel
			});
		}
	}
}
