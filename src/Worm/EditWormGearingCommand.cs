/*
 * Edit variant of the worm gearing command. It seeds the new gear with a deep copy of the edited
 * external operation's worm gear. On OK it rebuilds that operation and ends the command only when
 * the build succeeds without blocking warnings; otherwise diagnostics are shown and the menu is
 * refreshed so editing continues.
 */
using SelroLia.Command;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>Команда редактирования червячной передачи</summary>
    class EditWormGearingCommand : BaseWormGearingCommand
    {
        #region Поля
        /// <summary>Редактируемое ВПИ</summary>
        private readonly ExternalOperation _owner;
        #endregion

        #region Конструкторы
        /// <inheritdoc />
        public EditWormGearingCommand(TFGearsPlugin gearsPlugin, ExternalOperation externalOperation, Document document) : base(gearsPlugin, document)
        {
            _owner = externalOperation;
        }
        #endregion

        #region Функции
        /// <inheritdoc />
        protected override WormGearPair CreateNewObject()
        {
            var result = base.CreateNewObject();
            // If the operation does not hold a WormGearPair, the base defaults are kept.
            var nObj = _owner.ConstObject as WormGearPair;
            if (nObj != null)
            {
                result.DeepAssign(nObj, true);
            }

            return result;
        }

        /// <inheritdoc />
        protected override void OnOk()
        {
            base.OnOk();

            if (LongBuildGearChecker.Check(_object))
            {
                var builder = new WormGearBuilder(_object, Document, _owner);
                if (builder.Run() && !_object.HasBlockingWarnings)
                {
                    Terminate();
                    return;
                }
            }

            _dialogHandler.ShowDiagnosticMessages();
            ReinitAutomenuAndButtons();
        }
        #endregion
    }
}
