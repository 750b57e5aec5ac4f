/*
 * Hands out cached images by name. Every sized accessor goes through Get, which keys one shared
 * cache by pool and name and creates a blank transparent bitmap of the pool's size on first
 * request, so later calls with the same pool and name (ignoring case) return the same Image
 * instance. TryToLoadFromResources checks that cache, then scans loaded assemblies for a matching
 * manifest resource and caches it under a Resource: key, falling back to Get. The ImageList
 * properties build each list once and keep it in a second dictionary.
 */
namespace TORLATIX.Core.UI.RESOURCEPOOL
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The shared pool of icons and pictures. The art doesn't ship: every image is a blank
    /// placeholder of the requested size (one per name, so equal names give the same image).
    /// </summary>
    public static class ImageResources
    {
        /// <summary>Names of the standard tool strip icons.</summary>
        public static class NAME
        {
            public const string accept = "accept";
            public const string cancel = "cancel";
            public const string delete = "delete";
            public const string add = "add";
        }

        public const string toolButtonInclImg = "toolButtonInclImg";

        /// <summary>
        /// Keys have the form pool:name. Entries are never removed and every caller gets the same
        /// Image object, so disposing one affects every later caller of that key.
        /// </summary>
        private static readonly Dictionary<string, Image> m_cache = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

        public static Image ButtonIcon16x16(string name) { return Get("Button16", name, 16, 16); }
        public static Image ButtonIcon32x32(string name) { return Get("Button32", name, 32, 32); }
        public static Image DialogIcon48x48(string name) { return Get("Dialog48", name, 48, 48); }
        public static Image MultimediaIcon16x16(string name) { return Get("Multimedia16", name, 16, 16); }
        public static Image MultimediaIcon24x24(string name) { return Get("Multimedia24", name, 24, 24); }
        public static Image StatusIcon16x16(string name) { return Get("Status16", name, 16, 16); }
        public static Image ToolStripIcon16x16(string name) { return Get("ToolStrip16", name, 16, 16); }
        public static Image VXRibbonIcon32x32(string name) { return Get("VXRibbon32", name, 32, 32); }
        public static Image WinCanIcon32x32(string name) { return Get("WinCan32", name, 32, 32); }
        public static Image WinCanDesktop_1024x768() { return Get("Desktop", "WinCanDesktop", 1024, 768); }

        public static ImageList ArrowsIconsList_16x16 { get { return List("Arrows", 4); } }
        public static ImageList PriorityIconsList_16x16 { get { return List("Priority", 6); } }
        public static ImageList TYPE_VIEWTYPE_16x16 { get { return List("ViewType", 8); } }

        /// <summary>
        /// An image kept as a manifest resource of a loaded assembly (name, or name ending the
        /// resource name); a placeholder when no assembly holds it.
        /// </summary>
        public static Image TryToLoadFromResources(string resourceName)
        {
            // A null or empty name returns the single Resource: entry, the same one the final
            // fallback uses for an empty name.
            if (string.IsNullOrEmpty(resourceName)) return Get("Resource", "", 16, 16);
            lock (m_cache)
            {
                Image cached;
                // A hit can be a loaded resource or an earlier fallback bitmap, because Get stores
                // its fallback under the same Resource:name key; a name that failed once is
                // therefore not searched again.
                if (m_cache.TryGetValue("Resource:" + resourceName, out cached)) return cached;
            }
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Dynamic assemblies are skipped, as are assemblies whose resource names cannot be
                // read.
                if (asm.IsDynamic) continue;
                string[] names;
                try
                {
                    names = asm.GetManifestResourceNames();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (string n in names)
                {
                    // Matches the exact name or any resource ending in "." plus the name, e.g.
                    // "Icons.add.png" for "add.png"; the first match in assembly order wins.
                    if (!n.Equals(resourceName, StringComparison.OrdinalIgnoreCase) && !n.EndsWith("." + resourceName, StringComparison.OrdinalIgnoreCase)) continue;
                    try
                    {
                        using (Stream s = asm.GetManifestResourceStream(n))
                        {
                            // Copying into a new Bitmap detaches the image from the stream the
                            // using block closes; an unreadable resource falls through the empty
                            // catch to the next candidate.
                            Image img = new Bitmap(Image.FromStream(s));
                            lock (m_cache) m_cache["Resource:" + resourceName] = img;
                            return img;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return Get("Resource", resourceName, 16, 16);
        }

        private static Image Get(string pool, string name, int width, int height)
        {
            // A null name becomes empty, so it shares the pool's empty-name entry.
            string key = pool + ":" + (name ?? "");
            lock (m_cache)
            {
                Image img;
                if (!m_cache.TryGetValue(key, out img))
                {
                    img = Placeholder(width, height);
                    m_cache[key] = img;
                }
                return img;
            }
        }

        private static Bitmap Placeholder(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Transparent);
            return bmp;
        }

        private static readonly Dictionary<string, ImageList> m_lists = new Dictionary<string, ImageList>();

        /// <summary>
        /// Lists are keyed by name only, so the count from the first request fixes the list's
        /// length; every entry is a 16x16 blank bitmap.
        /// </summary>
        private static ImageList List(string name, int count)
        {
            lock (m_lists)
            {
                ImageList list;
                if (!m_lists.TryGetValue(name, out list))
                {
                    list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
                    for (int i = 0; i < count; i++) list.Images.Add(Placeholder(16, 16));
                    m_lists[name] = list;
                }
                return list;
            }
        }
    }
}
