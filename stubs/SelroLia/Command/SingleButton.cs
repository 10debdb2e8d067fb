// Stand-in for the SelroLia CAD host API (not the real host): automenu button of a plug-in's automenu command.

namespace SelroLia.Command
{
    public class SingleButton : Button
    {
        /// <param name="id">Идентификатор команды автоменю, зарегистрированной плагином.</param>
        public SingleButton(int id, KeyCode key, Style buttonStyle) : base(id, key, buttonStyle)
        {
        }
    }
}
