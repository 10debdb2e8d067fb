/*
 * Registers the gear plugin with the host. It exposes a fixed identifier and display name, and
 * CreateInstance builds a TFGearsPlugin bound to this factory, returning null if that constructor
 * throws.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    public class Factory : SelroLia.PluginFactory
    {
        override public SelroLia.Plugin CreateInstance()
        {
            try
            {
                return new TFGearsPlugin(this);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override Guid ID
        {
            get { return new Guid("{CF70A00B-EC8A-443A-BF24-2CA867B0A695}"); }
        }

        public override string Name
        {
            get { return "T-FLEX Gears"; }
        }
    }

}
