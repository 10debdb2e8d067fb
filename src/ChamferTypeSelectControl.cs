/*
 * Icon-only selector for the chamfer type, labelled inline above. It offers the length-and-angle
 * type and the offsets type, and starts on length-and-angle.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Chamfer type select control.
    /// </summary>
    class ChamferTypeSelectControl : EnumSelectControl<TypeGearsChamers>
    {
        public ChamferTypeSelectControl()
        {
            Label = Resources.IDS_ChamferType;
            LabelPosition = Dialogs.LabelPosition.TopInline;
            LabelPadding = Dialogs.LabelPadding.Outer;
            SetupIconOnlyMode();
            AddIconItem(TypeGearsChamers.LengthAngle, "BlendingChamferLengthAngle", Resources.IDS_ChamferTypeAngle);
            AddIconItem(TypeGearsChamers.Offsets, "BlendingChamferOffsets", Resources.IDS_ChamferTypeOffsets);
            SelectedEnum = TypeGearsChamers.LengthAngle;
        }
    }
}
