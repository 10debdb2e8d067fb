/*
 * Contracts for dialog input controls: they raise InputChanged and refresh availability, and for a
 * data type T they build windows, load from T and save back into T.
 */
using System;
using SelroLia.Command;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal interface IControlsData
    {
        event EventHandler InputChanged;

        void UpdateAvailability();

        void TriggerInputChanged();
    }

    internal interface IPropertiesData<T>: IControlsData
    {
        PropertiesWindow SetupPropertiesWindow();

        ModalDialog SetupModalDialog();

        BindingSelectControl GetSelectControl();

        void LoadData(T data);

        void SaveFromControls(T data);
    }
}
