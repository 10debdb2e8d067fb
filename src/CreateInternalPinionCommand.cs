/*
 * Creates a pinion command that is fixed to the internal gear type; all of its behaviour comes
 * from CreatePinionCommand.
 */
using SelroLia;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class CreateInternalPinionCommand : CreatePinionCommand
    {
        public CreateInternalPinionCommand(SelroLia.Plugin OwnerPlugin, Document document) : base(OwnerPlugin, document, Type.Internal)
        {
        }
    }
}
