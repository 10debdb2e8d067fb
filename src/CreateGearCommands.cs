/*
 * Defines the inner-gearing variant of the gear-creation command. Each time the base command
 * reloads its gear pair, the pair's dialog parameters are overwritten with a fixed
 * internal-gearing preset.
 */
using System;

using SelroLia;
using SelroLia.Model;
using SelroLia.Command;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Dialogs;
using System.Windows;

namespace SelroLia.Gears.Plugin
{
    internal class CreateInnerGearingCommand : CreateGearCommand
    {
        /// <summary>
        /// BaseCommand casts this to Commands for the plugin's enter notification and prompt
        /// lookup.
        /// </summary>
        public override int ID => 13;

        public CreateInnerGearingCommand(TFGearsPlugin gearsPlugin, Document document) 
            : base(gearsPlugin, document)
        {
        }
        protected override void ReloadGearPair()
        {
            // The base reload runs first, so the preset lands on the freshly loaded pair and is
            // not overwritten by it.
            base.ReloadGearPair();
            SetParameters(GearPair.Parameters);
        }

        /// <summary>
        /// Fixed preset, for example a 20-tooth pinion against a 40-tooth gear, both offsets 0, and
        /// a gear tip radius factor of -0.5 with the non-zero factor type.
        /// </summary>
        private void SetParameters(DialogData data)
        {
            data.Type                   = Type.Internal;            
            data.Model                  = Model.NumberGearTeeth;         
            data.ShiftModel             = ShiftModel.Defined;       
            data.PinionTeethNumber.Set(20);    
            data.GearTeethNumber.Set(40);      
            data.OffsetFirstObj.Set(0);        
            data.OffsetSecondObj.Set(0);       
            data.GearManufacturingType  = GearManufacturingType.GearCutter;
            data.TypeTipRadiusFactor    = TypeTipRadiusFactor.NonZero;
            data.TipRadiusFactorGear    = -0.5;
        }
    }
}
