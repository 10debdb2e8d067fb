// Stand-in for the SelroLia CAD host API (not the real host): an item of a numeric input's list of offered values.

namespace SelroLia.Dialogs
{
    public class ValueListItem
    {
        public ValueListItem(ValueListItemType type)
        {
            Type = type;
        }

        /// <param name="text">Значение так, как его показывает список.</param>
        public ValueListItem(string text)
        {
            Type = ValueListItemType.Value;
            Text = text;
        }

        public ValueListItemType Type { get; }

        public string Text { get; }
    }
}
