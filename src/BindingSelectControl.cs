/*
 * Gives the user two pickers for binding: one for a body (or a face of one) and one for an LCS.
 * Each getter reads back only the first item in a picker. LoadData fills one picker and clears and
 * disables the other, so a loaded binding never shows both. If neither value is given, both
 * pickers are cleared and enabled. Lock and LoadData make their changes inside SuppressEvents
 * scopes opened on both pickers.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Contros for selecting body and LCS.
    /// </summary>
    class BindingSelectControl : GridControl
    {
        /// <summary>
        /// The selected body.
        /// </summary>
        internal Object3D SelectedObject
        {
            // Returns null when the picker is empty, or when the first item's ModelObject is not
            // an Object3D, because `as` gives null on a type mismatch.
            get { return HasObject() ? ObjectSelectControl.Objects[0].ModelObject as Object3D : null; }
        }

        /// <summary>
        /// The selected LCS.
        /// </summary>
        internal LCS SelectedLcs
        {
            get { return HasLcs() ? LcsSelectControl.Objects[0].ModelObject as LCS : null; }
        }

        /// <summary>
        /// If binding to shaft. 
        /// </summary>
        internal bool IsShaftBound
        {
            get
            {
                // Gives true only when the selection is a topology reference whose Topol is a
                // ModelFace with a CylinderSurface; an empty selection or any other kind of object
                // gives false.
                var reference = SelectedObject as TopolReference;
                if (reference != null)
                {
                    var modelFace = reference.Topol as ModelFace;
                    if (modelFace != null)
                        return modelFace.Surface is CylinderSurface;
                }
                return false;
            }
        }

        /// <summary>
        /// The body selection controls.
        /// </summary>
        public ObjectSelectControl ObjectSelectControl { get; private set; }

        /// <summary>
        /// The LCS selection control.
        /// </summary>
        public ObjectSelectControl LcsSelectControl { get; private set; }

        /// <summary>
        /// Layout with a caption: row 0 holds the name text spanning both columns; row 1 holds the
        /// body picker in column 0 and the LCS picker in column 1.
        /// </summary>
        public BindingSelectControl(string name)
        {
            RowCount = 2;
            ColumnCount = 2;
            var bindingShaftControl = new StaticTextControl
            {
                Text = name
            };
            SetControl(0, 0, bindingShaftControl);
            SetColumnSpan(0, 0, 2);
            ObjectSelectControl = new ObjectSelectControl
            {
                Label = Resources.IDS_BindingElement,
                HintText = Resources.IDS_ObjectBindingHint,
            };
            SetControl(1, 0, ObjectSelectControl);
            LcsSelectControl = new ObjectSelectControl
            {
                Label = Resources.IDS_LCS,
            };
            SetControl(1, 1, LcsSelectControl);
        }

        /// <summary>
        /// Layout without a caption: a single row with the body picker in column 0 and the LCS
        /// picker in column 1.
        /// </summary>
        public BindingSelectControl()
        {
            RowCount = 1;
            ColumnCount = 2;
            ObjectSelectControl = new ObjectSelectControl
            {
                Label = Resources.IDS_BindingElement,
                HintText = Resources.IDS_ObjectBindingHint,
            };
            SetControl(0, 0, ObjectSelectControl);
            LcsSelectControl = new ObjectSelectControl
            {
                Label = Resources.IDS_LCS,
            };
            SetControl(0, 1, LcsSelectControl);
        }

        internal void Lock()
        {
            // Events from both pickers are suppressed while they are disabled; their current
            // selections are kept.
            using (ObjectSelectControl.SuppressEvents())
            using (LcsSelectControl.SuppressEvents())
            {
                ObjectSelectControl.IsEnabled = false;
                LcsSelectControl.IsEnabled = false;
            }
        }

        internal void LoadData(Object3D selectedObject, LCS selectedLcs)
        {
            using (ObjectSelectControl.SuppressEvents())
            using (LcsSelectControl.SuppressEvents())
            {
                // The object wins when both arguments are non-null: only the object is shown, and
                // the LCS picker is emptied and disabled.
                if (selectedObject != null)
                {
                    FillSelectControl(ObjectSelectControl, selectedObject);
                    ClearDisable(LcsSelectControl);
                }
                else if (selectedLcs != null)
                {
                    FillSelectControl(LcsSelectControl, selectedLcs);
                    ClearDisable(ObjectSelectControl);
                }
                else
                {
                    ClearEnable();
                }
            }
        }

        /// <summary>
        /// Empties the picker and disables it, so only the other picker can hold a choice.
        /// </summary>
        private void ClearDisable(ObjectSelectControl control)
        {
            control.IsEnabled = false;
            control.Objects.Clear();
        }

        /// <summary>
        /// Resets both pickers to empty and enabled; unlike LoadData, this method opens no
        /// SuppressEvents scope of its own.
        /// </summary>
        internal void ClearEnable()
        {
            ObjectSelectControl.Objects.Clear();
            ObjectSelectControl.IsEnabled = true;
            LcsSelectControl.Objects.Clear();
            LcsSelectControl.IsEnabled = true;
        }

        /// <summary>
        /// Enables the picker and replaces its contents with exactly one item, which the getters
        /// then read as Objects[0].
        /// </summary>
        private void FillSelectControl(ObjectSelectControl control, SelroLia.Model.ModelObject newValue)
        {
            control.IsEnabled = true;
            var objectsCollection = control.Objects;

            objectsCollection.Clear();
            objectsCollection.Add(newValue);
        }

        /// <summary>
        /// Guards the Objects[0] index used in the getters; a count of zero means nothing is
        /// selected.
        /// </summary>
        internal bool HasLcs()
        {
            return LcsSelectControl.Objects.Count > 0;
        }

        internal bool HasObject()
        {
            return ObjectSelectControl.Objects.Count > 0;
        }
    }
}
