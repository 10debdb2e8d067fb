using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Отдает BuildType3D из контрола для того, чтобы знать, строится ли главная шестеренка в зубчатом колесе или только ее зуб
    /// </summary>
    internal class MainGearEditModeProvider : IGearEditMode
    {
        private readonly BuildType3DSelectControl _buildType3DSelectControl;

        public MainGearEditModeProvider(BuildType3DSelectControl buildType3DSelectControl)
        {
            _buildType3DSelectControl = buildType3DSelectControl;
        }

        /// <summary>
        /// Reads the control on every call, so the answer follows the current selection. Only
        /// PinionAndGear counts as a full gear.
        /// </summary>
        public bool IsFullGear() => _buildType3DSelectControl.SelectedEnum == BuildType3D.PinionAndGear;
    }
}
