// Stand-in for the SelroLia CAD host API (not the real host): a command of a plug-in run by the host.

using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Command
{
    /// <summary>
    /// Команда плагина. <see cref="Run"/> запускает её (вызывает <see cref="Initialize"/>), <see cref="Terminate"/> завершает
    /// (вызывает <see cref="Exit"/>). Пока она работает, система передаёт ей клавиши и спрашивает о выборе объектов; методы Perform* —
    /// эти действия системы.
    /// </summary>
    public class PluginCommand : FilterOwner
    {
        public PluginCommand(Plugin owner)
        {
            Owner = owner;
        }

        public Plugin Owner { get; }

        public virtual int ID => 0;

        public bool IsRunning { get; private set; }

        /// <summary>Автоменю команды.</summary>
        public Automenu Automenu { get; set; }

        /// <summary>Окно свойств команды.</summary>
        public PropertiesWindow PropertiesWindow { get; set; }

        public event InitializeEventHandler Initialize;

        public event ExitEventHandler Exit;

        public event KeyEventHandler KeyPressed;

        public event SelectEventHandler Select;

        public void Run(View view)
        {
            IsRunning = true;
            Initialize?.Invoke(this, new InitializeEventArgs());
        }

        public void Terminate()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            Exit?.Invoke(this, new ExitEventArgs());
        }

        /// <summary>
        /// Действие системы: нажата клавиша (или кнопка автоменю с этой клавишей), курсор на <paramref name="selectedObject"/>.
        /// </summary>
        /// <returns>Обработала ли команда клавишу.</returns>
        public bool PerformKeyPress(KeyCode code, ModelObject selectedObject = null)
        {
            if (!IsRunning)
                return false;
            var args = new CursorEventArgs(code, selectedObject);
            KeyPressed?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>
        /// Действие системы: спрашивает команду, можно ли выбрать (предвыбрать) объект под курсором.
        /// </summary>
        /// <returns>Ответ команды.</returns>
        public bool PerformSelect(SelectEventArgs.SelectMode mode, ObjectType groupType, ModelObject obj)
        {
            if (!IsRunning)
                return false;
            var args = new SelectEventArgs(mode, groupType, obj);
            Select?.Invoke(this, args);
            return args.Result;
        }
    }
}
