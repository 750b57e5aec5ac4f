/*
 * Builds a 3D view with Eyeshot and embeds it inside a WinForms panel. WCViewportLayout is a
 * ViewportLayout with a white background that exposes its protected resize handling.
 * PanelFor3D.CreateViewportLayout configures an instance passed in by the caller with one
 * viewport, a navigation toolbar, a grid and view icons, then adds it to the panel. It finishes by
 * calling DoResize so the view is laid out at its final size. The panel's size is read only once,
 * during setup, and is used to size both the viewport and the control.
 */
namespace TORLATIX.App.WinCan.VX {
    using devDept.Eyeshot;
    using devDept.Eyeshot.Translators;
    using devDept.Geometry;
    using devDept.Graphics;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class WCViewportLayout : ViewportLayout {

        /// <summary>
        /// Sets a white background when the control is constructed, before CreateViewportLayout
        /// applies any of its own settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WCViewportLayout() {
            ((Control)this).BackColor = Color.White;
        }

        /// <summary>
        /// Lets outside code run the protected base resize handling, so the layout can be refreshed
        /// even though the panel has not changed size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoResize() {
            base.OnResize(new EventArgs());
        }
    }

    internal class PanelFor3D {
        /// <summary>
        /// Configures the given instance and returns that same object. A null panel fails at the
        /// next line, because its Size is read there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WCViewportLayout CreateViewportLayout(WCViewportLayout viewportLayout, Panel panel) {
            // This value is captured once. Later panel resizes reach the control through the
            // Anchor set below, not through this value.
            var panelSize = panel.Size;
            var buttonStyle = new ButtonSettings(32, 0, 4, Color.OrangeRed, colorThemeType.Light);
            var rendered = new DisplayModeSettingsRendered(false, edgeColorMethodType.SingleColor, Color.Black, 0f, 2f, silhouettesDrawingType.BlackContour, false, shadowType.RealisticPenumbral, null, false, false, 0.3f, realisticShadowQualityType.Medium);
            var background = new BackgroundSettings(backgroundStyleType.Bitmap, Color.FromArgb(46, 82, 103), Color.White, Color.FromArgb(18, 32, 41), 0.75, null);
            var camera = new Camera(new Point3D(0.0, 0.0, 50.0), 600.0, new Quaternion(0.086824088833465174, 0.15038373318043533, 0.49240387650610404, 0.85286853195244341), projectionType.Orthographic, 50.0, 7.1200015206825413, false);
            var zoomWindowButton = new ZoomWindowToolBarButton("Zoom", ToolBarButtonStyle.ToggleButton, true, true);
            var zoomButton = new ZoomToolBarButton("Zoom in", ToolBarButtonStyle.ToggleButton, true, true);
            var panButton = new PanToolBarButton("Pan", ToolBarButtonStyle.ToggleButton, true, true);
            var rotateButton = new RotateToolBarButton("3D rotate", ToolBarButtonStyle.ToggleButton, true, true);
            var zoomFitButton = new ZoomFitToolBarButton("Fit", ToolBarButtonStyle.PushButton, true, true);

            var toolBar = new devDept.Eyeshot.ToolBar(toolBarPositionType.RightVerticalCenter, true, new devDept.Eyeshot.ToolBarButton[] { zoomWindowButton, zoomButton, panButton, rotateButton, zoomFitButton });
            // The grid runs from -50 to 50 on X and Y, on the plane through the origin with a Z
            // normal. With a step of 10 that gives 10 cells along each axis.
            var grid = new Grid(new Point2D(-50.0, -50.0), new Point2D(50.0, 50.0), 10.0, new Plane(new Point3D(0.0, 0.0, 0.0), new Vector3D(0.0, 0.0, 1.0)), Color.FromArgb(127, 128, 128, 128), Color.FromArgb(127, 255, 255, 255), Color.FromArgb(127, 255, 255, 255), false, true, true, false, 10, 100, 5, Color.FromArgb(127, 180, 180, 180));
            var originSymbol = new OriginSymbol(10, originSymbolStyleType.CrossAxes, new System.Drawing.Font("Arial", 8.25f), Color.Black, Color.Red, Color.Green, Color.Blue, "Origin", "x", "y", "z", false);
            // Middle mouse rotates, Shift with middle zooms and Control with middle pans, so all
            // three share one button and differ only by modifier key.
            var rotateSettings = new RotateSettings(new MouseButton(MouseButtons.Middle, ModifierKeys.None), 10.0, true, 1.0, rotationStyleType.AboutWorldAxes, rotationCenterType.WorldOrigin, new Point3D(0.0, 0.0, 0.0));
            var zoomSettings = new ZoomSettings(new MouseButton(MouseButtons.Middle, ModifierKeys.Shift), 25, true, zoomStyleType.Dolly, false, 1.0, Color.DeepSkyBlue, perspectiveFitType.FitDiagonal);
            // The left button drives RotatePan navigation, which is kept inside a box from -1000
            // to 1000 on every axis.
            var navigationSettings = new NavigationSettings(navigationType.RotatePan, new MouseButton(MouseButtons.Left, ModifierKeys.None), new Point3D(-1000.0, -1000.0, -1000.0), new Point3D(1000.0, 1000.0, 1000.0), 8.0, 50.0, 50.0);
            var coordinateSystemIcon = new CoordinateSystemIcon(new System.Drawing.Font("Arial", 8.25f), Color.Black, Color.FromArgb(80, 80, 80), Color.FromArgb(80, 80, 80), Color.OrangeRed, "Origin", "x", "y", "z", true, coordinateSystemPositionType.BottomLeft, 37);
            var viewCube = new ViewCubeIcon(coordinateSystemPositionType.TopRight, true, Color.FromArgb(255, 69, 0), true, 300, "FRONT", "BACK", "TOP", "BOTTOM", null, "RIGHT", Color.FromArgb(211, 211, 211), Color.FromArgb(211, 211, 211), Color.FromArgb(211, 211, 211), Color.FromArgb(211, 211, 211), Color.FromArgb(211, 211, 211), Color.FromArgb(211, 211, 211), 'S', 'N', 'W', 'E', true, null, Color.FromArgb(33, 33, 33), Color.FromArgb(224, 224, 224), 120, redrawAtEachNavigation: true, snapOnMouseUp: true);
            Viewport.SavedViewsManager savedViews = new Viewport.SavedViewsManager(8);
            var viewport = new Viewport(new Point(0, 0), panelSize, background, camera, toolBar, new Legend[0], displayType.Rendered, true, false, false, false, new Grid[] { grid }, originSymbol, false, rotateSettings, zoomSettings, new PanSettings(new MouseButton(MouseButtons.Middle, ModifierKeys.Control), 25, true), navigationSettings, coordinateSystemIcon, viewCube, savedViews);

            // Layout is suspended and initialisation begun so the property changes below are
            // applied as one batch. EndInit and ResumeLayout later close these in reverse order.
            panel.SuspendLayout();
            ((ISupportInitialize)viewportLayout).BeginInit();
            panel.Controls.Add((Control)viewportLayout);
            ((Control)viewportLayout).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            viewportLayout.AntiAliasing = true;
            viewportLayout.AskForFsaa = true;
            viewportLayout.ButtonStyle = buttonStyle;
            viewportLayout.Rendered = rendered;
            ((Control)viewportLayout).Cursor = Cursors.Default;
            ((Control)viewportLayout).Location = new Point(-1, -1);
            ((Control)viewportLayout).Name = "";
            ((Control)viewportLayout).Size = new Size(panelSize.Width + 1, panelSize.Height + 1);
            ((Control)viewportLayout).TabIndex = 0;
            ((Control)viewportLayout).Text = "";
            // The viewport is added before EndInit, so initialisation completes with the viewport
            // already in place.
            viewportLayout.Viewports.Add(viewport);
            ((ISupportInitialize)viewportLayout).EndInit();
            // Passing false skips an immediate layout pass. The DoResize call below does the
            // refresh instead.
            panel.ResumeLayout(false);
            viewportLayout.DoResize();

            return viewportLayout;
        }
    }
}
