/*
 * Builds the nested control groups that the bevel gearing dialog uses to show calculated geometry
 * and to edit positioning, chamfer and geometry-analysis input. The nominal groups derive from
 * BaseNominalParams. Each one creates its rows in its constructor and fills them in
 * LoadIntermediate from data.BevelStandardGeometricalParameters, showing or hiding rows by the
 * selected CalcStandard (GOST, DIN or ISO). The input groups each expose a GroupControl Parent,
 * copy values between their controls and BevelGearPair.Parameters in LoadInput/SaveInput, and
 * report user edits through IControlsData.TriggerInputChanged. Loads that write to event-raising
 * controls do so inside SuppressEvents scopes.
 */
using System;
using System.Collections.Generic;
using SelroLia.Dialogs;
using SelroLia.Gears.Model;
using SelroLia.Gears.Model.Bevel;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.Bevel.GeomAnalysis;
using SelroLia.Gears.Settings;

namespace SelroLia.Gears.Plugin.Bevel
{
	internal partial class GearingDialog : IControlsData
	{
		#region Вспомогательные контролы

		/// <summary>
		///     Вспомогательная группа контролов странички "Зацепление"
		/// </summary>
		private partial class ConeNominalParams : BaseNominalParams
		{
			/// <summary>
			/// Copies the outer, mean and inner pitch cone distances from the standard ConeDistance
			/// block into their controls; bevelGear is not consulted.
			/// </summary>
			public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
			{
				BevelStandardGeometricalParameters.StandardConeDistance coneDistance = data.BevelStandardGeometricalParameters.ConeDistance;

				Set(OuterPitchConeDistance, coneDistance.OuterPitchConeDistance);
				Set(MeanPitchConeDistance, coneDistance.MeanPitchConeDistance);
				Set(InnerPitchConeDistance, coneDistance.InnerPitchConeDistance);
			}
		}

		/// <summary>
		///     Вспомогательная группа контролов странички "Зацепление"
		/// </summary>
		private class ToothNominalParams : BaseNominalParams
		{
			/// <summary>
			/// Whole depths, addenda and dedenda use read-only pair controls, while
			/// MeanWorkingDepth and Clearance each use a single input control created with Add.
			/// </summary>
			public NumericControlPair OuterWholeDepth { get; set; }
			public NumericControlPair InnerWholeDepth { get; set; }
			public NumericControlPair MeanWholeDepth { get; set; }
			public NumericControlPair OuterAddendum { get; set; }
			public NumericControlPair OuterDedendum { get; set; }
			public NumericControlPair InnerAddendum { get; set; }
			public NumericControlPair InnerDedendum { get; set; }
			public NumericInputControl MeanWorkingDepth { get; set; }
			public NumericControlPair MeanAddendum { get; set; }
			public NumericControlPair MeanDedendum { get; set; }
			public NumericInputControl Clearance { get; set; }

			/// <summary>
			/// The rows are registered in the order of these calls, not in the order the properties
			/// are declared: mean whole depth comes before inner, and working depth and clearance
			/// come last.
			/// </summary>
			public ToothNominalParams()
			{
				CoeffGrid.Label = Properties.Resources.IDS_BevelNominal_Tooth;

				OuterWholeDepth = AddPairReadonly(Constants.BevelNominal.OuterWholeDepth);
				MeanWholeDepth = AddPairReadonly(Constants.BevelNominal.MeanWholeDepth);
				InnerWholeDepth = AddPairReadonly(Constants.BevelNominal.InnerWholeDepth);
				OuterAddendum = AddPairReadonly(Constants.BevelNominal.OuterAddendum);
				OuterDedendum = AddPairReadonly(Constants.BevelNominal.OuterDedendum);
				MeanAddendum = AddPairReadonly(Constants.BevelNominal.MeanAddendum);
				MeanDedendum = AddPairReadonly(Constants.BevelNominal.MeanDedendum);
				InnerAddendum = AddPairReadonly(Constants.BevelNominal.InnerAddendum);
				InnerDedendum = AddPairReadonly(Constants.BevelNominal.InnerDedendum);
				MeanWorkingDepth = Add(Constants.BevelNominal.MeanWorkingDepth);
				Clearance = Add(Constants.BevelNominal.Clearance);
			}

			/// <summary>
			/// Fills every row from the Depth block of the standard parameters; each Set targets
			/// its own control, so the order of these calls does not affect the result.
			/// </summary>
			public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
			{
				BevelStandardGeometricalParameters.StandardToothDepth depth = data.BevelStandardGeometricalParameters.Depth;

				Set(OuterWholeDepth, depth.OuterWholeDepth);
				Set(InnerWholeDepth, depth.InnerWholeDepth);
				Set(MeanWholeDepth, depth.MeanWholeDepth);
				Set(OuterAddendum, depth.OuterAddendum);
				Set(OuterDedendum, depth.OuterDedendum);
				Set(InnerAddendum, depth.InnerAddendum);
				Set(InnerDedendum, depth.InnerDedendum);
				Set(MeanWorkingDepth, depth.MeanWorkingDepth);
				Set(MeanAddendum, depth.MeanAddendum);
				Set(MeanDedendum, depth.MeanDedendum);
				Set(Clearance, depth.Clearance);
			}
		}

		/// <summary>
		/// Shows backlash, profile shift, the per-standard thickness correction coefficient and the
		/// mean circular thicknesses, taking the values from either the nominal or the
		/// with-deviations thickness block.
		/// </summary>
		private class ThicknessParams : BaseNominalParams
		{
			public NumericInputControl OuterNormalBacklash { get; set; }
			public NumericInputControl OuterTransverseBacklash { get; set; }
			public NumericInputControl MeanNormalBacklash { get; set; }
			public NumericInputControl MeanTransverseBacklash { get; set; }
			public NumericControlPair ProfileShiftCoefficient { get; set; }
			public NumericControlPair ThicknessCorrectionCoefGost { get; }
			public NumericControlPair ThicknessCorrectionCoefDin { get; }
			public NumericControlPair ThicknessCorrectionCoefIso { get; }
			public NumericControlPair MeanNormalCircularToothThickness { get; set; }
			public NumericControlPair MeanTransverseCircularThickness { get; set; }

			/// <summary>
			/// The three correction-coefficient rows are all created here, and LoadIntermediate
			/// decides which one is visible.
			/// </summary>
			public ThicknessParams()
			{
				CoeffGrid.Label = Properties.Resources.IDS_BevelNominal_Thickness;

				OuterNormalBacklash = Add(Constants.BevelNominal.OuterNormalBacklash);
				OuterTransverseBacklash = Add(Constants.BevelNominal.OuterTransverseBacklash);
				MeanNormalBacklash = Add(Constants.BevelNominal.MeanNormalBacklash);
				MeanTransverseBacklash = Add(Constants.BevelNominal.MeanTransverseBacklash);
				ProfileShiftCoefficient = AddPairReadonly(Constants.BevelNominal.ProfileShiftCoefficient);
				ThicknessCorrectionCoefGost = AddPairReadonly(Constants.BevelNominal.ThicknessCorrectionCoefGost);
				ThicknessCorrectionCoefDin = AddPairReadonly(Constants.BevelNominal.ThicknessCorrectionCoefDin);
				ThicknessCorrectionCoefIso = AddPairReadonly(Constants.BevelNominal.ThicknessCorrectionCoefIso);

				MeanNormalCircularToothThickness = AddPairReadonly(Constants.BevelNominal.MeanNormalCircularToothThickness);
				MeanTransverseCircularThickness = AddPairReadonly(Constants.BevelNominal.MeanTransverseCircularThickness);
			}

			public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
			{
				// ToleranceCalcType.Nominal selects the Thickness block; every other value selects
				// ThicknessWithDeviations. The two thickness rows, the profile shift and the
				// backlash below all come from the block chosen here.
				BevelStandardGeometricalParameters.ToothThickness thickness = bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType == ToleranceCalcType.Nominal
				                                                              ? data.BevelStandardGeometricalParameters.Thickness
				                                                              : data.BevelStandardGeometricalParameters.ThicknessWithDeviations;

				Set(MeanNormalCircularToothThickness, thickness.MeanNormalCircularToothThickness);
				Set(MeanTransverseCircularThickness, thickness.MeanTransverseCircularThickness);
				Set(ProfileShiftCoefficient, thickness.ProfileShiftCoefficient);

				CalcStandard calcStandard = bevelGear.Parameters.GeometryCalcInput.CalcStandard;

				// All three coefficients are written on every load, but only the one matching the
				// current standard is shown. The GOST value comes from SpecialGeneralParamGost,
				// and the DIN and ISO values always come from the nominal Thickness block whatever
				// the tolerance mode. For example, with CalcStandard.Din3971 only the DIN row is
				// visible.
				ThicknessCorrectionCoefGost.IsVisible = calcStandard == CalcStandard.Gost19624_74_19326_73;
				Set(ThicknessCorrectionCoefGost, data.BevelStandardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef);

				ThicknessCorrectionCoefDin.IsVisible = calcStandard == CalcStandard.Din3971;
				Set(ThicknessCorrectionCoefDin, data.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin);

				ThicknessCorrectionCoefIso.IsVisible = calcStandard == CalcStandard.ISO23509;
				Set(ThicknessCorrectionCoefIso, data.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso);

				// Backlash is taken from the thickness block chosen above, so it follows the same
				// nominal/with-deviations rule.
				BevelBacklash backlash = thickness.Backlash;

				Set(OuterNormalBacklash, backlash.OuterNormalBacklash);
				Set(OuterTransverseBacklash, backlash.OuterTransverseBacklash);
				Set(MeanNormalBacklash, backlash.MeanNormalBacklash);
				Set(MeanTransverseBacklash, backlash.MeanTransverseBacklash);
			}
		}

		/// <summary>
		/// Groups values shown only under particular standards; the three NumericWithStaticText
		/// rows span both columns instead of using a pair.
		/// </summary>
		private class VariousNominalParams : BaseNominalParams
		{
			public NumericControlPair CrossingPointToCrownAlongAxis { get; set; }
			public NumericControlPair CrossingPointToFrontCrownAlongAxis { get; set; }
			public NumericControlPair ConePlanarTeethNumber { get; set; }
			public NumericWithStaticText PlaneGearTeethNumber { get; }
			public NumericWithStaticText EquivalentConicRatio { get; }
			public NumericWithStaticText EquivalentConicTeethNumberPinion { get; }

			public VariousNominalParams()
			{
				CoeffGrid.Label = Properties.Resources.IDS_BevelNominal_Various;

				CrossingPointToCrownAlongAxis = AddPairReadonly(Constants.BevelNominal.CrossingPointToCrownAlongAxis);
				CrossingPointToFrontCrownAlongAxis = AddPairReadonly(Constants.BevelNominal.CrossingPointToFrontCrownAlongAxis);
				ConePlanarTeethNumber = AddPairReadonly(Constants.BevelNominal.ConePlanarTeethNumber);
				PlaneGearTeethNumber = AddNumericWithStaticText(Constants.BevelNominal.PlaneGearTeethNumber, true, false, ColumnPosition.BothColumns);
				EquivalentConicRatio = AddNumericWithStaticText(Constants.BevelNominal.EquivalentConicRatio, true, false, ColumnPosition.BothColumns);
				EquivalentConicTeethNumberPinion = AddNumericWithStaticText(Constants.BevelNominal.EquivalentConicTeethNumberPinion, true, false, ColumnPosition.BothColumns);
			}

			/// <summary>
			/// Fills the rows and then sets visibility from the current CalcStandard.
			/// </summary>
			public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
			{
				BevelStandardGeometricalParameters.StandardDimensions dimensions = data.BevelStandardGeometricalParameters.Dimensions;

				Set(CrossingPointToCrownAlongAxis, dimensions.CrossingPointToCrownAlongAxis);
				Set(CrossingPointToFrontCrownAlongAxis, dimensions.CrossingPointToFrontCrownAlongAxis);

				// Visibility rules: ISO shows the two crossing-point distances, DIN shows the cone
				// planar teeth number, and GOST shows the three static-text values and hides the
				// header labels. For example, with Din3971 the crossing distances and the GOST
				// trio are hidden, ConePlanarTeethNumber is shown, and the header labels are
				// visible.
				bool isIso23509 = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;

				CrossingPointToCrownAlongAxis.IsVisible = isIso23509;
				CrossingPointToFrontCrownAlongAxis.IsVisible = isIso23509;

				bool isGost19624 = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;

				HeaderLabelsVisible = !isGost19624;

				bool isDin3971 = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;

				ConePlanarTeethNumber.IsVisible = isDin3971;
				Set(ConePlanarTeethNumber, data.BevelStandardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber);

				BevelStandardGeometricalParameters.SpecialGeneralParamersGost spGost =
					data.BevelStandardGeometricalParameters.SpecialGeneralParamGost;

				// These values are written even when the standard is not GOST, so they are current
				// whenever the rows become visible.
				Set(PlaneGearTeethNumber.NumericControl, spGost.PlaneGearTeethNumber);
				Set(EquivalentConicRatio.NumericControl, spGost.EquivalentConicRatio);
				Set(EquivalentConicTeethNumberPinion.NumericControl, spGost.EquivalentConicTeethNumberPinion);

				PlaneGearTeethNumber.IsVisible = isGost19624;
				EquivalentConicRatio.IsVisible = isGost19624;
				EquivalentConicTeethNumberPinion.IsVisible = isGost19624;
			}
		}

		/// <summary>
		/// Shows the virtual cylindrical gear values from VirtualGearToDialog: angles and overlap
		/// coefficients as single values, teeth numbers and diameters as read-only pairs.
		/// </summary>
		private class EquivalentGearParams : BaseNominalParams
		{
			public NumericInputControl PressureAngle { get; }
			public NumericInputControl TransversePressureAngle { get; }
			public NumericControlPair TeethNumber { get; }
			public NumericControlPair Offset { get; }
			public NumericControlPair PitchDiameter { get; }
			public NumericControlPair BasicDiameter { get; }
			public NumericControlPair TipDiameter { get; }
			public NumericControlPair RootDiameter { get; }
			public NumericInputControl TransverseOverlapCoefficient { get; }
			public NumericInputControl RatioOverlapCoefficient { get; }
			public NumericInputControl TotalOverlapCoefficient { get; }

			public EquivalentGearParams()
			{
				CoeffGrid.Label = Properties.Resources.IDS_BevelNominal_Equivalent;

				PressureAngle = Add(Constants.BevelNominal.PressureAngle);
				TransversePressureAngle = Add(Constants.BevelNominal.TransversePressureAngle);
				TeethNumber = AddPairReadonly(Constants.BevelNominal.TeethNumber);
				Offset = AddPairReadonly(Constants.BevelNominal.Offset);
				PitchDiameter = AddPairReadonly(Constants.BevelNominal.PitchDiameter);
				BasicDiameter = AddPairReadonly(Constants.BevelNominal.BasicDiameter);
				TipDiameter = AddPairReadonly(Constants.BevelNominal.TipDiameter);
				RootDiameter = AddPairReadonly(Constants.BevelNominal.RootDiameter);
				TransverseOverlapCoefficient = Add(Constants.BevelNominal.TransverseOverlapCoefficient);
				RatioOverlapCoefficient = Add(Constants.BevelNominal.RatioOverlapCoefficient);
				TotalOverlapCoefficient = Add(Constants.BevelNominal.TotalOverlapCoefficient);
			}

			public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
			{
				BevelStandardGeometricalParameters.VirtualCylindricalGear cylindrical = data.BevelStandardGeometricalParameters.VirtualGearToDialog;

				Set(PressureAngle, cylindrical.PressureAngle);
				Set(TransversePressureAngle, cylindrical.TransversePressureAngle);
				Set(TeethNumber, cylindrical.TeethNumber);
				Set(Offset, cylindrical.Offset);
				Set(PitchDiameter, cylindrical.PitchDiameter);
				Set(BasicDiameter, cylindrical.BasicDiameter);
				Set(TipDiameter, cylindrical.TipDiameter);
				Set(RootDiameter, cylindrical.RootDiameter);
				Set(TransverseOverlapCoefficient, cylindrical.TransverseOverlapCoefficient);
				Set(RatioOverlapCoefficient, cylindrical.RatioOverlapCoefficient);
				Set(TotalOverlapCoefficient, cylindrical.TotalOverlapCoefficient);
			}
		}

		/// <summary>
		/// Edits positioning input: tooth centering, fix-in-assembly mode and the binding object
		/// and LCS for pinion and wheel. Only the centering toggle reports changes through
		/// _controlsData.
		/// </summary>
		private class BindingParams
		{
			private readonly IControlsData _controlsData;

			public GroupControl Parent { get; }
			public ToggleControl CenteredTeeth { get; private set; }
			public FixInAssemblySelect FixInAssemblySelect { get; private set; }

			public BindingSelectControl Pinion { get; private set; }
			public BindingSelectControl Wheel { get; private set; }

			/// <summary>
			/// Layout order: the centering toggle, then the fix-in-assembly selector, then a frame
			/// holding the pinion and wheel binding selectors.
			/// </summary>
			public BindingParams(IControlsData controlsData)
			{
				_controlsData = controlsData;

				Parent = new GroupControl();

				CenteredTeeth = Parent.Add(new ToggleControl
				{
					Text = Properties.Resources.IDS_Binding_CenterTeeth
				});

				FixInAssemblySelect = Parent.Add(new FixInAssemblySelect());

				FrameControl groups = Parent.Add(new FrameControl
				{
					Label = Properties.Resources.IDS_BevelPositioning_Binding
				});

				Pinion = groups.Add(new BindingSelectControl(Properties.Resources.IDS_BevelPositioning_BindingPinion));
				Wheel = groups.Add(new BindingSelectControl(Properties.Resources.IDS_BevelPositioning_BindingWheel));

				// The handler is attached after construction, so building the controls does not
				// call TriggerInputChanged.
				CenteredTeeth.CheckedChanged += OnCheckedChanged;
			}

			private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// Centering is assigned inside SuppressEvents because writing IsChecked while the
			/// handler is attached could reach TriggerInputChanged.
			/// </summary>
			internal void LoadInput(BevelGearPair bevelGear)
			{
				PositioningInput positioningInput = bevelGear.Parameters.PositioningInput;

				using (CenteredTeeth.SuppressEvents())
				{
					CenteredTeeth.IsChecked = positioningInput.CenterGearTeethByToothCavity;
				}

				// The selector is shown only for ByTwoAxis binding, but it is loaded in every
				// case, so its value survives a change of binding type.
				FixInAssemblySelect.IsVisible = bevelGear.BevelBindingType == BevelBindingType.ByTwoAxis;

				FixInAssemblySelect.Load(positioningInput.FixInAssembly);
				Pinion.LoadData(bevelGear.PinionBindingObject.Value, bevelGear.PinionBindingLCS.Value);
				Wheel.LoadData(bevelGear.WheelBindingObject.Value, bevelGear.WheelBindingLCS.Value);
			}

			/// <summary>
			/// Writes the controls back into PositioningInput and into the binding properties of
			/// the gear pair.
			/// </summary>
			internal void SaveInput(BevelGearPair bevelGear)
			{
				PositioningInput positioningInput = bevelGear.Parameters.PositioningInput;

				// IsChecked is nullable, and GetValueOrDefault stores false when the toggle holds
				// no value.
				positioningInput.CenterGearTeethByToothCavity = CenteredTeeth.IsChecked.GetValueOrDefault();
				// The fix-in-assembly selection is saved even when the selector is hidden for the
				// current binding type.
				positioningInput.FixInAssembly = FixInAssemblySelect.SelectedEnum;

				bevelGear.PinionBindingObject.SetValue(Pinion.SelectedObject);
				bevelGear.PinionBindingLCS.SetValue(Pinion.SelectedLcs);

				bevelGear.WheelBindingObject.SetValue(Wheel.SelectedObject);
				bevelGear.WheelBindingLCS.SetValue(Wheel.SelectedLcs);
			}
		}

		/// <summary>
		/// Holds pinion and wheel chamfer groups in two tabs. The tab control's lock state acts as
		/// the overall on/off switch, and a toggle inside the wheel tab makes the wheel copy the
		/// pinion settings. The labels are supplied by the owner through the string properties.
		/// </summary>
		internal class ChamferParams
		{
			private readonly ToggleControl _gearSameAsPinionControl;
			private readonly TabControl _tabs;
			private readonly IControlsData _controlsData;

			public SimpleChamferGroup LeftGear { get; }
			public SimpleChamferGroup RightGear { get; }

			public GroupControl Parent { get; }

			public string TabLabel
			{
				get => _tabs.Label;
				set => _tabs.Label = value;
			}

			public string FirstGroupLabel
			{
				get => LeftGear.Label;
				set => LeftGear.Label = value;
			}

			public string SecondTabLabel
			{
				get => RightGear.Label;
				set => RightGear.Label = value;
			}

			public string SameAsFirstTabLabel
			{
				get
				{
					return _gearSameAsPinionControl.Text;
				}
				set
				{
					_gearSameAsPinionControl.Text = value;
				}
			}

			/// <summary>
			/// The same IControlsData is passed to both chamfer groups and is kept here for this
			/// class's own change handlers.
			/// </summary>
			public ChamferParams(IControlsData data)
			{
				_controlsData = data;

				Parent = new GroupControl();

				_tabs = new TabControl
				{
					LockBehavior = ControlLockBehavior.LockMode
				};

				_tabs.LockMode = ToolVisibility.Disabled;

				Parent.Add(_tabs);

				LeftGear = new SimpleChamferGroup(data);
				RightGear = new SimpleChamferGroup(data);

				// The "same as pinion" toggle is placed inside the wheel group, so it appears only
				// on the second tab.
				_gearSameAsPinionControl = RightGear.Add(new ToggleControl());

				_tabs.Tabs.Add(new Tab
				{
					Control = LeftGear
				});

				_tabs.Tabs.Add(new Tab
				{
					Control = RightGear
				});

				_gearSameAsPinionControl.CheckedChanged += OnCheckedChanged;

				// Both turning chamfers on or off through the tab lock and flipping the copy
				// toggle count as input changes.
				_tabs.LockedChanged += OnTabsLockedChanged;
			}

			private void OnTabsLockedChanged(object sender, LockedChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// Enabled maps inversely onto the lock state: Enabled true gives Unchecked, and false
			/// gives Checked. Both assignments run inside SuppressEvents so that loading does not
			/// fire the handlers wired in the constructor.
			/// </summary>
			public void LoadInput(ChamferParameters input)
			{
				using (_tabs.SuppressEvents())
				{
					_tabs.LockState = input.Enabled ? CheckState.Unchecked : CheckState.Checked;
				}

				using (_gearSameAsPinionControl.SuppressEvents())
				{
					_gearSameAsPinionControl.CheckState = input.SameAsPinionGearParameters ? CheckState.Checked : CheckState.Unchecked;
				}

				// Each group gets its gear's main parameters and its right-side parameters.
				LeftGear.LoadInput(input.Pinion, input.PinionRight);
				RightGear.LoadInput(input.Gear, input.GearRight);
			}

			/// <summary>
			/// The inverse of LoadInput: only Unchecked counts as enabled, so Checked or
			/// Indeterminate both save Enabled as false. The per-gear values and the copy flag are
			/// written by the static SimpleChamferGroup.SaveInput, which receives both groups and
			/// the toggle.
			/// </summary>
			public void SaveInput(ChamferParameters input)
			{
				input.Enabled = _tabs.LockState == CheckState.Unchecked;

				SimpleChamferGroup.SaveInput(LeftGear, RightGear, _gearSameAsPinionControl, input);
			}

			/// <summary>
			/// Reloads only the two groups from the gear's stored chamfer parameters; the lock
			/// state and the copy toggle are left as they are.
			/// </summary>
			public void LoadIntermediate(BevelGearPair gear)
			{
				ChamferParameters params_ = gear.Parameters.PositioningInput.ChamferParameters;

				LeftGear.LoadInput(params_.Pinion, params_.PinionRight);
				RightGear.LoadInput(params_.Gear, params_.GearRight);
			}

			/// <summary>
			/// Each group first applies its own rules, and then these lines set the cross-group
			/// rules last. A null IsChecked does not equal false, so it disables the same controls
			/// as a checked state. Example: with copy unchecked and wheel Symmetrical checked, the
			/// wheel's left side and its Symmetrical toggle are enabled and the wheel's right side
			/// is disabled.
			/// </summary>
			public void UpdateAvailability()
			{
				LeftGear.UpdateAvailability();
				RightGear.UpdateAvailability();

				RightGear.Left.SetEnabled(_gearSameAsPinionControl.IsChecked == false);
				RightGear.Right.Symmetrical.IsEnabled = _gearSameAsPinionControl.IsChecked == false;
				RightGear.Right.SetEnabled(_gearSameAsPinionControl.IsChecked == false && RightGear.Right.Symmetrical.IsChecked == false);
				LeftGear.Right.SetEnabled(LeftGear.Right.Symmetrical.IsChecked == false);
			}

			/// <summary>
			/// Dispatches on direction. Saving returns without touching availability, while loading
			/// refreshes availability afterwards so the enabled states match the loaded toggles.
			/// </summary>
			public void UpdateData(ChamferParameters input, bool save)
			{
				if (save)
				{
					SaveInput(input);
					return;
				}

				LoadInput(input);
				UpdateAvailability();
			}
		}

		/// <summary>
		/// Выбор стандарта для определения геометрии
		/// </summary>
		internal class GeomAnalysisCalcStandardSelect : EnumSelectControl<CalcStandard>
		{
			/// <summary>
			/// Items come from GetBevelCalcStandards and are labelled with their descriptions; GOST
			/// stays selected until LoadInput loads the stored standard.
			/// </summary>
			public GeomAnalysisCalcStandardSelect() : base(it => it.GetDescription(), EnumItemUtils.GetBevelCalcStandards())
			{
				Label = Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_Standard;

				SelectedEnum = CalcStandard.Gost19624_74_19326_73;
			}

			/// <summary>
			/// Загружает входные данные
			/// </summary>
			/// <param name="gear">Параметры зубчатой передачи</param>
			public void LoadInput(BevelGearPair gear)
			{
				// For hypoid tooth form the GOST item is disabled, and for every other form it is
				// enabled. This happens before Load, so the item state is current when the stored
				// standard is selected.
				var enabled = gear.Parameters.GeometryCalcInput.BevelToothFormType != BevelToothFormType.Hypoid;

				SetEnumItemEnabled(CalcStandard.Gost19624_74_19326_73, enabled);

				Load(gear.Parameters.GeometryAnalysis.Standard);
			}
		}

		/// <summary>
		/// Группа полей "Контроль стандартизованной геометрии"
		/// </summary>
		private class StandardizedGeomAnalysisControls
		{
			/// <summary>
			/// Owns the standard selector and three section-distance groups, only one of which is
			/// visible at a time depending on the standard.
			/// </summary>
			private readonly IControlsData _controlsData;
			private readonly GeomAnalysisCalcStandardSelect _standardSelect;
			private readonly MeasureSectionDistanceGroup _measureSectionDistanceGroup;
			private readonly ConeDistanceToCheckedSectionGroup _coneDistanceToCheckedSectionGroup;
			private readonly ConeDistanceToMeasureSectionGroup _coneDistanceToMeasureSectionGroup;

			/// <summary>
			/// Основная группа
			/// </summary>
			public GroupControl Parent { get; }

			/// <summary>
			/// Кнопка запуска геометрического анализа
			/// </summary>
			public ButtonControl StartButton { get; }

			public StandardizedGeomAnalysisControls(IControlsData data)
			{
				_controlsData = data;

				Parent = new GroupControl()
				{
					Label = Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis
				};

				_standardSelect = new GeomAnalysisCalcStandardSelect();
				// Changing the selected standard counts as an input change, which lets the owner
				// re-run the load that updates the group visibility.
				_standardSelect.SelectedItemChanged += OnSelectedItemChanged;
				Parent.Add(_standardSelect);

				var gearingControlGroup = Parent.Add(new FrameControl
				{
					Label = Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_Control
				});

				_measureSectionDistanceGroup = new MeasureSectionDistanceGroup(_controlsData);

				gearingControlGroup.Add(_measureSectionDistanceGroup.Parent);

				_coneDistanceToCheckedSectionGroup = new ConeDistanceToCheckedSectionGroup(_controlsData);

				gearingControlGroup.Add(_coneDistanceToCheckedSectionGroup.Parent);

				_coneDistanceToMeasureSectionGroup = new ConeDistanceToMeasureSectionGroup(_controlsData);

				gearingControlGroup.Add(_coneDistanceToMeasureSectionGroup.Parent);

				// The start button is exposed through StartButton and has no handler attached in
				// this class.
				StartButton = Parent.Add(new ButtonControl
				{
					Text = Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_Start
				});
			}

			private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// Загружает входные данные
			/// </summary>
			/// <param name="gear">Параметры зубчатой передачи</param>
			internal void LoadInput(BevelGearPair gear)
			{
				// All three groups are loaded whatever the standard, so hidden groups still hold
				// current values.
				_standardSelect.LoadInput(gear);
				_measureSectionDistanceGroup.LoadInput(gear);
				_coneDistanceToCheckedSectionGroup.LoadInput(gear);
				_coneDistanceToMeasureSectionGroup.LoadInput(gear);

				// Visibility follows the stored standard rather than the selector, so a new
				// selection is reflected only after it is saved and loaded again. Example: a
				// stored ISO23509 shows only the checked-section group.
				var standard = gear.Parameters.GeometryAnalysis.Standard;

				_measureSectionDistanceGroup.Parent.IsVisible = standard == CalcStandard.Gost19624_74_19326_73;
				_coneDistanceToCheckedSectionGroup.Parent.IsVisible = standard == CalcStandard.ISO23509;
				_coneDistanceToMeasureSectionGroup.Parent.IsVisible = standard == CalcStandard.Din3971;
			}

			/// <summary>
			/// Сохраняет входные данные
			/// </summary>
			/// <param name="gear">Параметры зубчатой передачи</param>
			internal void SaveInput(BevelGearPair gear)
			{
				// Saves the selected standard and all three groups, including the hidden ones.
				gear.Parameters.GeometryAnalysis.Standard = _standardSelect.SelectedEnum;
				_measureSectionDistanceGroup.SaveInput(gear);
				_coneDistanceToCheckedSectionGroup.SaveInput(gear);
				_coneDistanceToMeasureSectionGroup.SaveInput(gear);
			}

			/// <summary>
			/// Загружает дополнительную информацию
			/// </summary>
			/// <param name="gearData">Данные о зубчатой передаче</param>
			internal void LoadIntermediate(BevelGearData gearData)
			{
				// Passes the calculated data to each group; none of these calls depends on
				// another, so their order does not matter.
				_measureSectionDistanceGroup.LoadIntermediate(gearData);
				_coneDistanceToCheckedSectionGroup.LoadIntermediate(gearData);
				_coneDistanceToMeasureSectionGroup.LoadIntermediate(gearData);
			}
		}

		/// <summary>
		/// Базовый класс группы параметров с данными для шестерни и данными для колеса
		/// </summary>
		internal class BaseDefaultPairGroup : BasePairGroup
		{
			/// <summary>
			/// Configures the inherited pinion and wheel controls to use lock mode, and treats
			/// unlocking either one as an input change through the _controlsData inherited from
			/// BasePairGroup.
			/// </summary>
			public BaseDefaultPairGroup(IControlsData data) : base(data)
			{
				Pinion.LockBehavior = ControlLockBehavior.LockMode;
				Pinion.LockMode = ToolVisibility.Disabled;
				Wheel.LockBehavior = ControlLockBehavior.LockMode;
				Wheel.LockMode = ToolVisibility.Disabled;

				Pinion.Unlocked += OnNumericUnlocked;
				Wheel.Unlocked += OnNumericUnlocked;
			}

			private void OnNumericUnlocked(object sender, BaseEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// Загружает входные данные
			/// </summary>
			/// <param name="pinionDefault">Параметры шестерни</param>
			/// <param name="gearDefault">Параметры колеса</param>
			internal void LoadIntermediate(StandardizedParameter pinionDefault, StandardizedParameter gearDefault)
			{
				// Only the allowed ranges are replaced, using each StandardizedParameter's lower
				// and upper limits; the values themselves are not touched here. Events are
				// suppressed while each range is set.
				using (Pinion.SuppressEvents())
				{
					var value = pinionDefault;
					Pinion.Range = new Range(value.LowerLimit, value.UpperLimit);
				}

				using (Wheel.SuppressEvents())
				{
					var value = gearDefault;
					Wheel.Range = new Range(value.LowerLimit, value.UpperLimit);
				}
			}
		}

		/// <summary>
		/// Базовый класс группы параметров с данными для шестерни и данными для колеса
		/// </summary>
		internal partial class MeasureSectionDistanceGroup : BaseDefaultPairGroup
		{
			/// <summary>
			/// The group label is the symbol text itself, and the full name is given as hint text
			/// from resources.
			/// </summary>
			public MeasureSectionDistanceGroup(IControlsData data) : base(data)
			{
				Parent.Label = "l'ₓ";
				Parent.HintText = Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_MeasureSectionDistance;
			}

			/// <summary>
			/// Загружает входные данные
			/// </summary>
			/// <param name="gear">Параметры зубчатой передачи</param>
			public void LoadInput(BevelGearPair gear)
			{
				// Loads the pinion and gear entries of MeasureSectionDistance into the matching
				// controls.
				var value = gear.Parameters.GeometryAnalysis;
				Pinion.Load(value.MeasureSectionDistance.Pinion, true);
				Wheel.Load(value.MeasureSectionDistance.Gear, true);
			}

			/// <summary>
			/// Сохраняет входные данные
			/// </summary>
			/// <param name="gear">Параметры зубчатой передачи</param>
			public void SaveInput(BevelGearPair gear)
			{
				// Writes both controls back into the same MeasureSectionDistance entries that
				// LoadInput read.
				var value = gear.Parameters.GeometryAnalysis;
				Pinion.Save(value.MeasureSectionDistance.Pinion);
				Wheel.Save(value.MeasureSectionDistance.Gear);
			}
		}

		#endregion
	}
}
