/*
 * Shows one section of the pipe network in 3D together with its observations and any radius-scan
 * meshes. ShowSection looks up the section, keeps the observation list, builds a RadiusScan for
 * each observation whose first image has a matching settings file, then calls
 * ConstructSectionGeometry. That method needs the viewport set by SetViewportLayout; if the
 * viewport arrives later, SetViewportLayout builds the geometry itself. ConstructSectionGeometry
 * rebuilds all entities: the section solid, boxes passed to CutAway over each scan's distance
 * range, the rotated scan meshes, and lastly the markers from Observations, before zooming to fit.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using TORLATIX.WinCan.DrawGraph;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Data.Objects.DataClasses;
using TORLATIX.WinCan.MQData3D;
using TORLATIX.WinCan.MQData;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Business;
using Section = TORLATIX.WinCan.DrawGraph.Section;
using Entity = devDept.Eyeshot.Entities.Entity;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    /// <summary>
    /// Keeps the shown section, its observations and scans between calls, so a new viewport or
    /// section is drawn from this stored state.
    /// </summary>
    public class Section3DControl: Base3DControl
    {
        /// <summary>
        /// Section object from the network; ConstructSectionGeometry scales its size to metres in
        /// place.
        /// </summary>
        Section m_section;
        Guid? m_CurrentSectionKey;
        /// <summary>
        /// Key shown before the current one; updated only when a different key is shown.
        /// </summary>
        Guid? m_LastSectionKey;
        public bool m_SectionDrawing;
 
        WCSection3D m_wcSection;
        bool m_AbortInspection;
        /// <summary>
        /// Filled by SectionUtil.FindAbortInspection and used as the drawn length when
        /// m_AbortInspection is set.
        /// </summary>
        float m_AbortInspectionDistance;
        /// <summary>
        /// Path of the last settings file probed in ShowSection, whether or not it exists.
        /// </summary>
        string m_laserScanFile;
        bool m_laserScanFileExists;
        /// <summary>
        /// One RadiusScan per existing settings file; null until the first ShowSection.
        /// </summary>
        List<RadiusScan> m_radiusScans;

        public Section3DControl(bool sectionDrawing):base() {
            m_section = null;
            m_CurrentSectionKey = null;
            m_LastSectionKey    = null;
            m_SectionDrawing = true;
            m_SectionDrawing = sectionDrawing;
            m_AbortInspection = false;
            m_laserScanFile = "";
            m_laserScanFileExists = false;
            m_radiusScans = null;
        }

        public void SetViewportLayout(devDept.Eyeshot.ViewportLayout viewportLayout) {
            // Stored in the base field that ConstructSectionGeometry checks before drawing.
            base.m_viewport = viewportLayout;
            // Layers are built here always; geometry only if a section is already shown, otherwise
            // ShowSection builds it once the viewport exists.
            viewportLayout.Layers.Add(Meta.WCSECTION      , System.Drawing.Color.Tomato);
            viewportLayout.Layers.Add(Meta.WCSECOBSERVATION   , System.Drawing.Color.LimeGreen);
            viewportLayout.Layers.Add(Meta.WCSECMEASUREMENT   , System.Drawing.Color.BlueViolet);
            if (m_section != null) {
                ConstructSectionGeometry();
            }
        }
        

        /// <summary>
        /// Passes straight to the pipe network; ShowSection can only show sections found in
        /// m_PipeNetwork.AllSections.
        /// </summary>
        public void AddSingleSection(SECTION section, bool? fromNodeIsStart) {
            m_PipeNetwork.AddSingleSection(section, fromNodeIsStart);
        }
        public void AddSingleManhole(NODE node) {
            m_PipeNetwork.AddSingleManhole(node);
        }
        
        /// <summary>
        /// A missing network or an unknown key leaves the previous section, observations and scans
        /// untouched.
        /// </summary>
        public void ShowSection(Guid key, List<object> observationList)
        {
            // show new section
            Section section;
            if (m_PipeNetwork == null || !m_PipeNetwork.AllSections.TryGetValue(key, out section))
            {
                return;
            }

            // remove non-observations from observationList
            if (observationList.Count > 0 && !observationList[0].GetType().Equals(typeof(SECOBS))) {
                // Only the first element's type is checked; a list whose first item is not SECOBS
                // is treated as holding no observations.
                observationList = new List<object>();
            }

            // Showing the same key again keeps m_LastSectionKey as it was.
            if (m_CurrentSectionKey != key) {
                m_LastSectionKey = m_CurrentSectionKey;
                m_CurrentSectionKey = key;
            }

            m_section = section;
            m_observations = observationList;
           
            m_laserScanFileExists = false;
            // Scans are rebuilt on every call, so scans of the previous section are dropped.
            m_radiusScans = new List<RadiusScan>();

            foreach (object o in m_observations) {
                SECOBS obs = (SECOBS)o;
                // Loads the related records on demand so the query below sees them.
                if (!obs.SECOBSMM.IsLoaded) obs.SECOBSMM.Load();
                // Only records of type "Image" without a deletion value count.
                var ommFiles = obs.SECOBSMM.Where(obsMM => obsMM.OMM_Type == "Image" && !obsMM.OMM_Deleted.HasValue);
                
                // Only the first matching image of each observation is used.
                var img = ommFiles.FirstOrDefault();
                if (img == null) continue;
                // The settings file is named after the first image, up to its last underscore,
                // e.g. "X_01.jpg" gives "X.ini"; a name without '_' has no settings file and is skipped.
                int underscorePos = img.OMM_FileName.LastIndexOf("_");
                if (underscorePos < 0) continue;
                var iniFileName = img.OMM_FileName.Substring(0, underscorePos) + ".ini";
                m_laserScanFile = System.IO.Path.Combine(m_WCProject.Directory.VideoSecPath, iniFileName);

                // Two observations pointing at the same file each add their own RadiusScan.
                bool fileExist = System.IO.File.Exists(m_laserScanFile);
                if (fileExist) {
                    RadiusScan radiusscan = new RadiusScan();
                    // Both Use flags stay at their default false here, so these meshes carry no
                    // start-depth or inclination offset.
                    radiusscan.RadiusMesh(m_laserScanFile);
                    m_radiusScans.Add(radiusscan);
                    m_laserScanFileExists = true;
                }
            }

            ConstructSectionGeometry();
        }

        /// <summary>
        /// Returns without drawing until a viewport is set; otherwise replaces every entity in the
        /// viewport.
        /// </summary>
        private void ConstructSectionGeometry() {
            if (m_viewport == null)
                return;
            RemoveAllEntities();

            var observations = m_observations.Cast<SECOBS>();
            bool isOblong = false;
            m_AbortInspection = false;

            SectionUtil.FindAbortInspection(m_section, observations, ref isOblong, ref m_AbortInspection, ref m_AbortInspectionDistance);

            // Widths above 10 are taken as millimetres, e.g. 300 becomes 0.3; the change is made
            // on the shared Section, so a rebuild of a section already at 10 or below is not
            // scaled again.
            if (m_section.Width > 10) {
                m_section.Width  *= 0.001f;
                m_section.Height *= 0.001f;
            }
            // if true, i.e. observations indicate inspection abort, then inspection length is truncated
            double reducedSectionLength = m_AbortInspection ? m_AbortInspectionDistance : m_section.Length;
            
            // Display section and abort of inspection
            m_wcSection = new WCSection3D();
            m_wcSection.m_xmltag = Meta.WCSECOBSERVATION;
            m_wcSection.type     = "circular_section";
            m_wcSection.width    = m_section.Width;
            m_wcSection.height   = m_section.Height;
            m_wcSection.length   = reducedSectionLength;
            
            WCPoint3D WCpoint = new WCPoint3D();
            WCpoint.point3d = new Vector3D(0.0, 0.0, 0.0);
            m_wcSection.fromPoint = WCpoint;
            WCpoint = new WCPoint3D();
            // The section runs from the origin along negative Y for the drawn length.
            WCpoint.point3d = new Vector3D(0.0, -1*reducedSectionLength, 0.0);
            m_wcSection.toPoint = WCpoint;

            Dictionary<Guid, TORLATIX.WinCan.MQData.WCEntity> parentAncestors = new Dictionary<Guid, TORLATIX.WinCan.MQData.WCEntity>();
            // The same empty dictionary is passed for both arguments.
            m_wcSection.Geometry(parentAncestors, parentAncestors); 
            Entity[] eyeEntities = m_wcSection.EyeEntities;

            List<Solid> solidAdded = new List<Solid>();
            // Only the first entity is kept, and the cast to Solid throws if it is another type.
            if (eyeEntities != null) {
                solidAdded.Add((Solid)eyeEntities[0]);
            }
            
            if (m_laserScanFileExists) { // Add radiusscan (nur wenn columbus.ini vorhanden! Sonst flackert Sektion!!!)
                foreach (var radiusScan in m_radiusScans) {
                    // Boxes are built only when both dimensions exceed 0.01 m; a box spans twice
                    // the section size across and the scan's distance range along it.
                    if (m_section.Width > 0.01 && m_section.Height > 0.01) {
                        Solid bSection = Solid.CreateBox(m_section.Width * 2, radiusScan.m_maxDistM - radiusScan.m_minDistM, m_section.Height * 2);
                        bSection.Rotate(devDept.Geometry.Constants.DegToRad * 180.0, Vector3D.AxisZ);
                        // The 0.001 term shifts the box by one millimetre along Y relative to the
                        // scan start.
                        bSection.Translate(m_section.Width, -radiusScan.m_minDistM + 0.001, -m_section.Height);
                        CutAway(solidAdded, bSection);
                    }
                    foreach (Entity entity in radiusScan.m_esEntities) {
                        // Scan vertices carry stack distance as positive Y; a 180-degree turn
                        // about Z maps it to negative Y, the section's direction, and mirrors X.
                        entity.Rotate(devDept.Geometry.Constants.DegToRad * 180.0, Vector3D.AxisZ);
                        AddEntity(entity, m_wcSection.m_xmltag);
                    }
                }
            }
            // The solids are added only after every box has been passed to CutAway, so they appear
            // as those calls left them.
            foreach (Solid solid in solidAdded) {
                AddEntity(solid, m_wcSection.m_xmltag);
            }
            // Observation markers are added last, then the view is fitted and redrawn.
            Observations();
            m_viewport.ZoomFit();
            m_viewport.Invalidate();
        }

        private void Observations() {
            WCSectionInspection3D inspection = new WCSectionInspection3D();
            inspection.section = m_wcSection;
            foreach (var o in m_observations) {
                SECOBS obs = (SECOBS)o;
                // if obs.OBS_Distance is positive then OBS_ReverseInsp is false. That shall be expressed by the "-" sign in obsDistance
                float obsDistance = SectionUtil.InterpretObsDistance(m_section.Length, obs.OBS_Distance, obs.OBS_ReverseInsp);
                // Observations without code flags are skipped, after their distance has already
                // been computed.
                if (!obs.OBS_CodeTypeFlags.HasValue) continue;
                var codeFlags = obs.OBS_CodeTypeFlags.Value;
                // Only observations with either of the bits valued 8 or 16 set get a marker.
                if ((codeFlags & 24) != 0) {
                    // A missing clock position becomes -12, which turns the marker red further
                    // down.
                    int clockPos1 = !obs.OBS_ClockPos1.HasValue ? -12 : obs.OBS_ClockPos1.Value;
                    var lateralSection = Guid.Empty;
                    if (obs.OBS_LateralSection_REF.HasValue)
                        lateralSection = obs.OBS_LateralSection_REF.Value;
                    // -999 is passed when no joint angle is set.
                    double jointAngle = -999.0;
                    if(obs.OBS_JointAngle.HasValue)
                        jointAngle = (double)obs.OBS_JointAngle.Value;

                    WCSectionObservation3D observation = new WCSectionObservation3D();

                    observation.m_xmltag = Meta.WCSECMEASUREMENT;
                    observation.inspection = inspection;
                    observation.distance = obsDistance;
                    observation.clockPos1 = clockPos1;
                    observation.jointAngle = jointAngle;
                    observation.q1Value = WCEntity.StringToDoubleInvariant(obs.OBS_Q1_Value);
                    observation.u1Unit = obs.OBS_U1_Value;

                    bool toBeRemoved;
                    // toBeRemoved comes back from GeometryAlways and, together with the lateral
                    // reference, decides whether the marker is greyed.
                    Entity[] eyeEntities = observation.GeometryAlways(out toBeRemoved);
                    if (eyeEntities != null) {
                        Entity entity = eyeEntities[0];
                        // Markers not flagged for removal and with no lateral section turn grey
                        // and unselectable; the others keep their existing colour.
                        if (!toBeRemoved && lateralSection == Guid.Empty) {
                            entity.Color = Color.Gray;
                            entity.ColorMethod = colorMethodType.byEntity;
                            entity.Selectable = false;
                        }

                        // Checked after the grey rule, so a negative clock position turns a marker
                        // red even if it was just greyed.
                        if (observation.clockPos1 < 0) {
                            entity.Color = Color.Red;
                            entity.ColorMethod = colorMethodType.byEntity;
                            entity.Selectable = false;
                        }

                        // Only the first returned entity is added, on the observation's layer.
                        AddEntity(entity, observation.m_xmltag);
                    }
                }
            }
        }
    }
}
