/*
 * Creates a pinion command that is fixed to the external gear type; all of its behaviour comes
 * from CreatePinionCommand.
 */
using SelroLia;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class CreateExternalPinionCommand : CreatePinionCommand
    {
        public CreateExternalPinionCommand(SelroLia.Plugin OwnerPlugin, Document document) : base(OwnerPlugin, document, Type.External)
        {
        }
    }
}
