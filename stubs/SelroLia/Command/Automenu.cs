// Stand-in for the SelroLia CAD host API (not the real host): the automenu of a running command.

using System.Collections.Generic;

namespace SelroLia.Command
{
    public class Automenu
    {
        public Automenu(Button[] buttons)
        {
        }
    }
}
