/*
 * Provides an accuracy-grade selector whose choices are the integer grades passed to its
 * constructor.
 */
using System.Collections.Generic;

using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class AccuracyPrecisionSelectControl : EnumerableSelectControl
    {
        public AccuracyPrecisionSelectControl(IEnumerable<int> items) : base(items)
        {
            Label = Resources.IDS_AccuracyGrade;
        }
    }
}
