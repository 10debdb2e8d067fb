/*
 * Modal result windows for the standard-control values, one for GOST and one for DIN, built from
 * tabs that derive from WormStandardControlTabBase. Each window registers its tabs through AddTab
 * in its constructor, and UpdateData then passes the same WormDialogHandler to every tab in the
 * order added. Each tab lays out its rows once in its constructor and, on every UpdateData, fills
 * them from handler.ComputedWormData.StandardControll rather than from the dialog input.
 */
using System.Collections.Generic;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormStandardControllModalDialogBase : ModalDialog
    {
        /// <summary>
        /// Refreshes only the tabs registered through AddTab; a tab appended to the dialog any
        /// other way would not be refreshed here.
        /// </summary>
        internal void UpdateData(WormDialogHandler handler)
        {
            foreach (var tab in _tabs)
            {
                tab.UpdateData(handler);
            }
        }

        protected void AddTab(WormStandardControlTabBase tab)
        {
            // The tab is appended under its own GetName text and also kept in _tabs, so display
            // order and refresh order are the same sequence.
            this.AppendTab(tab, tab.GetName());
            _tabs.Add(tab);
        }

        private readonly List<WormStandardControlTabBase> _tabs = new List<WormStandardControlTabBase>();

        internal WormStandardControllModalDialogBase() : base(Resources.IDS_WormGearing_StandardControll_ResultWindow_Name)
        {
        }
    }
    
    internal abstract class WormStandardControlTabBase : AnalysisGridControl
    {
        public abstract void UpdateData(WormDialogHandler handler);

        public abstract string GetName();

        /// <summary>
        /// Sets the pinion header text; the derived tabs shown here later hide HeaderStaticTexts,
        /// and because base constructors run first, the text is set before it is hidden.
        /// </summary>
        public WormStandardControlTabBase()
        {
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StandardControll_Tab_Name;
        }
    }
    
    internal class WormStandardControllModalDialogGost : WormStandardControllModalDialogBase
    {
        internal WormStandardControllModalDialogGost()
        {
            AddTab(new WormStandardControllGostTab());
        }
    }
    
    internal class WormStandardControllGostTab : WormStandardControlTabBase 
    {
        internal SingleParameter ChordWorm { get; }
        internal SingleParameter HeightChordWorm { get; }
        internal SingleParameter DimensionByRollWorm { get; }

        public WormStandardControllGostTab()
        {
            HeaderStaticTexts.IsVisible = false;
            // Gives width ratio 1 to index 1 and 0 to indices 2 to 4; index 0 keeps the value set
            // by the base.
            WidthRatios[1] = 1;
            WidthRatios[2] = 0;
            WidthRatios[3] = 0;
            WidthRatios[4] = 0;
            
            // Rows appear in the order of these AddParameter calls; each returned SingleParameter
            // is kept so UpdateData can fill it.
            ChordWorm = AddParameter(Constants.WormStandardControllParametersGost.ChordWorm);
            HeightChordWorm = AddParameter(Constants.WormStandardControllParametersGost.HeightChordWorm);
            DimensionByRollWorm = AddParameter(Constants.WormStandardControllParametersGost.DimensionByRollWorm);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            // Reads computed results, so the tab shows whatever ComputedWormData holds when it is
            // called; the GOST values are filled without a correctness flag, unlike the DIN tab.
            WormStandardParameters data = handler.ComputedWormData.StandardControll;
            ChordWorm.Fill(data.Gost.ChordWorm);
            HeightChordWorm.Fill(data.Gost.HeightChordWorm);
            DimensionByRollWorm.Fill(data.Gost.DimensionByRollWorm);
        }
        
        public override string GetName()
        {
            return Resources.IDS_WormGearing_StandardControll_GostTab_Name;
        }
    }

    internal class WormStandardControllModalDialogDin : WormStandardControllModalDialogBase
    {
        internal WormStandardControllModalDialogDin()
        {
            // The DIN window has two tabs, worm then wheel, appended and refreshed in that order.
            AddTab(new WormStandardControlDinWormTab());
            AddTab(new WormStandardControlDinWheelTab());
        }
    }
    
    internal class WormStandardControlDinWormTab : WormStandardControlTabBase
    {
        internal SingleParameter Chord { get; }
        internal SingleParameter ChordMax { get; }
        internal SingleParameter ChordMin { get; }
        
        internal SingleParameter MeasureDiameterByRoll { get; }
        internal SingleParameter DimensionByRoll { get; }
        internal SingleParameter DimensionByRollMax { get; }
        internal SingleParameter DimensionByRollMin { get; }

        public WormStandardControlDinWormTab()
        {
            HeaderStaticTexts.IsVisible = false;
            WidthRatios[1] = 1;
            WidthRatios[2] = 0;
            WidthRatios[3] = 0;
            WidthRatios[4] = 0;
            
            Chord = AddParameter(Constants.WormStandardControllParametersDin.ChordWorm);
            ChordMax = AddParameter(Constants.WormStandardControllParametersDin.ChordWormMax);
            ChordMin = AddParameter(Constants.WormStandardControllParametersDin.ChordWormMin);
            // The separator splits the chord rows from the roll-measurement rows, and the same
            // split decides which correctness flag each row receives in UpdateData.
            AddSeparator();
            MeasureDiameterByRoll = AddParameter(Constants.WormStandardControllParametersDin.MeasureDiameterByRoll);
            DimensionByRoll = AddParameter(Constants.WormStandardControllParametersDin.DimensionByRollWorm);
            DimensionByRollMax = AddParameter(Constants.WormStandardControllParametersDin.DimensionByRollWormMax);
            DimensionByRollMin = AddParameter(Constants.WormStandardControllParametersDin.DimensionByRollWormMin);
        }

        public override void UpdateData(WormDialogHandler handler)
        {
            WormStandardParameters data = handler.ComputedWormData.StandardControll;
            // Each Fill passes a second argument: the three chord rows take WormChordIsCorrect and
            // the four roll rows take WormRusultRollIsCorrect, so each group's rows are marked by
            // their own check.
            Chord.Fill(data.Din.Chord.Worm, data.Din.WormChordIsCorrect);
            ChordMax.Fill(data.Din.ChordMax.Worm, data.Din.WormChordIsCorrect);
            ChordMin.Fill(data.Din.ChordMin.Worm, data.Din.WormChordIsCorrect);
            MeasureDiameterByRoll.Fill(data.Din.MeasureDiameterByRoll.Worm, data.Din.WormRusultRollIsCorrect);
            DimensionByRoll.Fill(data.Din.DimensionByRoll.Worm, data.Din.WormRusultRollIsCorrect);
            DimensionByRollMax.Fill(data.Din.DimensionByRollMax.Worm, data.Din.WormRusultRollIsCorrect);
            DimensionByRollMin.Fill(data.Din.DimensionByRollMin.Worm, data.Din.WormRusultRollIsCorrect);
        }
        
        public override string GetName()
        {
            return Resources.IDS_WormGearing_StandardControll_DinWormTab_Name;
        }
    }
}
