/*
 * Writes computed worm-gear geometry into the prototype fragment documents, one editor for the
 * worm and one for the wheel. Each editor finds its named construction objects, first by a marker
 * attribute and otherwise by object name. It then overwrites their coordinates, pipe-path
 * segments, circular-array steps and sweep or loft settings. Every step returns false when data or
 * an object is missing, and the first false stops the chain. The wheel editor rebuilds one section
 * path per computed section, reusing or queuing existing ones for deletion, and hands loft editing
 * to WormLoftEditor. After the document changes, it reports a failed loft through LoftError.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.ParametricSurface;
using SelroLia.Model.Model3D.Topology;
using SelroLia.Model.Model3D.TopologyIntegration;
using SelroLia.Model.Parametrics;

namespace SelroLia.Gears.Plugin.Worm
{
    class WormGearingWormFragmentEditor : BaseWormFragmentEditor
    {
        /// <summary>
        /// Segment indices of the worm profile path in their required order; Total is the segment
        /// count the prototype path must have.
        /// </summary>
        private enum WormSegmentType : int
        {
            RightEvol = 0,
            TipSegmentPolyline = 1,
            WormLeftEvol = 2,
            RootSegmentPolyline = 3,

            Total = 4
        }

        private const string WormPathAttrName = "LorroRexWormWormPath";

        private const string WormToothPathAttrName = "LorroRexWormWromToothPath";

        private const string WormBodyContourAttrName = "LorroRexWormWormBodyContour";

        private const string WormTeethArrayAttrName = "LorroRexWormWormTeethArray";

        private const string WormAxisNode1AttrName = "LorroRexWormWormAxisNode1";

        private const string WormAxisNode2AttrName = "LorroRexWormWormAxisNode2";


        public WormGearingWormFragmentEditor(WormFragmentEditorInput input) : base(input)
        {
        }

        /// <summary>
        /// Order: the base setup, which includes the profile points, then axis nodes, teeth array,
        /// body contour and tooth sweep. A failure skips all later steps.
        /// </summary>
        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters())
                return false;

            if (!SetNodes())
                return false;

            if (!SetTeethArray())
                return false;

            if (!SetWormBodyContour())
                return false;

            if (!SetWormToothPath())
                return false;

            return true;
        }

        /// <summary>
        /// Sets the sweep's twist as a two-row linear law: at 0 the twist is 0, and at 100 it
        /// equals the computed section rotation angle. The law must already be a function with
        /// exactly two rows, otherwise the step fails without changes.
        /// </summary>
        private bool SetWormToothPath()
        {
            var wormOutParameters = Input.GearData?.WormOutParameters;
            if (wormOutParameters == null)
                return false;

            var wormToothPath = FragmentDocument.GetObjectByAttribute<Swept>(WormToothPathAttrName);
            if (wormToothPath == null)
            {
                wormToothPath = FragmentDocument.GetObjectByName("WormToothPath") as Swept;
                if (wormToothPath == null)
                    return false;
            }

            if (wormToothPath.TwistLawType != Swept.LawType.Function)
                return false;
            var wormToothPathTwistLawTable = wormToothPath.TwistLaw;
            if (wormToothPathTwistLawTable == null || wormToothPathTwistLawTable.Length != 2)
                return false;
            wormToothPathTwistLawTable[0].X = new Parameter(0);
            wormToothPathTwistLawTable[0].Y = new Parameter(0);
            wormToothPathTwistLawTable[1].X = new Parameter(100);
            wormToothPathTwistLawTable[1].Y = new Parameter(wormOutParameters.WormSectionRotationAngle);

            //Устанавливаем точность вычисления
            wormToothPath.Accuracy = new Parameter((double)Input.GearInput.PrecisionInput.SweepPrecision);

            return true;
        }


        /// <summary>
        /// Replaces the single segment of the body contour path with the computed contour. A path
        /// with any other segment count is rejected.
        /// </summary>
        private bool SetWormBodyContour()
        {
            var wormBodyContour = Input.GearData?.WormOutParameters?.WormBodyContour;
            if (wormBodyContour == null)
                return false;

            var wormBodyContourPath = FragmentDocument.GetObjectByAttribute<PipePath3D>(WormBodyContourAttrName);
            if (wormBodyContourPath == null)
            {
                wormBodyContourPath = FragmentDocument.GetObjectByName("WormBodyContour") as PipePath3D;
                if (wormBodyContourPath == null)
                    return false;
            }

            var pipePathEditor
                = new PipePathEditor(wormBodyContourPath);
            pipePathEditor.BeginEdit();

            if (pipePathEditor.GetNumSegments() != 1)
                return false;

            //Выполняем редактирование пути трубы
            try
            {
                pipePathEditor.EditSegment(0, wormBodyContour);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }

            return true;
        }

        /// <summary>
        /// The angular step spreads the teeth evenly over a full turn. For example, z = 2 gives 360
        /// / 2 = 180 degrees. A zero tooth count is rejected before the division.
        /// </summary>
        private bool SetTeethArray()
        {
            var gearBuilderData = Input.GearData;
            if (gearBuilderData == null)
                return false;

            var teethArray = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(WormTeethArrayAttrName);
            if (teethArray == null)
            {
                teethArray = FragmentDocument.GetObjectByName("WormTeethArray") as CircularArrayOperation;
                if (teethArray == null)
                    return false;
            }

            double teethNumber = gearBuilderData.WormStandardGeometricalParameters.TeethNumber_z.Worm;
            if (Utils.DoublesAreEqual(teethNumber, 0))
                return false;

            teethArray.RotateType = ArrayDirectionType.Angle;
            teethArray.RotateStep = new Parameter(360.0 / teethNumber);

            return true;
        }

        /// <summary>
        /// Copies both computed worm axis end points into the two coordinate nodes. A missing
        /// second node fails after the first has already been changed.
        /// </summary>
        private bool SetNodes()
        {
            var wormAxis = Input.GearData?.WormOutParameters?.WormAxis;
            if (wormAxis == null)
                return false;

            var wormNode1 = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormAxisNode1AttrName);
            if (wormNode1 == null)
            {
                wormNode1 = FragmentDocument.GetObjectByName("WormAxisNode1") as CoordinateNode3D;
                if (wormNode1 == null)
                    return false;
            }
            wormNode1.X = new Parameter(wormAxis.AxisNode1.X);
            wormNode1.Y = new Parameter(wormAxis.AxisNode1.Y);
            wormNode1.Z = new Parameter(wormAxis.AxisNode1.Z);

            var wormNode2 = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormAxisNode2AttrName);
            if (wormNode2 == null)
            {
                wormNode2 = FragmentDocument.GetObjectByName("WormAxisNode2") as CoordinateNode3D;
                if (wormNode2 == null)
                    return false;
            }
            wormNode2.X = new Parameter(wormAxis.AxisNode2.X);
            wormNode2.Y = new Parameter(wormAxis.AxisNode2.Y);
            wormNode2.Z = new Parameter(wormAxis.AxisNode2.Z);
            return true;
        }

        /// <summary>
        /// The worm path must have exactly four segments matching WormSegmentType. Both flanks get
        /// the computed points and the spline degree, while tip and root only get their points.
        /// </summary>
        protected override bool SetProfilePoints()
        {
            var wormSectionPoints = Input.GearData?.WormOutParameters?.WormSection;
            if (wormSectionPoints == null)
                return false;

            var wormPath = FragmentDocument.GetObjectByAttribute<PipePath3D>(WormPathAttrName);
            if (wormPath == null)
            {
                wormPath = FragmentDocument.GetObjectByName("WormPath") as PipePath3D;
                if (wormPath == null)
                    return false;
            }

            var pipePathEditor
                = new PipePathEditor(wormPath);
            pipePathEditor.BeginEdit();

            if (pipePathEditor.GetNumSegments() != (int)WormSegmentType.Total)
                return false;

            var precisionInput = Input.GearInput.PrecisionInput;

            //Выполняем редактирование пути трубы
            try
            {
                // The degree is rounded to the nearest whole number; for example, 3.4 gives 3, and
                // Math.Round sends 2.5 to 2.
                var splineDegree = (int)System.Math.Round((double)precisionInput.WormProfileSplineDegree);

                pipePathEditor.EditSegment((int)WormSegmentType.RightEvol, wormSectionPoints.WormRightEvolSegment1);
                pipePathEditor.SetSegmentDegree((int)WormSegmentType.RightEvol, splineDegree);

                pipePathEditor.EditSegment((int)WormSegmentType.TipSegmentPolyline, wormSectionPoints.TipSegment2);

                pipePathEditor.EditSegment((int)WormSegmentType.WormLeftEvol, wormSectionPoints.WormLeftEvolSegment3);
                pipePathEditor.SetSegmentDegree((int)WormSegmentType.WormLeftEvol, splineDegree);

                pipePathEditor.EditSegment((int)WormSegmentType.RootSegmentPolyline, wormSectionPoints.RootSegment4);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }
            return true;
        }
    }

    class WormGearingGearFragmentEditor : BaseWormFragmentEditor
    {
        /// <summary>
        /// Segment indices of each wheel section path, from the right flank around to the root;
        /// Total is the number of segments each section is rebuilt with.
        /// </summary>
        private enum WormSegmentType : int
        {
            RightThrohoid = 0,
            RightEvol = 1,
            Tip = 2,
            LeftEvol = 3,
            LeftThrohoid = 4,
            Root = 5,

            Total = 6
        }

        private const string WormWheelBodyContourAttrName = "LorroRexWormWheelBodyContour";

        private const string WormWheelAxisNode1AttrName = "LorroRexWormWheelAxisNode1";

        private const string WormWheelAxisNode2AttrName = "LorroRexWormWheelAxisNode2";

        private const string WormWheelTeethArrayAttrName = "LorroRexWormWheelTeethArray";

        /// <summary>
        /// Section paths are recognised and named by this prefix followed by an index.
        /// </summary>
        private readonly string SectionPathPrefix = "WormPath_";

        public WormGearingGearFragmentEditor(WormFragmentEditorInput input) : base(input)
        {
        }

        /// <summary>
        /// The &amp;&amp; chain runs nodes, sections, body contour, teeth array and loft in this
        /// order and stops at the first failure.
        /// </summary>
        protected override bool SetProfilePoints()
        {
            var result =
                SetNodes() &&
                AddWheelSections() &&
                EditBodyContourPath() &&
                SetTeethArray() &&
                EditLoft()
                ;

            return result;
        }

        /// <summary>
        /// Adds a loft check to the base result. Any document diagnostic attached to the loft sets
        /// LoftError and fails the result. With no fragment document the result is true; if the
        /// loft cannot be found it is false, and LoftError is left unchanged.
        /// </summary>
        protected override bool GetResultFromDocumentErrors(ChangesResult changesResult)
        {
            if (!base.GetResultFromDocumentErrors(changesResult))
                return false;

            if (FragmentDocument == null)
                return true;

            var loft = FragmentDocument.GetObjectByAttribute<LoftOperation>(WormLoftEditor.WormWheelToothPathAttrName);
            if (loft == null)
            {
                loft = FragmentDocument.GetObjectByName(WormLoftEditor.LoftOperationName) as LoftOperation;
                if (loft == null)
                    return false;
            }

            LoftError = FragmentDocument.Diagnostics.AsEnumerable().Any(message => message.Object == loft);
            return !LoftError;
        }

        /// <summary>
        /// Same as the worm's axis nodes, but using the wheel axis and wheel node objects.
        /// </summary>
        private bool SetNodes()
        {
            var wormWheelAxis = Input.GearData?.WormOutParameters?.WheelAxis;
            if (wormWheelAxis == null)
                return false;

            var wormWheelNode1 = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormWheelAxisNode1AttrName);
            if (wormWheelNode1 == null)
            {
                wormWheelNode1 = FragmentDocument.GetObjectByName("WormWheelAxisNode1") as CoordinateNode3D;
                if (wormWheelNode1 == null)
                    return false;
            }
            wormWheelNode1.X = new Parameter(wormWheelAxis.AxisNode1.X);
            wormWheelNode1.Y = new Parameter(wormWheelAxis.AxisNode1.Y);
            wormWheelNode1.Z = new Parameter(wormWheelAxis.AxisNode1.Z);

            var wormWheelNode2 = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormWheelAxisNode2AttrName);
            if (wormWheelNode2 == null)
            {
                wormWheelNode2 = FragmentDocument.GetObjectByName("WormWheelAxisNode2") as CoordinateNode3D;
                if (wormWheelNode2 == null)
                    return false;
            }
            wormWheelNode2.X = new Parameter(wormWheelAxis.AxisNode2.X);
            wormWheelNode2.Y = new Parameter(wormWheelAxis.AxisNode2.Y);
            wormWheelNode2.Z = new Parameter(wormWheelAxis.AxisNode2.Z);
            return true;
        }

        private bool SetTeethArray()
        {
            var gearBuilderData = Input.GearData;
            if (gearBuilderData == null)
                return false;

            var teethArray = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(WormWheelTeethArrayAttrName);
            if (teethArray == null)
            {
                teethArray = FragmentDocument.GetObjectByName("WormWheelTeethArray") as CircularArrayOperation;
                if (teethArray == null)
                    return false;
            }

            // Uses the wheel tooth count; for example, 40 teeth give a step of 360 / 40 = 9
            // degrees.
            double teethNumber = gearBuilderData.WormStandardGeometricalParameters.TeethNumber_z.Wheel;
            if (Utils.DoublesAreEqual(teethNumber, 0))
                return false;

            teethArray.RotateType = ArrayDirectionType.Angle;
            teethArray.RotateStep = new Parameter(360.0 / teethNumber);

            return true;
        }

        /// <summary>
        /// Collects every pipe path whose name starts with the section prefix; an empty list is
        /// returned with no document.
        /// </summary>
        private List<PipePath3D> GetExistingSectionPaths()
        {
            if (FragmentDocument == null)
                return new List<PipePath3D>();

            var existingPaths = FragmentDocument.GetObjects().Where(it =>
            {
                var path = it as PipePath3D;
                return path != null && path.Name.StartsWith(SectionPathPrefix);
            });

            return existingPaths.OfType<PipePath3D>().ToList();
        }

        /// <summary>
        /// Fails on null or empty section data. For example, with existing paths WormPath_0 to
        /// WormPath_2 and two sections, _0 and _1 are reused and rebuilt and _2 is queued for
        /// deletion.
        /// </summary>
        private bool AddWheelSections()
        {
            var wheelSections = Input.GearData?.WormOutParameters?.WheelSections;
            if (wheelSections == null || !wheelSections.Any())
                return false;

            var pathsToDelete = GetExistingSectionPaths();
            var pathIndex = 0;
            foreach (var outSection in wheelSections)
            {
                // The index is incremented right after the name is built, so a new path's
                // free-name search starts one past this name.
                var pathName = $"{SectionPathPrefix}{pathIndex++}";

                var pipePath = pathsToDelete.FirstOrDefault(it => it.Name == pathName);
                if (pipePath != null)
                    pathsToDelete.Remove(pipePath);
                else
                    pipePath = new PipePath3D(FragmentDocument)
                    {
                        Name = GetUnusedObjectName(SectionPathPrefix, ref pathIndex)
                    };
                // Reused and new paths alike get the created-object marker.
                MarkCreatedModelObject(pipePath);


                var pathEditor = new PipePathEditor(pipePath);

                pathEditor.BeginEdit();
                // All old segments are dropped and six empty ones added, so every index used below
                // exists whatever the path held before.
                pathEditor.DeleteAllSegments();
                pathEditor.AddSegments(new SegmentPipePathType[(int)WormSegmentType.Total]);
                var precisionInput = Input.GearInput.PrecisionInput;

                //Выполняем редактирование пути трубы
                try
                {
                    var splineDegree = (int)System.Math.Round((double)precisionInput.WheelProfileSplineDegree);

                    pathEditor.EditSegment((int)WormSegmentType.RightThrohoid, outSection.WheelRightTrochSegment1);

                    pathEditor.EditSegment((int)WormSegmentType.RightEvol, outSection.WheelRightEvolSegment2);
                    pathEditor.SetSegmentDegree((int)WormSegmentType.RightEvol, splineDegree);

                    pathEditor.EditSegment((int)WormSegmentType.Tip, outSection.TipSegment3);

                    pathEditor.EditSegment((int)WormSegmentType.LeftEvol, outSection.WheelLeftEvolSegment4);
                    pathEditor.SetSegmentDegree((int)WormSegmentType.LeftEvol, splineDegree);

                    pathEditor.EditSegment((int)WormSegmentType.LeftThrohoid, outSection.WheelLeftTrochSegment5);

                    pathEditor.EditSegment((int)WormSegmentType.Root, outSection.RootSegment6);
                }
                finally
                {
                    pathEditor.EndEdit();
                }
            }

            // Paths not matched by any section index are handed to the base editor for deletion.
            ObjectsToDelete.AddRange(pathsToDelete);

            return true;
        }


        /// <summary>
        /// Returns the first prefix+index name not taken in the document and leaves index at that
        /// number, so the caller's later names continue after it. With no document, or if no name
        /// is free below 1000000, the name built from the starting index is returned.
        /// </summary>
        private string GetUnusedObjectName(string prefix, ref int index)
        {
            string defaultName = $"{prefix}{index}";

            if (FragmentDocument == null)
            {
                return defaultName;
            }

            for (; index < 1000000; index++)
            {
                var modelObjectName = $"{prefix}{index}";
                var obj = FragmentDocument.GetObjectByName(modelObjectName);
                if (obj == null)
                    return modelObjectName;
            }

            return defaultName;
        }

        /// <summary>
        /// Same single-segment replacement as the worm body contour, applied to the wheel body
        /// contour path.
        /// </summary>
        private bool EditBodyContourPath()
        {
            var wormBodyContour =
                                Input.GearData?.WormOutParameters?.WormWheelBodyContour;
            if (wormBodyContour == null)
                return false;

            var wormWheelBodyContourPath = FragmentDocument.GetObjectByAttribute<PipePath3D>(WormWheelBodyContourAttrName);
            if (wormWheelBodyContourPath == null)
            {
                wormWheelBodyContourPath = FragmentDocument.GetObjectByName("WormWheelBodyContour") as PipePath3D;
                if (wormWheelBodyContourPath == null)
                    return false;
            }

            var pipePathEditor
                = new PipePathEditor(wormWheelBodyContourPath);
            pipePathEditor.BeginEdit();

            if (pipePathEditor.GetNumSegments() != 1)
                return false;

            //Выполняем редактирование пути трубы
            try
            {
                pipePathEditor.EditSegment(0, wormBodyContour);
            }
            finally
            {
                pipePathEditor.EndEdit();
            }

            return true;
        }

        /// <summary>
        /// Loft editing belongs to WormLoftEditor; the objects it marks for removal are merged into
        /// this editor's deletion list.
        /// </summary>
        private bool EditLoft()
        {
            var wormToothEditor = new WormLoftEditor(FragmentDocument, Input);
            if (!wormToothEditor.Run())
                return false;

            ObjectsToDelete.AddRange(wormToothEditor.ObjectsToDelete);

            return true;
        }
    }
}
