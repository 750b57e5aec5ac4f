/*
 * Builds coloured triangle meshes from a radius-scan settings file, where each stack line holds a
 * ring of radius readings taken at one distance. RadiusMesh reads the colour map and scan settings
 * through IniReader and parses each stack line with ParseRadiusStackLine. It turns every reading
 * into a coloured point on that stack's ring, then joins neighbouring rings into triangles. The
 * meshes are left in m_esEntities, and the first and last stack distances in m_minDistM and
 * m_maxDistM, for a caller to read after RadiusMesh returns; each call clears the previous results
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH {
    public partial class RadiusScan {
        // Measurements of setting are given in milimeters
        public double m_minDistM,m_maxDistM;
        /// <summary>
        /// Output meshes filled by RadiusMesh; it stays empty when the file is rejected or has no
        /// usable stacks.
        /// </summary>
        public List<Entity> m_esEntities;
        /// <summary>
        /// Set by the caller before RadiusMesh; when a flag is false, its start-depth offset or
        /// inclination term is zeroed in the vertex height.
        /// </summary>
        public bool m_UseStartDepth,m_UseInclination;

        /// <summary>
        /// Starts with zero distances, no meshes and both flags off.
        /// </summary>
        public RadiusScan() {
            Init();
        }

        private void Init() {
            this.m_minDistM = 0.0;
            this.m_maxDistM = 0.0;
            this.m_esEntities = new List<Entity>();
            this.m_UseStartDepth = false;
            this.m_UseInclination = false;
        }

        /*
         * A single stackline from the radius-scan file
         * "Radius:191 150;Dist:605;MPoints:-1 72700,-1 72700,-1 72700,-1 72700;MExt:72700,72700;Flags:0,0" 
         * returns a dictionary of "key:value" strings 
         */
        protected Dictionary<string, string> ParseRadiusStackLine(string radiusStackLine) {
            // Removes surrounding double quotes so the first key and the last value carry no quote
            // characters.
            var sline = radiusStackLine.Trim('"');
            var keyvalues = sline.Split(';');
            // linear query, with iterator, a dictionary is created
            // valtest:    [3]  "MPoints:-1 72700,-1 72750,-1 72800,-1 72850"	string
            return keyvalues.ToDictionary(x => x.Split(':')[0], x => x.Split(':')[1]);
        }

        /// <summary>
        /// Returns without meshes when UsePointValues is not 1, the section is empty, a stack has
        /// no MPoints, or a stack's point count differs from the first; a return inside the stack
        /// loop leaves m_minDistM and m_maxDistM already set.
        /// </summary>
        public void RadiusMesh(string radiusScan_filename) {
            // Clears the previous meshes, so one instance can be reused; both Use flags keep the
            // values set by the caller.
            bool useStartDepth = m_UseStartDepth, useInclination = m_UseInclination;
            Init();
            m_UseStartDepth = useStartDepth;
            m_UseInclination = useInclination;
            
            IniReader iniReader = new IniReader(radiusScan_filename);
            ColorMaps colorvalues = new ColorMaps();
            colorvalues.LoadConfig(iniReader.GetSection(IniSections.CS_COLORMAP));
            ColorMap cs = colorvalues.maps[colorvalues.SelectedItem];

            // TryParse leaves 0 when the value is not an integer, so the method then returns at
            // the check below.
            int usePointValues;
            Int32.TryParse(iniReader.GetValue(XML_SETTING, XML_SETTING_USEPOINTVALUES, "0"), out usePointValues);
            
            const string iniLabel = "1.0.0";
            if (usePointValues != 1) return; // wrong radiusscan setting

            Dictionary<string, string> stacks = iniReader.GetSection(IniSections.RADIUS_SCAN);

            if (stacks == null || stacks.Count == 0) return;
            int stack_count = stacks.Count;

            // Define a list of ordered keys (stackline i)
            List<String> sorted_keys = stacks.Keys.ToList();
            // Keys are compared as strings, so stack order is the text order of the key names; the
            // first and last keys give the distance range.
            sorted_keys.Sort();

            Dictionary<string, string> dd = ParseRadiusStackLine(stacks[sorted_keys.ElementAt(0)]);
            string stackpoints;
            if (!dd.TryGetValue(XML_STACK_MPOINTS, out stackpoints)) return;

            // First and last depth (minDist,maxDist) appear before "MPoints:" tag ...
            m_minDistM = 0.001f * Double.Parse(dd[XML_STACK_DIST]);
            var mpoints = stackpoints.Trim(',').Split(',');
            if (mpoints.Length == 0) return;

            int pointsPerStack = mpoints.Length;
            // Points are spread evenly round the ring; e.g. 4 points give a 90-degree step, so
            // point j sits at rotAngleGrad + 90*j.
            double StepAngleSectionGrad = 360.0 / pointsPerStack;

            dd = ParseRadiusStackLine(stacks[sorted_keys.ElementAt(sorted_keys.Count-1)]);
            m_maxDistM = 0.001f * Double.Parse(dd[XML_STACK_DIST]);

            // Define coordinate transformation for display on screen
            double rotAngleGrad = iniReader.GetDouble(iniLabel, SCANSET_ROTATION_ANGLE_GRAD, 0.0);
            // These two values are scaled by 0.01 and become the ends of the colour range.
            var minDistCm = iniReader.GetDouble(iniLabel, SCANSET_MIN_DIST_CM, 1.0) * 0.01f; // [m]
            var maxDistCm = iniReader.GetDouble(iniLabel, SCANSET_MAX_DIST_CM, 1.0) * 0.01f; // [m]
            var startDepthCm = iniReader.GetDouble(iniLabel, SCANSET_START_DEPTH_CM, 2.0); // [m]
            var depthInclCm = iniReader.GetDouble(iniLabel, SCANSET_DEPTH_INCL_CM, 0.0) * 0.01f; // [m]
            
            // These two values only shift the vertical coordinate; they change neither colour nor
            // the position along the scan.
            if (!m_UseStartDepth) startDepthCm = 0.0;
            if (!m_UseInclination) depthInclCm = 0.0;

            List<PointRGB> pointsRGB = new List<PointRGB>(stack_count * pointsPerStack);
            for (int i = 0; i < stack_count; i++) {
                dd = ParseRadiusStackLine(stacks[sorted_keys.ElementAt(i)]);
                if (!dd.TryGetValue(XML_STACK_MPOINTS, out stackpoints)) return;

                mpoints = stackpoints.Trim(',').Split(',');
                if (mpoints.Length != pointsPerStack) return; // something wrong in scan file

                var actualDepth = 0.001f * Double.Parse(dd[XML_STACK_DIST]);
                // e.g. start depth 0.2, inclination 0.05 and a stack at 10.605 m with m_minDistM
                // 0.605 give -0.2 + 0.05*10 = 0.3, so later rings rise with distance.
                var depth = -startDepthCm + depthInclCm * (actualDepth - m_minDistM);

                // Point j of stack i lands at vertex index i*pointsPerStack + j, which the
                // triangle loop relies on.
                for (int j = 0; j < mpoints.Length; j++) {
                    // Radius values are in millimetres and become metres. A point may carry a
                    // second number after a space; the radius is its first.
                    var dist = Double.Parse(mpoints[j].Split(' ')[0]) * 0.001f;

                    var alpha = rotAngleGrad + StepAngleSectionGrad * j;
                    var x =  dist * Math.Cos(devDept.Geometry.Constants.DegToRad * alpha);
                    var z = actualDepth;
                    var y = depth + dist * Math.Sin(devDept.Geometry.Constants.DegToRad * alpha);

                    // e.g. a range of 0.1 to 0.3 and a radius of 0.191 give 0.455; radii outside
                    // the range give positions below 0 or above 1.
                    double colorPos = (dist - minDistCm) / (maxDistCm - minDistCm);
                    Color dyncolor = cs.interpolateColorAtPosition(colorPos);

                    // The stack distance goes in as the second coordinate and the vertical value
                    // as the third, so each ring lies across the scan axis.
                    pointsRGB.Add(new PointRGB(x, z, y, dyncolor.R, dyncolor.G, dyncolor.B));
                }
            }

            // Two triangles for each pair of neighbouring points between consecutive rings; the
            // list capacity is capped at the per-mesh limit.
            int nSafeTriangles = (stack_count - 1) * pointsPerStack * 2;
            const int nTrianglesPerMesh = 32760;
            int nTriangles = nSafeTriangles > nTrianglesPerMesh ? nTrianglesPerMesh : nSafeTriangles;
            List<SmoothTriangle> triangleIndices = new List<SmoothTriangle>(nTriangles);
            var points = pointsRGB.ToArray();

            // S wraps the last index back to 0, e.g. 4 points give {0,1,2,3,0}, so the final quad
            // closes the ring.
            int[] S = new int[pointsPerStack + 1];
            for (int i = 0; i < pointsPerStack; i++) {
                S[i] = i;
            }
            S[pointsPerStack] = 0;
            for (int i = 0; i < stack_count - 1; i++) {
                for (int j = 0; j < pointsPerStack; j++) {
                    // Once a mesh holds 32760 triangles it is stored and a new list is started;
                    // every mesh is given the whole points array, into which its triangles index.
                    if (triangleIndices.Count >= nTrianglesPerMesh) {
                        Mesh newMesh = new Mesh(meshNatureType.MulticolorSmooth, meshEdgeStyleType.None);
                        newMesh.Vertices = points;
                        newMesh.Triangles = triangleIndices.ToArray();
                        m_esEntities.Add(newMesh);
                        triangleIndices.Clear();
                    }
                    // First half of the quad: point j on ring i, point j+1 on ring i+1, point j+1
                    // on ring i; the next line adds the other half.
                    triangleIndices.Add(new SmoothTriangle(S[j] + i * pointsPerStack, S[j + 1] + (i + 1) * pointsPerStack, S[j + 1] + i * pointsPerStack));
                    triangleIndices.Add(new SmoothTriangle(S[j] + i * pointsPerStack, S[j] + (i + 1) * pointsPerStack, S[j + 1] + (i + 1) * pointsPerStack));
                }
            }

            // Adds the remaining triangles; with a single stack there are none, and a mesh without
            // triangles is still added.
            Mesh mesh = new Mesh(meshNatureType.MulticolorSmooth, meshEdgeStyleType.None);
            mesh.Vertices = points;
            mesh.Triangles = triangleIndices.ToArray();
            m_esEntities.Add(mesh);
        }
    }
}
