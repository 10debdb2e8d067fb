/*
 * Applies a computed gear pair to the document. For 3D modes it creates any missing pinion and
 * gear 3D fragments in a shared group, positions and rotates them, assigns library materials and
 * can add a joint. For 2D it builds, on first use only, a page with both 2D fragments and their
 * helper outlines on one named layer, then resizes and re-centres those outlines on every call.
 * Created objects are stored in the GearPair's reference holders, which later calls read back
 * instead of rebuilding. Change is the entry point and ends with a full regeneration, after which
 * the pair's state and references go to the operation's volatile object.
 */
using System.Collections.Generic;
using SelroLia.Model.Model3D;
using SelroLia.Gears.Plugin.ProxyObjects;

namespace SelroLia.Gears.Plugin
{
    using Drawing = SelroLia.Drawing;
    using Model2D = SelroLia.Model.Model2D;
    using Model3D = SelroLia.Model.Model3D;

    class AssemblyChanger
    {
        protected SelroLia.Model.Document _document;
        protected GearPair _gearPair;
        protected FragmentPaths _fragmentPaths;
        /// <summary>
        /// Selects which branches Change runs: any value other than Model2D runs the 3D steps, and
        /// Model2D also makes both 2D gears buildable regardless of their 3D build types.
        /// </summary>
        readonly GearingModelTypes _modelTypes;
        readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;

        public AssemblyChanger(SelroLia.Model.Document document, GearPair gearPair, FragmentPaths fragmentPaths, GearingModelTypes modelTypes)
        {
            _document = document;
            _gearPair = gearPair;
            _fragmentPaths = fragmentPaths;
            _modelTypes = modelTypes;

            // Created once per changer, so every 3D fragment created in ChangeGearPositions is
            // added to the group looked up through this one handler.
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
        }

        /// <summary>
        /// ChangeGearPositions runs first because it may create the 3D fragments and store them in
        /// the pair's holders, which ChangeGearMaterials then reads through Pinion.Value and
        /// Gear.Value. The 2D model is built in 2D-only mode, or alongside 3D when the parameters
        /// ask for it. RebuildObject runs last so that the regeneration sees every change made
        /// before it.
        /// </summary>
        internal virtual void Change(GearData gearData, Model3D.ExternalOperation operation)
        {
            List<GearModelData> modelData = gearData.GearModelDatas;

            if (_modelTypes != GearingModelTypes.Model2D)
            {
                ChangeGearPositions(modelData);
                ChangeGearMaterials(_document, _gearPair);
                ChangeGearJoint(gearData);
            }
            if (_modelTypes == GearingModelTypes.Model2D || _gearPair.Parameters.Has2DModel)
            {
                Create2DModel(_document, gearData, _gearPair, _fragmentPaths);
            }
            RebuildObject(_document, _gearPair, operation, _modelTypes);
        }

        /// <summary>
        /// A GearJoint is constructed on every call, but Create runs only when IsLcsBound is true
        /// and the joint mode is HasJoint.
        /// </summary>
        private void ChangeGearJoint(GearData gearData)
        {
            var joint = new GearJoint(_document, _gearPair, gearData);
            if (_gearPair.IsLcsBound && _gearPair.Parameters.GearJointMode == GearJointMode.HasJoint)
                joint.Create();
        }

        /// <summary>
        /// The page and all 2D helpers are built only when neither 2D fragment exists yet; if
        /// either one is already referenced, only the update and move steps run. The update must
        /// follow the build, because the build gives every circle the basic radius and the update
        /// sets the proper one. Index 0 of the model data is the pinion and index 1 the gear
        /// throughout this class, so at least two entries are required.
        /// </summary>
        protected void Create2DModel(SelroLia.Model.Document document, GearData gearData, GearPair gearPair, FragmentPaths fragmentPaths)
        {
            Model2D.Fragment pinion = gearPair.Pinion2D.GetValue() as Model2D.Fragment;
            Model2D.Fragment gear = gearPair.Gear2D.GetValue() as Model2D.Fragment;

            if (pinion == null && gear == null)
            {
                // A fresh page holds both 2D fragments and their helpers; its colour and line
                // settings are applied before anything is inserted on it.
                var page = new SelroLia.Model.Page(document);
                page.Properties.PageColors.SetColors = true;
                page.Properties.PageColors.BackgroundColor = 15;
                page.Properties.Lines.ThicknessRepresentation = SelroLia.Configuration.LineThicknessRepresentation.Logical;
                page.Properties.Lines.Thickness.Value = 0.08;
                page.Properties.Lines.Thickness.Value = 0.04;

                if (CanBuildPinion2D())
                {
                    // Insert2DFragment returns null when the fragment file can't be opened; that
                    // null is still stored in the holder, and Move2DFragment later skips it.
                    pinion = Insert2DFragment(document, page, fragmentPaths.Pinion);
                    gearPair.Pinion2D.SetReference(pinion);
                }

                if (CanBuildGear2D())
                {
                    gear = Insert2DFragment(document, page, fragmentPaths.Gear);
                    gearPair.Gear2D.SetReference(gear);
                }

                Create2DElements(document, gearPair, gearData, page);

                page.Regenerate(true);
            }

            Update2dElements(gearPair, gearData);

            List<GearModelData> modelData = gearData.GearModelDatas;

            // Each buildable fragment's start point is set to its contour centre on every call, so
            // a recalculation with new centres also moves fragments that already exist.
            if (CanBuildPinion2D())
                Move2DFragment(pinion, modelData[0].gearData2D.ContourCenterPoint);
            if (CanBuildGear2D())
                Move2DFragment(gear, modelData[1].gearData2D.ContourCenterPoint);
        }

        /// <summary>
        /// In 2D-only mode the pinion is always buildable; otherwise it is built in 2D only when
        /// the parameters give it a 3D build type.
        /// </summary>
        private bool CanBuildPinion2D()
        {
            return _gearPair.Parameters.HasPinion3DBuildType() || _modelTypes == GearingModelTypes.Model2D;
        }

        private bool CanBuildGear2D()
        {
            return _gearPair.Parameters.HasGear3DBuildType() || _modelTypes == GearingModelTypes.Model2D;
        }

        /// <summary>
        /// Copies the point into the fragment's start coordinates. A null fragment, from a failed
        /// insert or a gear that was not built, is ignored.
        /// </summary>
        private static void Move2DFragment(Model2D.Fragment fragment, Drawing.Point start)
        {
            if (fragment == null)
                return;
            fragment.StartX = start.X;
            fragment.StartY = start.Y;
        }

        /// <summary>
        /// Only the basic circle's centre node is re-centred, because each gear's three circles
        /// were built around the same FreeNode in Create2DElements. The gearing line and contact
        /// updates sit in the gear branch; their objects are created only when both gears were
        /// buildable at creation.
        /// </summary>
        protected virtual void Update2dElements(GearPair gearPair, GearData data)
        {
            var gearsModelData = data.GearModelDatas;

            var pinionData = gearsModelData[0].gearData2D;

            DoubleParameter module = gearPair.Parameters.Module;

            if (CanBuildPinion2D())
            {
                var basic = UpdateCircleOutline(gearPair.PinionBasicDiameter, pinionData.GearDiameters.BasicDiameter, module);
                UpdateCircleOutline(gearPair.PinionPitchDiameter, pinionData.GearDiameters.PitchDiameter, module);
                UpdateCircleOutline(gearPair.PinionWorkingDiameter, pinionData.GearDiameters.WorkingDiameter, module);
                UpdateNodeCenter(pinionData, (Model2D.FreeNode)basic.CenterNode);
            }

            var gearData = gearsModelData[1].gearData2D;
            if (CanBuildGear2D())
            {
                var basic = UpdateCircleOutline(gearPair.GearBasicDiameter, gearData.GearDiameters.BasicDiameter, module);
                UpdateCircleOutline(gearPair.GearPitchDiameter, gearData.GearDiameters.PitchDiameter, module);
                UpdateCircleOutline(gearPair.GearWorkingDiameter, gearData.GearDiameters.WorkingDiameter, module);
                UpdateNodeCenter(gearData, (Model2D.FreeNode)basic.CenterNode);

                UpdateConstructionLine(gearPair.GearingLine, data.GearingLine, gearPair.Parameters.Module);
                UpdateContactPoint(gearPair, data);
            }
        }

        /// <summary>
        /// Writes both coordinates only when either one differs beyond the tolerance of
        /// Utils.DoublesAreEqual, so an unchanged node is not modified. A null node is skipped.
        /// </summary>
        private static void UpdateNodeCenter(GearData2D gearData, Model2D.FreeNode gearCenterNode)
        {
            if (gearCenterNode != null)
            {
                if (!Utils.DoublesAreEqual(gearCenterNode.Y.Value, gearData.ContourCenterPoint.Y) ||
                    !Utils.DoublesAreEqual(gearCenterNode.X.Value, gearData.ContourCenterPoint.X))
                {
                    gearCenterNode.X = gearData.ContourCenterPoint.X;
                    gearCenterNode.Y = gearData.ContourCenterPoint.Y;
                }
            }
        }

        /// <summary>
        /// Uses the gearing state chosen in the operating characteristics. Plot data may be absent,
        /// and a position outside 0..Count-1, for example 5 with five entries, leaves the marker as
        /// it is. The chosen contact point is applied to the intersection circle holder.
        /// </summary>
        private static void UpdateContactPoint(GearPair gearPair, GearData gearData)
        {
            var gearingInfos = gearData.AnalysisPlotData?.GearingInfo;
            if (gearingInfos != null)
            {
                int position = gearPair.Parameters.OperatingCharacteristics.SelectedGearingPosition;
                if (0 <= position && position < gearingInfos.Count)
                {
                    var contactPoint = gearingInfos[position].ContactPoint;
                    UpdateContactPoint(gearPair.IntersectionCircle, contactPoint, gearPair.Parameters.Module);
                }
            }
        }

        /// <summary>
        /// A contact point of exactly (0, 0) counts as no contact and hides the marker. Otherwise
        /// the marker's centre node is moved to the point, its radius is set to a tenth of the
        /// module (0.3 for module 3), and the marker is shown.
        /// </summary>
        private static void UpdateContactPoint(ReferenceHolder<Model2D.CircleOutline> holder, Drawing.Point contactPoint, double module)
        {
            var contact = holder.Value;
            if (contact != null && (contactPoint.X != 0 || contactPoint.Y != 0))
            {
                var contactCenterNode = (Model2D.FreeNode)contact.CenterNode;
                contactCenterNode.X = contactPoint.X;
                contactCenterNode.Y = contactPoint.Y;

                contact.Radius = 0.1 * module;
                SelroLiaUtils.ShowModelObject(contact);
            }
            else
            {
                SelroLiaUtils.HideModelObject(contact);
            }
        }

        /// <summary>
        /// Arrow sizes scale with the module, so module 2 gives 0.2, and both end nodes are moved
        /// onto the calculated gearing line. The nodes are cast to FreeNode, which is how
        /// Create2DElements builds them. Nothing happens when no line exists.
        /// </summary>
        private static void UpdateConstructionLine(ReferenceHolder<Model2D.ConstructionOutline> holder, GearingLine gearingLine, double module)
        {
            var constructionLine = holder.Value;
            if (constructionLine != null)
            {
                var arrowSize = 0.1 * module;
                constructionLine.StartArrowSize = arrowSize;
                constructionLine.EndArrowSize = arrowSize;

                var startNode = (Model2D.FreeNode)constructionLine.StartNode;
                startNode.X = gearingLine.Start.X;
                startNode.Y = gearingLine.Start.Y;

                var endNode = (Model2D.FreeNode)constructionLine.EndNode;
                endNode.X = gearingLine.End.X;
                endNode.Y = gearingLine.End.Y;
            }
        }

        /// <summary>
        /// The radius is half the given diameter and the pattern scale is four times the module:
        /// module 2 and diameter 40 give radius 20 and scale 8. The circle, or null when the holder
        /// is empty, is returned so the caller can reach its centre node.
        /// </summary>
        private static Model2D.CircleOutline UpdateCircleOutline(ReferenceHolder<Model2D.CircleOutline> holder, double diameter, double module)
        {
            var circle = holder.Value;
            if (circle != null)
            {
                circle.Radius = 0.5 * diameter;
                circle.PatternScale = 4 * module;
            }

            return circle;
        }

        /// <summary>
        /// Linear scan that returns the first layer whose name matches exactly under string.Equals
        /// (ordinal, case-sensitive), or null when none matches.
        /// </summary>
        internal static SelroLia.Model.Layer GetLayerByName(SelroLia.Model.Document document, string name)
        {
            SelroLia.Model.Layer layer = null;
            foreach (var candidate in document.GetLayers())
            {
                if (candidate.Name.Equals(name))
                {
                    layer = candidate;
                    break;
                }
            }

            return layer;
        }

        /// <summary>
        /// Every helper goes on the shared gearing layer and the given page. Each gear's three
        /// circles are built around one FreeNode, which is what lets Update2dElements re-centre
        /// them through a single node. The gearing line, intersection circle and area, and contact
        /// marker need both gears. All of them except the line start hidden and are shown later by
        /// the contact and intersection updates.
        /// </summary>
        protected virtual void Create2DElements(SelroLia.Model.Document document, GearPair gearPair, GearData gearData, SelroLia.Model.Page page)
        {
            SelroLia.Model.Layer layer = CreateInvisibleLayer(document);

            List<GearModelData> gearsModelData = gearData.GearModelDatas;

            if (CanBuildPinion2D())
            {
                var pinionCenterPoint = gearsModelData[0].gearData2D.ContourCenterPoint;
                var pinionCenter = new Model2D.FreeNode(document, pinionCenterPoint.X, pinionCenterPoint.Y)
                {
                    Page = page,
                    Layer = layer
                };
                gearPair.PinionBasicDiameter.SetReference(MakeBasicDiameter(document, page, pinionCenter, gearsModelData[0].gearData2D, layer));
                gearPair.PinionPitchDiameter.SetReference(MakePitchDiameter(document, page, pinionCenter, gearsModelData[0].gearData2D, layer));
                gearPair.PinionWorkingDiameter.SetReference(MakeWorkingDiameter(document, page, pinionCenter, gearsModelData[0].gearData2D, layer));
            }

            var gearCenterPoint = gearsModelData[1].gearData2D.ContourCenterPoint;
            if (CanBuildGear2D())
            {
                var gearCenter = new Model2D.FreeNode(document, gearCenterPoint.X, gearCenterPoint.Y)
                {
                    Page = page,
                    Layer = layer
                };
                gearPair.GearBasicDiameter.SetReference(MakeBasicDiameter(document, page, gearCenter, gearsModelData[1].gearData2D, layer));
                gearPair.GearPitchDiameter.SetReference(MakePitchDiameter(document, page, gearCenter, gearsModelData[1].gearData2D, layer));
                gearPair.GearWorkingDiameter.SetReference(MakeWorkingDiameter(document, page, gearCenter, gearsModelData[1].gearData2D, layer));
            }

            if (CanBuildPinion2D() && CanBuildGear2D())
            {
                var gearingLine = gearData.GearingLine;

                var startFreeNode = new Model2D.FreeNode(document, gearingLine.Start.X, gearingLine.Start.Y)
                {
                    Page = page,
                    Layer = layer
                };

                var endFreeNode = new Model2D.FreeNode(document, gearingLine.End.X, gearingLine.End.Y)
                {
                    Page = page,
                    Layer = layer
                };

                var line = CreateConstructionLine(document, page, layer, startFreeNode, endFreeNode);
                gearPair.GearingLine.SetReference(line);

                // The intersection marker starts hidden at the origin with radius 0.2; it is
                // repositioned and shown only when an intersection is displayed.
                var circleInvisible = new Model2D.CircleOutline(document, new Model2D.FreeNode(document, 0, 0), 3)
                {
                    Page = page,
                    Layer = layer,
                    Color = 12,
                    Radius = 0.2,
                    Priority = 1
                };
                SelroLiaUtils.HideModelObject(circleInvisible);

                var area = new Model2D.Area(document)
                {
                    HatchStep1 = 0.1,
                    Priority = 1,
                    Color = 12,
                    FillStyle = Model2D.AreaFillStyle.Solid,
                    Layer = layer,
                    Page = page
                };
                gearPair.IntersectionArea.SetReference(area);

                // The area's contour is a segment built on the intersection circle, so the filled
                // region is bounded by that circle wherever it is moved or resized.
                var areaSegment = new Model2D.OutlineContourSegment(area.AppendContour())
                {
                    Outline = circleInvisible
                };
                SelroLiaUtils.HideModelObject(area);

                gearPair.IntersectionCircle.SetReference(circleInvisible);

                // A separate marker for the contact point, held in ContactPoint; it starts hidden
                // at the origin until a contact point is applied.
                var contactOutline = new Model2D.CircleOutline(document, new Model2D.FreeNode(document, 0, 0), 3)
                {
                    Page = page,
                    Layer = layer,
                    Color = 12,
                    Radius = 0.2,
                    Priority = 1
                };
                SelroLiaUtils.HideModelObject(contactOutline);
                gearPair.ContactPoint.SetReference(contactOutline);
            }
        }

        /// <summary>
        /// The 0.2 arrow sizes apply only until UpdateConstructionLine rescales them to a tenth of
        /// the module.
        /// </summary>
        protected virtual Model2D.ConstructionOutline CreateConstructionLine(SelroLia.Model.Document document, SelroLia.Model.Page page, SelroLia.Model.Layer layer, Model2D.FreeNode start, Model2D.FreeNode end)
        {
            var construction = new Model2D.ConstructionOutline(document, start, end)
            {
                Layer = layer,
                Page = page,
                StartArrowType = 9,
                StartArrowSize = 0.2,
                EndArrowType = 9,
                EndArrowSize = 0.2,
            };
            return construction;
        }

        /// <summary>
        /// Reuses an existing layer with the gearing-elements name, so repeated builds share one
        /// layer instead of adding another; otherwise the layer is created in the document under
        /// that name.
        /// </summary>
        protected static SelroLia.Model.Layer CreateInvisibleLayer(SelroLia.Model.Document document)
        {

            SelroLia.Model.Layer layer = GetLayerByName(document, Constants.GearingElementsLayerName);
            if (layer == null)
            {
                layer = new SelroLia.Model.Layer(document)
                {
                    Name = Constants.GearingElementsLayerName
                };
            }

            return layer;
        }

        /// <summary>
        /// The three Make methods differ only in the colour index they pass on.
        /// </summary>
        protected virtual Model2D.CircleOutline MakeBasicDiameter(SelroLia.Model.Document document, SelroLia.Model.Page page, Model2D.FreeNode center, GearData2D data, SelroLia.Model.Layer layer)
        {
            return MakeCircleOutline(document, page, center, data, layer, 10);
        }

        protected virtual Model2D.CircleOutline MakePitchDiameter(SelroLia.Model.Document document, SelroLia.Model.Page page, Model2D.FreeNode center, GearData2D data, SelroLia.Model.Layer layer)
        {
            return MakeCircleOutline(document, page, center, data, layer, 12);
        }

        protected virtual Model2D.CircleOutline MakeWorkingDiameter(SelroLia.Model.Document document, SelroLia.Model.Page page, Model2D.FreeNode center, GearData2D data, SelroLia.Model.Layer layer)
        {
            return MakeCircleOutline(document, page, center, data, layer, 1);
        }

        /// <summary>
        /// Every helper circle starts with the basic-diameter radius and a fixed pattern scale of
        /// 4, whichever diameter it represents; Update2dElements then sets the proper radius and a
        /// scale based on the module.
        /// </summary>
        private static Model2D.CircleOutline MakeCircleOutline(SelroLia.Model.Document document, SelroLia.Model.Page page, Model2D.FreeNode center, GearData2D data, SelroLia.Model.Layer layer, int color)
        {
            var circleOutline = new Model2D.CircleOutline(document, center, data.GearDiameters.BasicDiameter * 0.5)
            {
                Page = page,
                Style = Model2D.OutlineStyle.Leader,
                PatternName = "HIDDEN",
                PatternScale = 4,
                Color = color,
                StartArrowType = 28,
                EndArrowType = 28,
                Layer = layer,
                Priority = 1
            };

            return circleOutline;
        }

        /// <summary>
        /// Opens the fragment file only to look up its front workplane page, and disposes the
        /// opened document on exit. If the file can't be opened, an error naming the path is shown
        /// and null is returned. The new fragment is placed on the target page and uses the named
        /// page when the fragment file has one; otherwise that property is left unset.
        /// </summary>
        private static Model2D.Fragment Insert2DFragment(SelroLia.Model.Document document, SelroLia.Model.Page page, string fragmentPath)
        {
            using (var fragmentDocument = Application.OpenFragmentDocument(fragmentPath))
            {
                if (fragmentDocument == null)
                {
                    AlertUtils.ShowError(Properties.Resources.IDS_NotOpenDocumentMsg + ": " + fragmentPath);
                    return null;
                }

                var fragment = new Model2D.Fragment(document, fragmentPath)
                {
                    Page = page,
                };

                var page2D = FindPage(fragmentDocument, Constants.frontWorkplanePageName);
                if (page2D != null)
                {
                    fragment.FragmentDocumentPage = page2D;
                }

                return fragment;
            }
        }

        /// <summary>
        /// Returns the first page whose name matches exactly, or null.
        /// </summary>
        private static SelroLia.Model.Page FindPage(SelroLia.Model.Document fragmentDocument, string fragmentPageName)
        {
            foreach (var page in fragmentDocument.GetPages())
            {
                if (page.Name.Equals(fragmentPageName))
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Materials are set only for gears with a 3D build type, the same condition under which
        /// ChangeGearPositions creates their fragments, so their holders are expected to be filled
        /// by this point.
        /// </summary>
        private static void ChangeGearMaterials(SelroLia.Model.Document document, GearPair gearPair)
        {
            if (gearPair.Parameters.HasPinion3DBuildType())
                ChangeFragmentMaterial(document, gearPair.Pinion.Value, gearPair.Parameters.OperatingCharacteristics.PinionMaterial);
            if (gearPair.Parameters.HasGear3DBuildType())
                ChangeFragmentMaterial(document, gearPair.Gear.Value, gearPair.Parameters.OperatingCharacteristics.GearMaterial);
        }

        /// <summary>
        /// Looks the material up by name in the document's material library and assigns it to the
        /// fragment.
        /// </summary>
        private static void ChangeFragmentMaterial(SelroLia.Model.Document document, Model3D.Fragment3D fragment, GearMaterial material)
        {
            fragment.Material = Model3D.Material.GetFromLibrary(document, material.Name);
        }

        /// <summary>
        /// Existing 3D fragments are reused from the pair's holders. A missing fragment is created
        /// only if its gear has a 3D build type; it is then added to the shared gearing group and
        /// stored back in the holder. The mover runs transform removal, move and rotation in that
        /// order. Either fragment may still be null here when its gear has no 3D build type.
        /// </summary>
        private void ChangeGearPositions(List<GearModelData> modelData)
        {
            Model3D.Fragment3D pinion = null;
            Model3D.Fragment3D gear = null;
            var container = _gearPair.Pinion.GetValue();
            if (container != null || _gearPair.Gear.GetValue() != null)
            {
                pinion = _gearPair.Pinion.GetValue() as Model3D.Fragment3D;
                gear = _gearPair.Gear.GetValue() as Model3D.Fragment3D;
            }
            if (pinion == null && _gearPair.Parameters.HasPinion3DBuildType() || gear == null && _gearPair.Parameters.HasGear3DBuildType()) //если новая сборка или колеса ещё нет
            {
                // The group is looked up or created only when at least one fragment must be
                // created.
                var group = _buildingElementsGroupHandler.CreateGet();

                if (pinion == null && _gearPair.Parameters.HasPinion3DBuildType())
                {
                    pinion = new Model3D.Fragment3D(_fragmentPaths.Pinion, _document);
                    group.Add(pinion);
                    _gearPair.Pinion.SetReference(pinion);
                }
                if (gear == null && _gearPair.Parameters.HasGear3DBuildType())
                {
                    gear = new Model3D.Fragment3D(_fragmentPaths.Gear, _document);
                    group.Add(gear);
                    _gearPair.Gear.SetReference(gear);
                }
            }

            var fragment3DMover = new Fragment3DMover(_document, modelData, _gearPair, pinion, gear);

            fragment3DMover.DeleteTransform();
            fragment3DMover.MoveFragments();
            fragment3DMover.RotateFragments();
        }

        /// <summary>
        /// A full regeneration that also updates all links runs for every model type. For 3D models
        /// the operation's volatile object is expected to be a GearPair: the pair's values and
        /// references are applied to it, and RevokeReferences is called on this pair last.
        /// </summary>
        private static void RebuildObject(SelroLia.Model.Document document, GearPair gearPair, ExternalOperation operation, GearingModelTypes gearingModel = GearingModelTypes.Both)
        {
            var options = new SelroLia.Model.RegenerateOptions();
            options.Full = true;
            options.UpdateAllLinks = true;
            document.Regenerate(options);
            if (gearingModel != GearingModelTypes.Model2D)
            {
                var volatileGearPair = operation.VolatileObject as GearPair;
                volatileGearPair.Assign(gearPair);
                volatileGearPair.ApplyReferences(gearPair);
                gearPair.RevokeReferences();
            }
        }
    }
}
