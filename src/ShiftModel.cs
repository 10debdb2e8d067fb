/*
 * Shift model choices; None and the long alias both equal EquallyDistributed, which has value
 * zero.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum ShiftModel { EquallyDistributed, Defined, ContactStressOptimisation, BendingStressOptimisation, None = EquallyDistributed, GeneralOffsetOnProportionalTeethNumbersInfluence = EquallyDistributed }
}
