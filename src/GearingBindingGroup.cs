/*
 * Holds the controls that bind a gear pair to model objects: pinion and gear binding selectors, a
 * center-by-depth toggle and a joint-mode toggle. LoadData fills them from a GearPair, and
 * UpdataGearPairFromControls writes them back. UpdateAvailability enables or disables the four
 * object and Lcs pickers according to the model chosen in the geometric parameters group. With the
 * center-distance model both sides may be bound; otherwise only one picker may hold a value.
 * Toggle changes report an input change through the controls data.
 */
namespace SelroLia.Gears.Plugin
{
	using System;
	using System.Linq;
	using System.Collections.Generic;

	using SelroLia;
	using SelroLia.Dialogs;
	using SelroLia.Model;
	using SelroLia.Gears.Plugin.Mechanism;

	using Resources = SelroLia.Gears.Plugin.Properties.Resources;

	/// <summary>
	/// Switches between no joint and a joint for the pair.
	/// </summary>
	class AddJointControl : EnumToggleControl<GearJointMode>
	{
		public AddJointControl() : base(GearJointMode.None, GearJointMode.HasJoint)
		{
			Label = Resources.IDS_Mate;
		}
	}

	class CenterGearByDepthControl : ToggleControl
	{
		public CenterGearByDepthControl()
		{
			Label = Resources.IDS_CenterGear;
			HintText = Resources.IDS_CenterGearHint;
		}

		internal void LoadData(GearPair gearPair)
		{
			LoadData(gearPair.Parameters.СenterGearDepth);
		}

		/// <summary>
		/// Sets the checkbox with events suppressed so that loading does not report an input
		/// change.
		/// </summary>
		internal void LoadData(bool centerGearDepth)
		{
			using (SuppressEvents())
			{
				IsChecked = centerGearDepth;
			}
		}

		internal void UpdataGearPairFromControls(GearPair gearPair)
		{
			// An unchecked or null state both store false.
			gearPair.Parameters.СenterGearDepth = IsChecked == true;
		}
	}

	class GearingBindingGroup : GroupControl, IObjectBinder
	{
		private GeometricParametersGroup _geometricParameters;

		public BindingSelectControl Pinion { get; private set; }
		public BindingSelectControl Gear { get; private set; }

		public CenterGearByDepthControl CenterGearByDepth { get; private set; }

		public AddJointControl AddMate { get; private set; }

		public GearingBindingGroup(GeometricParametersGroup geometricParameters, IControlsData controlsData)
		{
			_geometricParameters = geometricParameters;

			Orientation = GroupControlOrientation.Vertical;

			Pinion = new BindingSelectControl(Resources.IDS_PinionLabel);
			Children.Add(Pinion);

			Gear = new BindingSelectControl(Resources.IDS_GearLabel);
			Children.Add(Gear);

			CenterGearByDepth = new CenterGearByDepthControl();
			this.Add(CenterGearByDepth);

			AddMate = new AddJointControl();
			this.Add(AddMate);

			// события

			CenterGearByDepth.CheckedChanged += (sender, args) => controlsData.TriggerInputChanged();
			AddMate.CheckedChanged += (sender, args) => controlsData.TriggerInputChanged();
		}

		internal void LockAll()
		{
			Pinion.Lock();
			Gear.Lock();
		}

		internal bool AllowDoubleBinding()
		{
			return _geometricParameters.ModelRadioBtns.SelectedEnum == Model.CenterDistance;
		}

		public void LoadData(GearPair gearPair)
		{
			Pinion.LoadData(gearPair.PinionObject.Value, gearPair.PinionLCS.Value);
			Gear.LoadData(gearPair.GearObject.Value, gearPair.GearLCS.Value);
			CenterGearByDepth.LoadData(gearPair);
			AddMate.SelectedEnum = gearPair.Parameters.GearJointMode;
		}

		public void UpdateAvailability()
		{
			using (Gear.LcsSelectControl.SuppressEvents()) //это чтобы не вызывался совсем не нужный selectdchangedhandler
			using (Gear.ObjectSelectControl.SuppressEvents())
			using (Pinion.LcsSelectControl.SuppressEvents())
			using (Pinion.ObjectSelectControl.SuppressEvents())
			{
				// The checks run in a fixed order and stop at the first picker that holds objects,
				// disabling the other picker on that same side. For example, a pinion object
				// disables only the pinion Lcs picker, and the gear is not examined. This branch
				// never re-enables a picker.
				if (AllowDoubleBinding())
				{
					/// когда проставленны объекты в одном отсеке, отсек другой должен быть заблокирован, т.к. это будут разные базовые объекты  
					if (Pinion.ObjectSelectControl.Objects.Any())
					{
						Pinion.LcsSelectControl.IsEnabled = false; //разрешить/заблокировать выбор ЛСК шестерни
						return;
					}

					if (Gear.ObjectSelectControl.Objects.Any())
					{
						Gear.LcsSelectControl.IsEnabled = false; //разрешить/заблокировать выбор ЛСК колеса
						return;
					}

					if (Pinion.LcsSelectControl.Objects.Any())
					{
						Pinion.ObjectSelectControl.IsEnabled = false;
						return;
					}

					if (Gear.LcsSelectControl.Objects.Any())
					{
						Gear.ObjectSelectControl.IsEnabled = false;
						return;
					}
				}
				else
				{
					/// только один отсек доступен, если в первом отсеке проставлен локал или объект, то второй отсек должен быть заблокирован
					bool isAnyBinded = GetObjectSelectControls().Where(c => c.Objects.Any()).Any();

					foreach (var c in GetObjectSelectControls().Where(c => !c.Objects.Any()))
						c.IsEnabled = !isAnyBinded;
				}
			}
		}

		/// <summary>
		/// Yields in a fixed order: gear Lcs, gear object, pinion Lcs, pinion object. Each call
		/// enumerates afresh.
		/// </summary>
		public IEnumerable<ObjectSelectControl> GetObjectSelectControls()
		{
			yield return Gear.LcsSelectControl;
			yield return Gear.ObjectSelectControl;
			yield return Pinion.LcsSelectControl;
			yield return Pinion.ObjectSelectControl;
		}

		public void UpdataGearPairFromControls(GearPair gearPair)
		{
			gearPair.PinionObject.SetValue(Pinion.SelectedObject);
			gearPair.PinionLCS.SetValue(Pinion.SelectedLcs);
			gearPair.GearObject.SetValue(Gear.SelectedObject);
			gearPair.GearLCS.SetReference(Gear.SelectedLcs);
			CenterGearByDepth.UpdataGearPairFromControls(gearPair);
			gearPair.Parameters.GearJointMode = AddMate.SelectedEnum;
		}

		/// <summary>
		/// True when none or only one of the four pickers holds objects.
		/// </summary>
		public bool HasSingleOrNoBinding()
		{
			return GetObjectSelectControls().Where(control => control.Objects.Any()).Count() < 2;
		}

		public bool IsPinionShaftBound()
		{
			return Pinion.IsShaftBound;
		}

		public bool IsGearShaftBound()
		{
			return Gear.IsShaftBound;
		}
	}
}
