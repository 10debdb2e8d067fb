/*
 * Coordinates the projection and fragment pickers of the symbol drawing dialog with the document
 * selection and the command state. Starting a new edit in the projection picker moves the command
 * into projection selection, where only projection objects may be picked. Picking one adds it to
 * the picker and returns to the default state. Removing a real projection clears both pickers, and
 * each fragment picker update mirrors both pickers onto the document selection.
 */
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Specifications;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingSelectControlHandler
    {
        private readonly Document _document;
        private readonly ObjectSelectControl _projectionSelect;
        private readonly ObjectSelectControl _fragmentsSelect;
        private readonly CreateSymbolDrawingState _commandState;

        public SymbolDrawingSelectControlHandler(SymbolDrawingInterface controls, CreateSymbolDrawingState commandState, Document document)
        {
            _document = document;
            _projectionSelect = controls.ProjectionSelect;
            _fragmentsSelect = controls.FragmentsSelect;
            _commandState = commandState;

            _projectionSelect.StateUpdated += OnStateUpdated;
            _fragmentsSelect.StateUpdated += OnFragmentStateUpdated;
        }

        private void OnFragmentStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateSelection();
        }

        public bool CanSelectType(ObjectType groupType)
        {
            return true;
        }

        public bool CanSelectObject(ModelObject @object)
        {
            // Picks are refused in every state but projection selection, and in that state only
            // objects grouped as projections are accepted.
            return _commandState.CommandState == CreateSymbolDrawingState.State.ProjectionSelection
                && @object.GroupType == ObjectType.Projection;
        }

        public void ObjectSelected(ModelObject selectedObject)
        {
            if (_commandState.CommandState == CreateSymbolDrawingState.State.ProjectionSelection)
            {
                _projectionSelect.IsEnabled = true;
                _projectionSelect.Objects.Add(selectedObject);
                _commandState.EnterState(CreateSymbolDrawingState.State.Default);
            }
        }

        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasNewEditBegun)
            {
                _commandState.EnterState(CreateSymbolDrawingState.State.ProjectionSelection);
                return;
            }

            // The removal counts only when the first removed entry refers to a non-empty object;
            // then the fragment list is cleared too, and the state returns to default.
            if (e.HasRemovedObjects && e.RemovedObjects.Any() && !e.RemovedObjects.First().PlainObject.IsEmpty)
            {
                _projectionSelect.Objects.Clear();
                _fragmentsSelect.Objects.Clear();
                _commandState.EnterState(CreateSymbolDrawingState.State.Default);
            }
        }

        internal void UpdateSelection()
        {
            SelectionContainer selection = _document.Selection;
            // The document selection is rebuilt from nothing, so it ends up holding only the
            // picked projection and the highlighted fragment rows.
            selection.DeselectAll();

            if (_projectionSelect.Objects.Any())
            {
                ModelObject projection = _projectionSelect.Objects.First().ModelObject;
                if (projection != null)
                {
                    selection.Select(projection);
                }
            }

            foreach (int index in _fragmentsSelect.SelectedRows)
            {
                // SelectedRows are indices into the fragment picker's Objects list; entries
                // without a model object are skipped.
                ModelObject projection = _fragmentsSelect.Objects[index].ModelObject;
                if (projection != null)
                {
                    selection.Select(projection);
                }
            }
        }

        internal bool HasObjectSelected()
        {
            // Only the first projection entry is checked, and it counts only if it resolves to a
            // model object.
            if (_projectionSelect.Objects.Any() && _projectionSelect.Objects.First().ModelObject != null)
                return true;
            return false;
        }
    }
}
