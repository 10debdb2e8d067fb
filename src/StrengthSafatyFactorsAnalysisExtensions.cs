/*
 * Defines drop-down selectors for four enums, each starting on a fixed default item. Three of them
 * label their items with the enum description, and the viscosity-class selector shows the enum
 * name through ToString. Two of them also set where their label is placed.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	internal class ArrangementFigureSelectControl : EnumSelectControl<ArrangementFigure>
	{
        public ArrangementFigureSelectControl()
            : base(val => val.GetDescription())
        {
            // The label goes to the left of the list, and Type A is chosen until other data is
            // loaded.
            LabelPosition = LabelPosition.Left;
            SelectedEnum = ArrangementFigure.TypeA;
        }
    }

    internal class ContactPatternPositionVariantsSelectControl : EnumSelectControl<ContactPatternPositionVariants>
    {
        public ContactPatternPositionVariantsSelectControl()
            : base(val => val.GetDescription())
        {
            SelectedEnum = ContactPatternPositionVariants.InTowardsMidBearingSpan;
        }
    }

    internal class TorquePositionVariantsSelectControl : EnumSelectControl<TorquePositionVariants>
    {
        public TorquePositionVariantsSelectControl()
            : base(val => val.GetDescription())
        {
            SelectedEnum = TorquePositionVariants.InTowardsPinion;
        }
    }

    internal class ISOLubricantViscosityClassSelectControl : EnumSelectControl<ISOLubricantViscosityClass>
    {
        public ISOLubricantViscosityClassSelectControl()
            : base(val => val.ToString())
        {
            // Starts on VG32, and the label uses middle padding.
            SelectedEnum = ISOLubricantViscosityClass.VG32;
            LabelPadding = LabelPadding.Middle;
        }
    }
}
