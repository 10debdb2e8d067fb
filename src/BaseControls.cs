/*
 * Builds a tree of dialog controls: each BaseControls owns a GroupControl, places plain, select
 * and toggle controls into it, and nests child BaseControls whose groups become children of its
 * own. LoadData, LoadDataFromControls, UpdateAvailability and LoadFromIntermediate recurse only
 * into children added through AddBase. Select and toggle changes are routed to the shared
 * IControlsData, which is told the input changed and then asked to refresh availability.
 */
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{ 
	class BaseControls
	{				
		public IControlsData ControlsData { get; private set; }
		public GroupControl Parent { get; private set; }

		public BaseControls(IControlsData controlsData)
			: this(controlsData, new GroupControl())
		{
		}

		public BaseControls(IControlsData controlsData, GroupControl parent)
		{
			ControlsData = controlsData;
			Parent = parent;			
			// Only AddBase fills this list, so controls added with Add, AddSelect or AddToggle are
			// not visited by the virtual pass-through methods.
			_baseControls = new List<BaseControls>();
		}

		internal virtual void LoadData(DialogData data)
		{
			foreach (var item in _baseControls)
			{				
				item.LoadData(data);
			}
		}

		internal virtual void LoadDataFromControls(DialogData data)
		{
			foreach (var item in _baseControls)
			{
				item.LoadDataFromControls(data);
			}
		}

		internal virtual void UpdateAvailability()
		{
			foreach (var item in _baseControls)
			{				
				item.UpdateAvailability();
			}
		}

		internal virtual void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			foreach (var item in _baseControls)
			{
				item.LoadFromIntermediate(gearData, data);
			}
		}

		readonly List<BaseControls> _baseControls;		

		internal T Add<T>(T control) where T : BaseControl
		{
			Parent.Children.Add(control);			 
			return control;
		}

		internal T AddBase<T>(T control) where T : BaseControls
		{					
			// The child's own group is attached so it renders under this one, and the child is
			// recorded so data and availability calls reach it.
			Parent.Children.Add(control.Parent);
			_baseControls.Add(control);
			 
			return control;
		}

		internal T AddSelect<T>(T control, bool lockable = false) where T : SelectControl
		{
			Parent.Children.Add(control);	

			control.SelectedItemChanged += (object sender, SelectControlItemChangedEventArgs args) => OnControlInputChanged(); 

			if (lockable)
			{
				control.LockMode = ToolVisibility.Grayed;
				control.LockBehavior = ControlLockBehavior.SuppressMutableInput;
				control.LockedChanged += (object sender, LockedChangedEventArgs args) => OnControlInputChanged();
			}			

			return control;
		}

		internal T AddToggle<T>(T control) where T : ToggleControl
		{			
			Parent.Children.Add(control);

			control.CheckedChanged += (object sender, CheckedChangedEventArgs args) => OnControlInputChanged();

			return control;
		}

		private void OnControlInputChanged()
		{
			ControlsData.TriggerInputChanged(null);
			ControlsData.UpdateAvailability();
		}
	}
}
