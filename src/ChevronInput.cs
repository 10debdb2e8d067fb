using System;
using System.Xml.Serialization;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры шевронности.
    /// </summary>
    [Serializable]
    public class ChevronInput
    {
        /// <summary>
        /// Параметры для шестерни.
        /// </summary>
        public ChevronGearInput Pinion { get; set; } = new ChevronGearInput();

        /// <summary>
        /// Параметры для колеса.
        /// </summary>
        public ChevronGearInput Gear { get; set; } = new ChevronGearInput();

        /// <summary>
        /// Устанавливает, одинакова ли глубина впадины для колеса и для шестерни.
        /// </summary>
        public bool SameGrooveDepthAsPinion { get; set; } = true;

        /// <summary>
        /// Устанавливает, существует ли шевронность.
        /// </summary>
        public bool HasChevron { get; set; }

        /// <summary>
        /// Скопировать значения из другого объекта.
        /// </summary>
        /// <param name="other">Объект, из которого нужно скопировать значения.</param>
        public void Assign(ChevronInput other)
        {
            // Values are copied into the existing parameter objects, keeping the references.
            Pinion.GrooveDiameter.Set(other.Pinion.GrooveDiameter);
            Pinion.GrooveDepth.Set(other.Pinion.GrooveDepth);
            Gear.GrooveDiameter.Set(other.Gear.GrooveDiameter);
            Gear.GrooveDepth.Set(other.Gear.GrooveDepth);
            SameGrooveDepthAsPinion = other.SameGrooveDepthAsPinion;
            HasChevron = other.HasChevron;
        }

        /// <summary>
        /// Добавить исходные и вычисленные свойства шевронности в промежуточные расчеты.
        /// </summary>
        /// <param name="gearData">Данные о цилиндрической зубчатой передаче.</param>
        /// <param name="buildType3D">Тип построения модели колеса.</param>
        internal void AssignIntermediateParameters(GearData gearData, BuildType3D buildType3D)
        {
            // Задать параметры построения, если они не определены.
            if (!Pinion.GrooveDiameter.UseValue)
            {
                // Only an unset groove diameter takes the computed channel diameter; a user value
                // is kept.
                Pinion.GrooveDiameter.Set(gearData.ChevronParameters.ChannelDiameter.Pinion);
            }
            if (!Gear.GrooveDiameter.UseValue)
            {
                Gear.GrooveDiameter.Set(gearData.ChevronParameters.ChannelDiameter.Gear);
            }

            // For External builds, the gear groove depth is copied from the pinion when
            // SameGrooveDepthAsPinion is set.
            if (buildType3D == BuildType3D.External)
            {
                if (SameGrooveDepthAsPinion)
                {
                    var pinionGrooveDepth = Pinion.GrooveDepth;
                    Gear.GrooveDepth.Set(pinionGrooveDepth);
                }
            }
            else
            {
                // For any other build type, the stored flag is cleared, so it stays false after
                // switching back to External.
                SameGrooveDepthAsPinion = false;
            }
        }
    }
}
