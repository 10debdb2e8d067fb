using System.ComponentModel;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Базовая модель представления: уведомляет привязки WPF об изменении свойств.
    /// </summary>
    public abstract class BaseVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the property name given to RaiseChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Сообщает об изменении свойства с указанным именем.
        /// </summary>
        protected void RaiseChanged(string propertyName)
        {
            // Does nothing when no binding is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
