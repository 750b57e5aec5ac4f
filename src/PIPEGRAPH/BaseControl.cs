/*
 * Provides a base for Eyeshot 3D views that keeps its own record of the entities and labels it
 * puts into a viewport, so that they can be removed together and the viewport disposed once. It
 * also offers solid boolean helpers, a nearest-hit search and an in-place rotation about the Z
 * axis. Colour maps are lists of colour stops that are interpolated linearly, and ColorMaps writes
 * them to a string dictionary in the same format that LoadConfig reads back. IniReader parses an
 * INI file into case-insensitive sections of key/value strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using TORLATIX.WinCan;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.Data;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Data;

using System.Runtime.CompilerServices;

using devDept.Graphics;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using Entity = devDept.Eyeshot.Entities.Entity;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    /// <summary>
    /// m_viewport is never assigned in this class, and AddEntity and AddLabel dereference it, so it
    /// must be set before either is called.
    /// </summary>
    public abstract class Base3DControl : IDisposable
    {
        public WCProject m_WCProject = null;

        protected PipeNetwork m_PipeNetwork = null;

        protected List<Object> m_observations = null;

        protected devDept.Eyeshot.ViewportLayout m_viewport = null;
        /// <summary>
        /// These lists record only what this control added, so RemoveAllEntities takes out exactly
        /// those objects and leaves any others in the viewport.
        /// </summary>
        protected List<Entity> m_eyeshotEntities = null;
        protected List<LeaderAndText> m_eyeshotLabels = null;

        /// <summary>
        /// Guards Dispose so that second and later calls return at once.
        /// </summary>
        bool IsDisposed_Base3DControl = false;

        #region Constructor/Destructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Base3DControl()
        {
            m_PipeNetwork = new PipeNetwork();
            m_eyeshotEntities = new List<Entity>();
            m_eyeshotLabels = new List<LeaderAndText>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~Base3DControl()
        {
            // The finalizer passes false so that the managed viewport is not touched, because it
            // may already have been finalized.
            Dispose(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            //Check to see if Dispose has already been called.
            if (IsDisposed_Base3DControl)
            {
                return;
            }
            // The flag is set before cleanup, so a repeated call returns early even if the cleanup
            // below throws.
            IsDisposed_Base3DControl = true;
            //If disposing equals true, dispose all managed and unmanaged resources.
            if (disposing)
            {
                if (m_viewport != null)
                {
                    // This must run before the viewport is nulled, because it removes the entities
                    // through m_viewport; afterwards it would only clear the lists.
                    RemoveAllEntities();
                    m_viewport.Dispose();
                    m_viewport = null;
                }
            }
        }


        #endregion

        // returns the Viewport
        [MethodImpl(MethodImplOptions.NoInlining)]
        public devDept.Eyeshot.ViewportLayout getViewportLayout()
        {
            return m_viewport;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddEntity(Entity entity, int layerIdx = 0)
        {
            // The entity goes into the viewport first, so an entity whose Add throws is never
            // tracked.
            m_viewport.Entities.Add(entity, layerIdx);
            m_eyeshotEntities.Add(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddEntity(Entity entity, String layerName)
        {
            m_viewport.Entities.Add(entity, layerName);
            m_eyeshotEntities.Add(entity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddLabel(LeaderAndText label)
        {
            m_viewport.Labels.Add(label);
            m_eyeshotLabels.Add(label);
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        // Common function for cutting different solids by each other
        protected Solid CutAway(Solid source, Solid cut)
        {
            // A null result is treated as no difference, and the source is returned unchanged;
            // when the difference yields several pieces, only the first is kept.
            Solid[] invalidatedSolidClasses = Solid.Difference(source, cut);
            if (invalidatedSolidClasses == null)
                return source;
            else
                return invalidatedSolidClasses[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        // Common function for cutting different solids by each other
        protected void CutAway(List<Solid> source, Solid cut)
        {
            // Unlike the single-solid overload, every piece is kept. For example, two solids where
            // the first splits into two and the second gives null leave three solids. The caller's
            // list is refilled in place.
            List<Solid> newsource = new List<Solid>();

            foreach (Solid solid in source)
            {
                Solid[] invalidatedSolidClasses = Solid.Difference(solid, cut);
                if (invalidatedSolidClasses == null)
                    invalidatedSolidClasses = new Solid[] { solid };

                foreach (Solid s in invalidatedSolidClasses)
                {
                    newsource.Add(s);
                }
            }

            source.Clear();
            source.AddRange(newsource);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Solid Intersect(Solid source, Solid cut)
        {
            // Returns only the first piece, or null, which callers must handle.
            Solid[] interSolids = Solid.Intersection(source, cut);
            if (interSolids != null)
                return interSolids[0];
            else
                return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void RemoveAllEntities()
        {
            // The tracking lists are cleared even when there is no viewport.
            if (m_viewport != null)
            {
                foreach (Entity entity in m_eyeshotEntities)
                {
                    m_viewport.Entities.Remove(entity);
                }

                foreach (LeaderAndText label in m_eyeshotLabels)
                {
                    m_viewport.Labels.Remove(label);
                }
            }
            m_eyeshotEntities.Clear();
            m_eyeshotLabels.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Point3D FindClosestHit(IList<HitTriangle> hitList, Point3D point)
        {
            // Squared distances give the same ordering as real distances without a square root. An
            // empty list returns null, and on a tie the earlier hit wins.
            Point3D closest = null;
            double dist = double.MaxValue;
            foreach (var hit in hitList)
            {
                double d = Point3D.DistanceSquared(point, hit.IntersectionPoint);
                if (d < dist)
                {
                    dist = d;
                    closest = hit.IntersectionPoint;
                }
            }
            return closest;
        }

        /// <summary>
        /// Rotates about the origin in the XY plane, with the angle in radians, and changes the
        /// point in place. For example, (1,0) by π/2 becomes about (0,1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RotatePointZAxis(Point3D point, double rotationAngle)
        {
            double sin = Math.Sin(rotationAngle), cos = Math.Cos(rotationAngle);
            double tx = point.X * cos - point.Y * sin;
            double ty = point.X * sin + point.Y * cos;
            // tx and ty are both computed before either is written, so the new Y still uses the
            // original X.
            point.X = tx;
            point.Y = ty;
        }

    }

    ///<summary>
    ///Hide shadow for solids intended for context drawing
    ///</summary>
    public class SolidNoShadow : Solid
    {
        /// <summary>
        /// Copies the given solid through the base constructor. The empty DrawForShadow override
        /// below means this solid contributes nothing to the shadow pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SolidNoShadow(Solid solid) : base(solid) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawForShadow() { }
    }

    ///<summary>
    ///Create a copy of a solid
    ///</summary>
    public class SolidCopy : Solid
    {
        /// <summary>
        /// Adds nothing to Solid and only runs the base constructor that takes a solid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SolidCopy(Solid solid) : base(solid) { }
    }

    public class ColorMap
    {
        public string name;
        public List<ColorPosition> colorPos;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColorMap(string _name)
        {
            name = _name;
            colorPos = new List<ColorPosition>();
        }

        /// <summary>
        /// Blends each channel linearly, where factorLeft 1 gives colL and 0 gives colR. For
        /// example, a factor of 0.25 with R values 200 and 0 gives 50. The clamps keep factors
        /// outside [0,1] valid, and alpha comes out opaque.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color MixColor(Color colL, Color colR, double factorLeft)
        {
            double l = factorLeft;
            double r = 1.0 - l;

            int rRes = (int)(l * colL.R + r * colR.R);
            int gRes = (int)(l * colL.G + r * colR.G);
            int bRes = (int)(l * colL.B + r * colR.B);

            if (rRes > 255) rRes = 255;
            if (gRes > 255) gRes = 255;
            if (bRes > 255) bRes = 255;
            if (rRes < 0) rRes = 0;
            if (gRes < 0) gRes = 0;
            if (bRes < 0) bRes = 0;

            return Color.FromArgb(rRes, gRes, bRes);
        }

        /// <summary>
        /// Stops are assumed to be ordered by ascending position. A position below the first stop
        /// gives the first colour, one past the last stop gives the last colour, and an empty map
        /// gives white.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color interpolateColorAtPosition(double pos)
        {
            if (colorPos.Count == 0)
                return Color.White;

            ColorPosition cel = colorPos[0];

            if (pos <= cel.position)
                return cel.color;

            for (int i = 1; i < colorPos.Count; i++)
            {
                cel = colorPos[i];
                if (pos <= cel.position)
                {
                    ColorPosition cel_old = colorPos[i - 1];

                    // newpos is the weight of the left stop. For example, with stops at 0.5 (grey
                    // 127) and 1 (white), pos 0.75 gives 1 - 0.25/0.5 = 0.5, and each channel
                    // becomes 127*0.5 + 255*0.5 = 191.
                    double newpos = 1.0 - (pos - cel_old.position) / (cel.position - cel_old.position);

                    return MixColor(cel_old.color, cel.color, newpos);
                }
            }
            return cel.color;
        }
    }

    public class ColorMaps
    {
        /// <summary>
        /// Keyed by map name, so Add replaces any earlier map with the same name.
        /// </summary>
        public Dictionary<string, ColorMap> maps;
        public string SelectedItem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ColorMap colormap)
        {
            maps[colormap.name] = colormap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadConfig(Dictionary<string, string> ini_ColorMaps)
        {
            // With no configuration, two built-in maps are created and Green-Red is selected. The
            // float positions are widened to double.
            if (ini_ColorMaps == null ||
                ini_ColorMaps.Count == 0)
            {
                ColorMap readWrite = new ColorMap("Read-Write");
                readWrite.colorPos.Add(new ColorPosition(Color.FromArgb(0, 0, 0), 0));
                readWrite.colorPos.Add(new ColorPosition(Color.FromArgb(127, 127, 127), 0.5));
                readWrite.colorPos.Add(new ColorPosition(Color.FromArgb(255, 255, 255), 1));
                ColorMap redGreen = new ColorMap("Green-Red");
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(0, 0, 0), 0.0));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(0, 0, 255), 0.1666f));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(0, 255, 0), 0.3333f));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(230, 230, 230), 0.4f));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(180, 180, 180), 0.6f));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(255, 0, 0), 0.6666f));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(255, 255, 0), 0.8333f));
                redGreen.colorPos.Add(new ColorPosition(Color.FromArgb(255, 255, 255), 1));

                Add(readWrite);
                Add(redGreen);
                SelectedItem = redGreen.name;
            }
            else
            {
                SelectedItem = "";
                // TryGetValue sets SelectedItem to null when the key is missing, hence the reset.
                // The surrounding quotes that SaveConfig adds are stripped.
                if (!ini_ColorMaps.TryGetValue("colormap", out SelectedItem) || SelectedItem == null)
                    SelectedItem = "";
                SelectedItem = SelectedItem.Trim(new char[] { '"' });

                foreach (var kvp in ini_ColorMaps)
                {
                    if (kvp.Key.StartsWith("ColorMaps_"))
                    {
                        // Each value has the form name;R;G;B;pos;R;G;B;pos…, possibly wrapped in
                        // quotes. A non-empty dictionary with no ColorMaps_ keys leaves no maps
                        // loaded.
                        string[] tokens = kvp.Value.Trim(new char[] { '"' }).Split(';');
                        int idx = 0;

                        ColorMap cm = new ColorMap(tokens[idx++]);
                        // The map is added before its stops are parsed, so a later entry with the
                        // same name replaces it.
                        Add(cm);

                        int R, G, B;
                        double pos;

                        // The loop runs only while four tokens remain. For example,
                        // "X;0;0;0;0;255;255;255;1" has 9 tokens: idx moves from 1 to 5 and then
                        // to 9, giving two stops. A trailing incomplete group is ignored.
                        while (idx < tokens.Length - 3)
                        {
                            R = G = B = 0;
                            pos = 0.0;

                            // A token that fails to parse leaves 0, so a malformed component
                            // becomes black or position 0 instead of stopping the load.
                            int.TryParse(tokens[idx++], out R);
                            int.TryParse(tokens[idx++], out G);
                            int.TryParse(tokens[idx++], out B);

                            double.TryParse(tokens[idx++], out pos);

                            cm.colorPos.Add(new ColorPosition(Color.FromArgb(R, G, B), pos));
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> SaveConfig()
        {
            Dictionary<string, string> resDict = new Dictionary<string, string>();


            StringBuilder sbMaps = new StringBuilder();

            // nr is formatted with D05, giving keys such as ColorMaps_00000 and ColorMaps_00001,
            // one per map in dictionary order.
            int nr = -1;
            foreach (var kvp in maps)
            {
                ++nr;

                // The builder is reused, so it is cleared for each map.
                sbMaps.Clear();

                ColorMap cm = kvp.Value;

                sbMaps.Append(cm.name);
                sbMaps.Append(";");

                foreach (ColorPosition cp in cm.colorPos)
                {
                    sbMaps.Append(cp.color.R.ToString());
                    sbMaps.Append(";");

                    sbMaps.Append(cp.color.G.ToString());
                    sbMaps.Append(";");

                    sbMaps.Append(cp.color.B.ToString());
                    sbMaps.Append(";");

                    // The position is written with the current culture, and LoadConfig parses it
                    // with the current culture, so the round trip matches only under the same
                    // culture.
                    sbMaps.Append(cp.position.ToString());
                    sbMaps.Append(";");
                }

                // The trailing separator is trimmed so that the last token is a position, which
                // matches the token loop in LoadConfig.
                resDict.Add("ColorMaps_" + nr.ToString("D05"), "\"" + sbMaps.ToString().TrimEnd(new char[] { ';' }) + "\"");
            }

            resDict.Add("colormap", "\"" + SelectedItem + "\"");

            return resDict;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColorMaps()
        {
            maps = new Dictionary<string, ColorMap>();
            SelectedItem = "";
        }
    }

    public class ColorPosition
    {
        public Color color;
        public double position;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColorPosition(Color _color, double _position)
        {
            color = _color;
            // Clamps the position into [0,1]. For example, -0.2 becomes 0 and 1.3 becomes 1.
            position = _position < 0.0 ? 0.0 : _position > 1.0 ? 1.0 : _position;
        }
    }

    class IniReader
    {
        private Dictionary<string, Dictionary<string, string>> ini;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IniReader(string file)
        {
            // Section and key lookups ignore case. The "" section holds any keys that appear
            // before the first header.
            ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);
            var content = System.IO.File.ReadAllText(file);
            var dict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            ini[""] = dict;
            // Splitting on '\n' alone is enough because Trim removes the '\r' of CRLF endings.
            // Blank and whitespace-only lines are dropped.
            var lines = content.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(t => !string.IsNullOrWhiteSpace(t))
                    .Select(t => t.Trim());
            foreach (var line in lines)
            {
                // Lines starting with ';' are comments.
                if (line.StartsWith(";")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    dict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    // A repeated header points the name at a new dictionary, so keys read under
                    // the earlier section of that name are lost.
                    ini[line.Substring(1, line.LastIndexOf("]") - 1)] = dict;
                }
                else
                {
                    // The split is at the first '=', and the parts are not trimmed, so "a = b"
                    // gives key "a " and value " b". A line without '=' becomes a key with an
                    // empty value, and a repeated key keeps its last value.
                    var idx = line.IndexOf("=");
                    if (idx == -1)
                        dict[line] = "";
                    else
                        dict[line.Substring(0, idx)] = line.Substring(idx + 1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDouble(string section, string key, double _default)
        {
            double res;
            // When the key is missing, the default is turned into a string and parsed back. An
            // unparsable stored value also falls back to the default.
            if (double.TryParse(GetValue(section, key, _default.ToString()), out res))
                return res;
            else
                return _default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue(string key)
        {
            return GetValue("", key, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue(string section, string key)
        {
            return GetValue(section, key, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue(string section, string key, string _default)
        {
            Dictionary<string, string> myval;
            string res;
            if (ini.TryGetValue(section, out myval) && myval.TryGetValue(key, out res))
                return res;
            else
                return _default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetKeys(string section)
        {
            Dictionary<string, string> myval;
            if (ini.TryGetValue(section, out myval))
                return myval.Keys.ToList();
            else
                return new List<string>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetSections()
        {
            // The implicit "" section for keys before any header is left out.
            return ini.Keys.Where(s => s != "").ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> GetSection(string section)
        {
            Dictionary<string, string> res;
            // Returns null for an unknown section, while GetKeys returns an empty list. The
            // dictionary returned is the reader's own, not a copy.
            if (ini.TryGetValue(section, out res))
                return res;
            else
                return null;
        }
    }
}
