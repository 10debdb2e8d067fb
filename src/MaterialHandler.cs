/*
 * Lets the user pick pinion and gear materials by name. The constructor wires each material button
 * to ChooseMaterial with that gear's own name field. ChooseMaterial asks for a name in a modal
 * dialog and looks the material up in the document's library. On a match it writes the library
 * name back and signals a changed input. ReloadGearPairMaterials only passes a gear pair on to the
 * material loader.
 */
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Обработчик выбора материалов шестерни и колеса из библиотеки материалов
    /// </summary>
    class MaterialHandler
    {
        private readonly Controls _controls;
        private readonly Document _document;
        private readonly MaterialLoader _materialLoader;

        public MaterialHandler(Controls controls, AnimationGearing gearing, Document document, MaterialLoader materialLoader)
        {
            _controls = controls;
            _document = document;
            _materialLoader = materialLoader;

            _controls.PinionMaterialControl.Clicked += (sender, e) => ChooseMaterial(_controls.PinionMaterialNameControl);
            _controls.GearMaterialControl.Clicked += (sender, e) => ChooseMaterial(_controls.GearMaterialNameControl);
        }

        /// <summary>
        /// Выбрать материал библиотеки материалов по имени и записать его имя в поле диалога
        /// </summary>
        private void ChooseMaterial(CompoundStringControl materialNameControl)
        {
            // The dialog edits a copy of the name control, so the real field changes only after
            // the user confirms and the name is found.
            var nameControl = new CompoundStringControl { Label = materialNameControl.Label, Text = materialNameControl.Text };
            var form = new ControlsWindowForm { Caption = materialNameControl.Label };
            form.Controls.Add(nameControl);
            var dialog = new ModalDialog(materialNameControl.Label);
            dialog.Pages.Add(new ModalDialogPage(form));
            if (!dialog.ShowDialog())
                return;

            Material material = Material.GetFromLibrary(_document, nameControl.Text);
            // A cancelled dialog or an unknown name leaves the field unchanged and raises nothing.
            if (material == null)
                return;

            // Events are suppressed while the text is set, and the single TriggerInputChanged call
            // below reports the change instead.
            using (materialNameControl.SuppressEvents())
            {
                materialNameControl.Text = material.Name;
            }
            _controls.TriggerInputChanged();
        }

        /// <summary>
        /// Перезагрузить модуль упругости и коэффициент Пуассона материалов передачи из библиотеки
        /// </summary>
        public void ReloadGearPairMaterials(GearPair gearPair)
        {
            _materialLoader.ReloadMaterialParameters(gearPair);
        }
    }
}
