// Stands in for devDept.Eyeshot's ViewportLayout (the 3D renderer): a blank WinForms control that keeps the
// entities, blocks, labels, layers, viewports, camera and settings it is given, and draws nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public enum actionType { None, SelectByPick, SelectVisibleByPick, SelectByBox, SelectVisibleByBox }
    public enum displayType { Wireframe, Shaded, Rendered, Flat, HiddenLines }
    public enum projectionType { Perspective, Orthographic }
    public enum colorThemeType { Auto, Light, Dark }
    public enum edgeColorMethodType { EntityColor, SingleColor }
    public enum silhouettesDrawingType { None, LastFrame, Always, BlackContour }
    public enum shadowType { None, Playback, Realistic, RealisticPenumbral }
    public enum realisticShadowQualityType { Low, Medium, High }
    public enum backgroundStyleType { Solid, LinearGradient, CubicGradient, Bitmap }
    public enum toolBarPositionType { HorizontalTopCenter, HorizontalBottomCenter, VerticalLeftCenter, RightVerticalCenter }
    public enum originSymbolStyleType { Ball, CrossAxes }
    public enum rotationStyleType { Trackball, AboutWorldAxes }
    public enum rotationCenterType { ViewportCenter, WorldOrigin, CursorLocation, Point }
    public enum zoomStyleType { Dolly, Focal }
    public enum perspectiveFitType { Accurate, FitDiagonal, Quick }
    public enum navigationType { Examine, Walk, Fly, RotatePan }
    public enum coordinateSystemPositionType { TopLeft, TopRight, BottomLeft, BottomRight }

    [Flags]
    public enum ModifierKeys { None = 0, Shift = 1, Control = 2, Alt = 4 }

    public class MouseButton
    {
        public MouseButton(MouseButtons button, ModifierKeys modifier) { Button = button; ModifierKey = modifier; }
        public MouseButtons Button { get; }
        public ModifierKeys ModifierKey { get; }
    }

    public class ButtonSettings
    {
        public ButtonSettings(int size, int cornerRadius, int spacing, Color highlightColor, colorThemeType theme)
        { Size = size; CornerRadius = cornerRadius; Spacing = spacing; HighlightColor = highlightColor; Theme = theme; }
        public int Size { get; }
        public int CornerRadius { get; }
        public int Spacing { get; }
        public Color HighlightColor { get; }
        public colorThemeType Theme { get; }
    }

    public class DisplayModeSettingsRendered
    {
        /// <summary>
        /// Only edge display, edge colour and method, silhouette mode and the shadow settings are
        /// kept; the thickness, reflection, environment and playback arguments are dropped and have
        /// no property in this stub, while Eyeshot's class keeps each of them as a setting.
        /// </summary>
        public DisplayModeSettingsRendered(bool showEdges, edgeColorMethodType edgeColorMethod, Color edgeColor, float edgeThickness,
            float silhouettesThickness, silhouettesDrawingType silhouettes, bool planarReflections, shadowType shadowMode, object environment,
            bool environmentMapping, bool playbackShadows, float planarReflectionsIntensity, realisticShadowQualityType realisticShadowQuality)
        {
            ShowEdges = showEdges; EdgeColorMethod = edgeColorMethod; EdgeColor = edgeColor; SilhouettesDrawingMode = silhouettes;
            ShadowMode = shadowMode; RealisticShadowQuality = realisticShadowQuality;
        }
        public bool ShowEdges { get; set; }
        public edgeColorMethodType EdgeColorMethod { get; set; }
        public Color EdgeColor { get; set; }
        public silhouettesDrawingType SilhouettesDrawingMode { get; set; }
        public shadowType ShadowMode { get; set; }
        public realisticShadowQualityType RealisticShadowQuality { get; set; }
    }

    public class BackgroundSettings
    {
        /// <summary>
        /// The middle colour and the intermediate position are dropped in this stub, so only the
        /// top and bottom colours remain, unlike Eyeshot, which keeps all three colours and the
        /// position.
        /// </summary>
        public BackgroundSettings(backgroundStyleType style, Color topColor, Color middleColor, Color bottomColor, double intermediatePosition, Image image)
        { StyleMode = style; TopColor = topColor; BottomColor = bottomColor; Image = image; }
        public backgroundStyleType StyleMode { get; set; }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
        public Image Image { get; set; }
    }

    public class Camera
    {
        public Camera(Point3D target, double distance, Quaternion rotation, projectionType projection, double fieldOfView, double zoomFactor, bool move)
        { Target = target; Distance = distance; Rotation = rotation; ProjectionMode = projection; FieldOfView = fieldOfView; ZoomFactor = zoomFactor; }
        public Point3D Target { get; set; }
        public double Distance { get; set; }
        public Quaternion Rotation { get; set; }
        public projectionType ProjectionMode { get; set; }
        public double FieldOfView { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class ToolBarButton
    {
        public ToolBarButton(string toolTipText, ToolBarButtonStyle style, bool visible, bool enabled)
        { ToolTipText = toolTipText; Style = style; Visible = visible; Enabled = enabled; }
        public string ToolTipText { get; }
        public ToolBarButtonStyle Style { get; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
    }

    public class ZoomWindowToolBarButton : ToolBarButton { public ZoomWindowToolBarButton(string t, ToolBarButtonStyle s, bool v, bool e) : base(t, s, v, e) { } }
    public class ZoomToolBarButton : ToolBarButton { public ZoomToolBarButton(string t, ToolBarButtonStyle s, bool v, bool e) : base(t, s, v, e) { } }
    public class PanToolBarButton : ToolBarButton { public PanToolBarButton(string t, ToolBarButtonStyle s, bool v, bool e) : base(t, s, v, e) { } }
    public class RotateToolBarButton : ToolBarButton { public RotateToolBarButton(string t, ToolBarButtonStyle s, bool v, bool e) : base(t, s, v, e) { } }
    public class ZoomFitToolBarButton : ToolBarButton { public ZoomFitToolBarButton(string t, ToolBarButtonStyle s, bool v, bool e) : base(t, s, v, e) { } }

    public class ToolBar
    {
        public ToolBar(toolBarPositionType position, bool visible, ToolBarButton[] buttons)
        { Position = position; Visible = visible; Buttons = new List<ToolBarButton>(buttons ?? new ToolBarButton[0]); }
        public toolBarPositionType Position { get; set; }
        public bool Visible { get; set; }
        public List<ToolBarButton> Buttons { get; }
    }

    public class Grid
    {
        /// <summary>
        /// Only the extent, step, plane, line colour and visibility are kept; the other colours and
        /// the auto-size, auto-step and line-count arguments are ignored here, whereas Eyeshot's
        /// grid stores them as settings.
        /// </summary>
        public Grid(Point2D min, Point2D max, double step, Plane plane, Color lineColor, Color majorLineColor, Color borderColor,
            bool autoSize, bool autoStep, bool alwaysBehind, bool visible, int majorLinesEvery, int maxNumberOfLines, int minNumberOfLines, Color colorAxisX)
        { Min = min; Max = max; Step = step; Plane = plane; LineColor = lineColor; Visible = visible; }
        public Point2D Min { get; set; }
        public Point2D Max { get; set; }
        public double Step { get; set; }
        public Plane Plane { get; set; }
        public Color LineColor { get; set; }
        public bool Visible { get; set; }
    }

    public class OriginSymbol
    {
        public OriginSymbol(int size, originSymbolStyleType style, Font font, Color color, Color colorX, Color colorY, Color colorZ,
            string labelOrigin, string labelX, string labelY, string labelZ, bool visible)
        { Size = size; StyleMode = style; Visible = visible; }
        public int Size { get; set; }
        public originSymbolStyleType StyleMode { get; set; }
        public bool Visible { get; set; }
    }

    public class RotateSettings
    {
        public RotateSettings(MouseButton button, double stepAngle, bool enabled, double rotationSensitivity, rotationStyleType style, rotationCenterType center, Point3D rotationCenter)
        { MouseButton = button; Enabled = enabled; RotationMode = style; RotationCenter = center; Center = rotationCenter; }
        public MouseButton MouseButton { get; set; }
        public bool Enabled { get; set; }
        public rotationStyleType RotationMode { get; set; }
        public rotationCenterType RotationCenter { get; set; }
        public Point3D Center { get; set; }
    }

    public class ZoomSettings
    {
        public ZoomSettings(MouseButton button, int stepFactor, bool enabled, zoomStyleType style, bool invert, double sensitivity, Color zoomWindowColor, perspectiveFitType fit)
        { MouseButton = button; StepFactor = stepFactor; Enabled = enabled; Style = style; }
        public MouseButton MouseButton { get; set; }
        public int StepFactor { get; set; }
        public bool Enabled { get; set; }
        public zoomStyleType Style { get; set; }
    }

    public class PanSettings
    {
        public PanSettings(MouseButton button, int stepFactor, bool enabled) { MouseButton = button; StepFactor = stepFactor; Enabled = enabled; }
        public MouseButton MouseButton { get; set; }
        public int StepFactor { get; set; }
        public bool Enabled { get; set; }
    }

    public class NavigationSettings
    {
        public NavigationSettings(navigationType mode, MouseButton button, Point3D min, Point3D max, double speed, double rotationSpeed, double turnSpeed)
        { Mode = mode; MouseButton = button; Min = min; Max = max; Speed = speed; }
        public navigationType Mode { get; set; }
        public MouseButton MouseButton { get; set; }
        public Point3D Min { get; set; }
        public Point3D Max { get; set; }
        public double Speed { get; set; }
    }

    public class CoordinateSystemIcon
    {
        public CoordinateSystemIcon(Font font, Color color, Color colorX, Color colorY, Color colorZ, string labelOrigin, string labelX, string labelY, string labelZ,
            bool visible, coordinateSystemPositionType position, int size)
        { Visible = visible; Position = position; Size = size; }
        public bool Visible { get; set; }
        public coordinateSystemPositionType Position { get; set; }
        public int Size { get; set; }
    }

    public class ViewCubeIcon
    {
        /// <summary>
        /// Only position, visibility and size are kept; the texts, colours, letters, image and
        /// behaviour flags are ignored in this stub, while Eyeshot's view cube draws with them.
        /// </summary>
        public ViewCubeIcon(coordinateSystemPositionType position, bool visible, Color highlightColor, bool showRing, int size,
            string frontText, string backText, string topText, string bottomText, string leftText, string rightText,
            Color frontColor, Color backColor, Color topColor, Color bottomColor, Color leftColor, Color rightColor,
            char southLetter, char northLetter, char westLetter, char eastLetter, bool showLabels, Image image,
            Color edgeColor, Color faceColor, int opacity, bool redrawAtEachNavigation = false, bool snapOnMouseUp = false)
        { Position = position; Visible = visible; Size = size; }
        public coordinateSystemPositionType Position { get; set; }
        public bool Visible { get; set; }
        public int Size { get; set; }
    }

    public class Legend { }

    /// <summary>One view of the layout, with its camera and settings.</summary>
    public class Viewport
    {
        public class SavedViewsManager
        {
            public SavedViewsManager(int capacity) { Capacity = capacity; }
            public int Capacity { get; }
        }

        public Viewport(Point location, Size size, BackgroundSettings background, Camera camera, ToolBar toolBar, Legend[] legends,
            displayType displayMode, bool windowSelection, bool showEdges, bool showNormals, bool smallSizeRatio, Grid[] grids,
            OriginSymbol originSymbol, bool showOriginSymbol, RotateSettings rotate, ZoomSettings zoom, PanSettings pan,
            NavigationSettings navigation, CoordinateSystemIcon coordinateSystemIcon, ViewCubeIcon viewCubeIcon, SavedViewsManager savedViews)
        {
            Location = location; Size = size; Background = background; Camera = camera; ToolBar = toolBar;
            Legends = legends; DisplayMode = displayMode; Grids = grids; OriginSymbol = originSymbol; Rotate = rotate; Zoom = zoom; Pan = pan;
            Navigation = navigation; CoordinateSystemIcon = coordinateSystemIcon; ViewCubeIcon = viewCubeIcon; SavedViews = savedViews;
        }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public BackgroundSettings Background { get; set; }
        public Camera Camera { get; set; }
        public ToolBar ToolBar { get; set; }
        public Legend[] Legends { get; set; }
        public displayType DisplayMode { get; set; }
        public Grid[] Grids { get; set; }
        public OriginSymbol OriginSymbol { get; set; }
        public RotateSettings Rotate { get; set; }
        public ZoomSettings Zoom { get; set; }
        public PanSettings Pan { get; set; }
        public NavigationSettings Navigation { get; set; }
        public CoordinateSystemIcon CoordinateSystemIcon { get; set; }
        public ViewCubeIcon ViewCubeIcon { get; set; }
        public SavedViewsManager SavedViews { get; set; }
    }

    public class LayerList : List<Layer>
    {
        public int Add(string name, Color color)
        {
            Add(new Layer(name, color));
            return Count - 1;
        }
    }

    public class Layer
    {
        public Layer(string name, Color color) { Name = name; Color = color; }
        public string Name { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class BlockDictionary : Dictionary<string, Block> { }

    public class ViewportLayout : UserControl, ISupportInitialize
    {
        public ViewportLayout()
        {
            Layers.Add("Default", Color.Black);
        }

        public EntityList Entities { get; } = new EntityList();
        public BlockDictionary Blocks { get; } = new BlockDictionary();
        public List<LeaderAndText> Labels { get; } = new List<LeaderAndText>();
        public LayerList Layers { get; } = new LayerList();
        public List<Viewport> Viewports { get; } = new List<Viewport>();

        public actionType ActionMode { get; set; }
        public bool AntiAliasing { get; set; }
        public bool AskForFsaa { get; set; }
        public ButtonSettings ButtonStyle { get; set; }
        public DisplayModeSettingsRendered Rendered { get; set; }

        /// <summary>
        /// Nothing is picked in this stub, so SelectionChanged fires only through
        /// OnSelectionChanged, whereas Eyeshot raises it when the user's picks change the
        /// selection.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>The renderer's own licence key: the stand-in has nothing to unlock.</summary>
        public void Unlock(string key) { }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Fits the camera to the entities; the blank stand-in only repaints.</summary>
        public void ZoomFit() { Invalidate(); }

        /// <summary>Index of the entity drawn under the cursor; nothing is drawn, so -1.</summary>
        public int GetEntityUnderMouseCursor(Point mouseLocation) { return -1; }

        protected virtual void OnSelectionChanged(EventArgs e) { SelectionChanged?.Invoke(this, e); }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (var vp in Viewports) vp.Size = ClientSize;
        }
    }
}

namespace devDept.Eyeshot.Control { internal static class NamespaceMarker { } }
namespace devDept.Eyeshot.Translators { internal static class NamespaceMarker { } }
namespace devDept.Graphics { internal static class NamespaceMarker { } }
namespace devDept.Serialization { internal static class NamespaceMarker { } }
namespace DevDept.Eyeshot { internal static class NamespaceMarker { } }
