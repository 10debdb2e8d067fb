/*
 * Writes gear parameters into an already loaded 3D fragment document for one tooth type.
 * SetElements picks the pinion's or the gear's 3D data and then runs three steps in order. It
 * moves the trajectory end node to the gear height, updates the swept operation's accuracy and
 * twist table with the end angle, and adds or removes the chamfer cut to match the pair's chamfer
 * setting. The objects are found in the fragment by fixed names from Constants, so the fragment
 * must already contain the named nodes, swept and profile.
 */
using System.Linq;

using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    internal class Elements3DChanger : IElementChanger
    {
        private readonly GearPair _gearPair;
        /// <summary>
        /// Chooses which GearModelDatas entry SetElements reads: index 0 for Pinion, index 1 for
        /// any other value.
        /// </summary>
        private readonly ToothType _toothType;

        public Elements3DChanger(GearPair gearPair, ToothType toothType)
        {
            _gearPair = gearPair;
            _toothType = toothType;
        }

        /// <summary>
        /// Returns true only when all three steps succeed. The &amp;&amp; operator short-circuits,
        /// so the swept is not touched when the path nodes are missing, and the chamfer is not
        /// touched when either earlier step fails. Any failure ends with the generic parameters
        /// alert, which can follow a more specific alert from the step that failed.
        /// </summary>
        public bool SetElements(Document fragmentDocument, GearData gearData)
        {
            GearData3D data = (_toothType == ToothType.Pinion) ? gearData.GearModelDatas[0].gearData3D :
                                                                 gearData.GearModelDatas[1].gearData3D;

            // A side without 3D data skips every step and reports failure.
            if (data != null)
            {
                if (DefinePath3D(fragmentDocument, data.Height) && DefineSweptOperation(fragmentDocument, data.EndAngle))
                {
                    if (DefineChamfer(fragmentDocument))
                        return true;
                }
            }

            AlertUtils.ShowError(Properties.Resources.IDS_NotDefineParamsMsg);
            return false;
        }

        /// <summary>
        /// Brings the chamfer cut in line with ChamferParameters.Enabled. When the state already
        /// matches, the method returns true and changes nothing. That happens when the chamfer is
        /// disabled and there is no boolean operation, or enabled and the operation exists.
        /// Repeated calls are therefore harmless.
        /// </summary>
        private bool DefineChamfer(Document fragmentDocument)
        {
            var chamferOperation = fragmentDocument.GetObjectByName(Constants.ChamferBooleanOperationName) as BooleanOperation;

            if (!_gearPair.Parameters.ChamferParameters.Enabled) //Если фаски нет и она не нужна
            {
                if (chamferOperation == null)
                    return true;

                fragmentDocument.Regenerate(new RegenerateOptions { Full = false, UpdateBillOfMaterials = false });

                var delOperationsSet = new ObjectArray(chamferOperation);
                // The boolean cut is deleted before the rotation body that is its second operand,
                // so the rotation is no longer referenced when it is removed next.
                fragmentDocument.DeleteObjects(delOperationsSet,
                                               new DeleteOptions { Exclude = true, 
                                                                   Silent = true,
                                                                   DisableMacrosSmartFragments = true }); //Удаляем булеву операцию

                var getRotation = fragmentDocument.GetObjectByName(Constants.ChamferRotationOperationName) as Rotation;
                if (getRotation != null)
                {
                    delOperationsSet = new ObjectArray(getRotation);
                    fragmentDocument.DeleteObjects(new ObjectArray(getRotation), new DeleteOptions { Silent = true });
                }

                return true;
            }
            else //Если фаска есть и она нам нужна
            {
                if (chamferOperation != null)
                    return true;

                // Without the named chamfer profile the chamfer cannot be built, and SetElements
                // then fails.
                var profile = fragmentDocument.GetObjectByName(Constants.ChamferProfileName) as AreaProfile;

                if (profile == null)
                    return false;

                // These nodes set the revolution axis along Y, from (0,0,0) to (0,1,0). SetNodes3D
                // moves the path end node along the same axis to the gear height.
                var startNode = new CoordinateNode3D(fragmentDocument) { X = 0, Y = 0, Z = 0 };
                var endNode = new CoordinateNode3D(fragmentDocument) { X = 0, Y = 1, Z = 0 };

                // A full 360 degree revolution of the profile's sheet contour makes a solid of
                // revolution. It gets a fixed name so that a later call with the chamfer disabled
                // can find and delete it.
                var rotation = new Rotation(fragmentDocument)
                {
                    Angle = 360,
                    FirstAxisPoint = startNode.Geometry.Point,
                    SecondAxisPoint = endNode.Geometry.Point
                };
                rotation.Name = Constants.ChamferRotationOperationName;
                rotation.Profile.Add(profile.Geometry.SheetContour);
                rotation.Regenerate(true);

                var boolOperation = new BooleanOperation(fragmentDocument);
                boolOperation.Name = Constants.ChamferBooleanOperationName;

                // The first operand is the first swept whose display name matches
                // Constants.sweptOperName, the same body DefineSweptOperation updates. The Cut
                // function removes the rotation body from it.
                var firstArgs = new BooleanOperation.OperandsArray.Operand(Document3D.GetSwepts(fragmentDocument)
                                                                                     .Where(current => current.DisplayName == Constants.sweptOperName)
                                                                                     .FirstOrDefault(), false);
                var secondArgs = new BooleanOperation.OperandsArray.Operand(rotation, false);

                boolOperation.FirstOperands.Add(firstArgs);
                boolOperation.SecondOperands.Add(secondArgs);
                boolOperation.Function = BooleanOperation.FunctionType.Cut;
                boolOperation.Regenerate(true);
                return true;
            }
        }

        /// <summary>
        /// Its result is exactly that of SetNodes3D.
        /// </summary>
        private static bool DefinePath3D(Document fragmentDocument, double height)
        {
            if (SetNodes3D(fragmentDocument, height))
                return true;

            return false;
        }

        /// <summary>
        /// Sets the swept accuracy from SweepPrecision and rewrites a two-row twist table to (0, 0)
        /// and (100, angle). For example, an angle of 30 gives the rows (0,0) and (100,30). Only a
        /// table law with exactly two rows succeeds. A missing swept, a table of any other length,
        /// or a non-table law falls through to the swept-not-defined alert; a non-table law shows
        /// the operation alert first.
        /// </summary>
        private bool DefineSweptOperation(Document fragmentDocument, double angle)
        {
            Swept swept = Document3D.GetSwepts(fragmentDocument).Where(
                current => current.DisplayName == Constants.sweptOperName)
                    .FirstOrDefault();

            if (swept != null)
            {
                // Accuracy is written before the twist law is checked, so it stays changed even
                // when the method returns false.
                swept.Accuracy = new Parameter(_gearPair.Parameters.SweepPrecision);
                if (swept.TwistLawType == Swept.LawType.Table)
                {
                    var table = swept.TwistLaw;
                    if (table != null && table.Length == 2)
                    {
                        table[0].X = new Parameter(0);
                        table[0].Y = new Parameter(0);
                        table[1].X = new Parameter(100);
                        table[1].Y = new Parameter(angle);
                        return true;
                    }
                }
                else
                {
                    AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_IncorrectDefineOperationMsg);
                }
            }

            AlertUtils.ShowError(Properties.Resources.IDS_SweptNotDefined);
            return false;
        }

        /// <summary>
        /// Scans all 3D nodes by display name. When several nodes share a name the last one wins,
        /// because the loop keeps going after a match. A matching node that is not a
        /// CoordinateNode3D counts as not found.
        /// </summary>
        private static bool SetNodes3D(Document document, double height)
        {
            CoordinateNode3D startTrajectoryNode = null;
            CoordinateNode3D endTrajectoryNode = null;

            var documentNodes = Document3D.GetNodes3D(document);
            if (documentNodes != null)
            {
                foreach (var node in documentNodes)
                {
                    if (string.Equals(node.DisplayName, Constants.startNodePath3DName))
                    {
                        startTrajectoryNode = node as CoordinateNode3D;
                        continue;
                    }
                    if (string.Equals(node.DisplayName, Constants.endNodePath3DName))
                    {
                        endTrajectoryNode = node as CoordinateNode3D;
                        continue;
                    }
                }

                // Both nodes must be present, yet only the end node's Y coordinate is written.
                if (startTrajectoryNode != null && endTrajectoryNode != null)
                {
                    endTrajectoryNode.Y = new Parameter(height);
                    return true;
                }
                AlertUtils.ShowError(Properties.Resources.IDS_NotFindPathNodesMsg);
            }
            // A null node list returns false without any alert.
            return false;
        }

        /// <summary>
        /// Always reports true and changes nothing.
        /// </summary>
        public bool Changes3D()
        {
            return true;
        }
    }
}
