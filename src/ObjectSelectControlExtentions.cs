/*
 * Extension helpers that move a single model object between an ObjectSelectControl and a
 * ReferenceHolder in either direction, and that filter removal notifications.
 */
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    public static class ObjectSelectControlExtentions
    {
        public static void UpdateData(this ObjectSelectControl control, ReferenceHolder parameter, bool save)
        {
            if (save)
            {
                // Stores the ModelObject of the first selected object, or null when the control is
                // empty; any further selected objects are ignored.
                parameter.SetValue(control.Objects.FirstOrDefault()?.ModelObject);
            }
            else
            {
                // Loading clears the control and adds the stored object only if it is non-null,
                // with events suppressed so no selection change fires.
                using (control.SuppressEvents())
                {
                    control.Objects.Clear();
                    ModelObject modelObject = parameter.GetValue();
                    if (modelObject != null)
                        control.Objects.Add(modelObject);
                }
            }
        }

        public static bool HasActuallyRemovedObjects(this ObjectSelectControlStateUpdateEventArgs args)
        {
            if (!args.HasRemovedObjects) return false;
            if (!args.RemovedObjects.Any()) return false;

            // Only the first removed object is checked; the removal counts only when its
            // PlainObject is not empty.
            return !args.RemovedObjects.First().PlainObject.IsEmpty;
        }
    }
}
