/*
 * Shared base for the worm and wheel fragment editors. It keeps the editor input and adds a
 * profile-point step after the base parameter setup. It also tags model objects it creates with a
 * marker text attribute, whose presence IsCreatedModelObject tests.
 */
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
    abstract class BaseWormFragmentEditor : BaseGearFragmentEditor
    {
        private const string BevelGeneratedElemAttribName = "LorroRexWormToothElement";

        protected readonly WormFragmentEditorInput Input;

        public bool LoftError { get; protected set; }

        protected BaseWormFragmentEditor(WormFragmentEditorInput input) : base(input.Path)
        {
            Input = input;
        }

        protected abstract bool SetProfilePoints();

        /// <summary>
        /// Profile points are set only after the base setup succeeds, and any false result stops
        /// the chain.
        /// </summary>
        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
                return false;

            if (!SetProfilePoints())
                return false;

            return true;
        }

        protected static void MarkCreatedModelObject(ModelObject modelObject)
        {
            modelObject.GetAttributes().SetTextAttribute(BevelGeneratedElemAttribName, "1");
        }

        private static bool IsCreatedModelObject(ModelObject modelObject)
        {
            return modelObject.GetAttributes().HaveAttribute(BevelGeneratedElemAttribName);
        }
    }

}
