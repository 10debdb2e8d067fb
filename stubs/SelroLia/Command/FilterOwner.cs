// Stand-in for the SelroLia CAD host API (not the real host): the selection filter buttons a command shows.

using System.Collections.Generic;
using SelroLia.Model;

namespace SelroLia.Command
{
    public class FilterOwner
    {
        private class FilterButton
        {
            public bool Visible;
            public bool Checked;
            public bool Grayed;
        }

        private readonly Dictionary<ObjectType, FilterButton> filterButtons = new Dictionary<ObjectType, FilterButton>();
        private int notificationsSuspended;

        private FilterButton GetButton(ObjectType type)
        {
            if (!filterButtons.TryGetValue(type, out var button))
            {
                button = new FilterButton();
                filterButtons[type] = button;
            }
            return button;
        }

        public void ShowSelectionFilterButton(ObjectType type, bool show)
        {
            GetButton(type).Visible = show;
        }

        public void HideAllSelectionFilterButtons()
        {
            foreach (var button in filterButtons.Values)
                button.Visible = false;
        }

        /// <param name="isChecked">Кнопка нажата: объекты этого типа можно выбирать.</param>
        /// <param name="isGrayed">Кнопка показана серой.</param>
        public void SetSelectionFilterButtonState(ObjectType type, bool isChecked, bool isGrayed)
        {
            var button = GetButton(type);
            button.Checked = isChecked;
            button.Grayed = isGrayed;
        }

        /// <returns>Показана ли кнопка этого типа.</returns>
        public bool GetSelectionFilterButtonState(ObjectType type, ref bool isChecked, ref bool isGrayed)
        {
            if (!filterButtons.TryGetValue(type, out var button) || !button.Visible)
                return false;
            isChecked = button.Checked;
            isGrayed = button.Grayed;
            return true;
        }

        public void SetSelectionFilterButtonToolTip(ObjectType type, string toolTip)
        {
        }

        /// <summary>Система не сообщает команде об изменениях фильтра до <see cref="ResumeSelectionFilterNotifications"/>.</summary>
        public void SuspendSelectionFilterNotifications()
        {
            notificationsSuspended++;
        }

        public void ResumeSelectionFilterNotifications()
        {
            if (notificationsSuspended > 0)
                notificationsSuspended--;
        }
    }
}
