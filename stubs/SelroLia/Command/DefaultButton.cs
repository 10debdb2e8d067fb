// Stand-in for the SelroLia CAD host API (not the real host): standard automenu button.

namespace SelroLia.Command
{
    public class DefaultButton : Button
    {
        public enum Kind
        {
            Ok,
            Cancel,
            Menu,
            Current,
            Parameters,
            ParametersButton,
            CreateOperationButton,
            CancelOperationButton,
        }

        public DefaultButton(Kind kind) : this(kind, DefaultKey(kind), Style.Normal)
        {
        }

        public DefaultButton(Kind kind, KeyCode key, Style buttonStyle) : base((int)kind, key, buttonStyle)
        {
        }

        private static KeyCode DefaultKey(Kind kind)
        {
            switch (kind)
            {
                case Kind.Ok:
                    return KeyCode.PropertyManager_Ok;
                case Kind.Cancel:
                case Kind.CancelOperationButton:
                    return KeyCode.PropertyManager_Cancel;
                case Kind.Parameters:
                case Kind.ParametersButton:
                    return KeyCode.P;
                case Kind.CreateOperationButton:
                    return KeyCode.PropertyManager_Func2;
                default:
                    return default(KeyCode);
            }
        }
    }
}
