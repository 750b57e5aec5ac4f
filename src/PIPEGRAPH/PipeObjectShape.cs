using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TORLATIX.WinCan;

namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    /// <summary>PictureBox, welches sich ähnlich wie ein FormShape verhalten kann. Ist dafür vorgesehen, dass der FormContainer
    /// Rohr- und Schachtobjekte in PictureBoxen verpackt. Das hat den Vorteil, dass man je nach Bedarf von aussen 
    /// Layout-Attribute setzen kann (Dock, Stretch, usw.), als auch innere nicht überschreibbare Layout-Attribute vorgeben kann
    /// (meist beim Stretch-Faktor).
    /// </summary>
    public class PipeObjectShape : PictureBox
    {
        public enum DrawMode
        {
            Ellipse,
            Rectangle, 
            Line,
            Polygon,
            Text
        }
       
        /// <summary>
        /// One queued drawing instruction; the Dispose flags say whether the shape owns the pen and
        /// brush and must release them.
        /// </summary>
        public class DrawElement
        {
            private DrawMode _Mode;
            private Pen _Pen = null;
            private bool _DisposePen = false;
            private Pen _PenHighlight = null;
            private bool _DisposePenHightlight = false;
            private Brush _Brush = null;
            private bool _DisposeBrush = false;
            private Rectangle _Rect = Rectangle.Empty;
            private Rectangle _RectFill = Rectangle.Empty;
            private Point[] _Points = null;
            private bool _Highlight = false;
            private string _Text = null;
            private Font _TextFont = null;

            public DrawMode Mode { get => _Mode; set => _Mode = value; }
            public Pen Pen { get => _Pen; set => _Pen = value; }
            public bool DisposePen { get => _DisposePen; set => _DisposePen = value; }
            public Pen PenHighlight { get => _PenHighlight; set => _PenHighlight = value; }
            public bool DisposePenHightlight { get => _DisposePenHightlight; set => _DisposePenHightlight = value; }
            public Brush Brush { get => _Brush; set => _Brush = value; }
            public bool DisposeBrush { get => _DisposeBrush; set => _DisposeBrush = value; }
            public Rectangle Rect { get => _Rect; set => _Rect = value; }
            public Rectangle RectFill { get => _RectFill; set => _RectFill = value; }
            public Point[] Points { get => _Points; set => _Points = value; }
            public bool Highlight { get => _Highlight; set => _Highlight = value; }

            public string Text { get => _Text; set => _Text = value; }
            public Font TextFont { get => _TextFont; set => _TextFont = value; }


            /// <summary>
            /// Leaves Mode at its default, Ellipse; DrawText sets it to Text afterwards.
            /// </summary>
            public DrawElement()
            {
                Brush = null;
            }

            public DrawElement(DrawMode mode, Pen pen, bool disposePen, Brush brush, bool disposeBrush, Rectangle rect, Rectangle rectFill, Point[] points = null, bool highlight = false)
            {
                Mode = mode;
                Pen = pen;
                DisposePen = disposePen;
                Brush = brush;
                DisposeBrush = disposeBrush;
                Rect = rect;
                RectFill = rectFill;
                Points = points;
                Highlight = highlight;

                // A pen is required whenever highlight is true, because it is cloned here. The
                // clone is always owned by the element, whatever disposePen says.
                if (highlight)
                {
                    var pen_ = (Pen)pen.Clone();
                    pen_.Color = Color.OrangeRed;
                    pen_.Width = 2f;
                    PenHighlight = pen_;
                    DisposePenHightlight = true;
                }
            }
        }

        /// <summary>
        /// Drawn in insertion order, so later elements paint over earlier ones.
        /// </summary>
        private List<DrawElement> m_Elements;
        private GraphicsPath m_GraphicsPath;

        /// <summary>
        /// <c>True</c> wenn sich der <c>MouseCursor</c> über der <c>PipeObjectShape</c>-Instanz befindet, sonst <c>False</c>.
        /// </summary>
        private bool m_IsHighlighted;

        /// <summary>
        /// Only stored; hover highlighting in DrawGraph depends on m_IsHighlighted and each
        /// element's own Highlight flag, not on this property.
        /// </summary>
        private bool m_highlight;
        public bool Highlight
        {
            get { return m_highlight; }
            set { m_highlight = value; }
        }

        /// <summary>
        /// Liefert oder bestimmt die Externe Einstellung, ob ein Abschnitt anklickbar ist oder nicht.
        /// </summary>
        private bool m_IsClickable;
        public bool IsClickable
        {
            get { return m_IsClickable; }
            set { m_IsClickable = value; }
        }

        private ContextMenu m_ContextMenu = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PipeObjectShape()
        {
            m_Elements = new List<DrawElement>();
            m_GraphicsPath = null;
            m_IsHighlighted = false;
            m_highlight = false;
            m_IsClickable = true;

            m_ContextMenu = null;

            //wegen Redraw-Flackern: Puffe alle Redraw-Vorgänge im Speicher, solange bis alle Draw-Operationen durchgeführt wurden
            DoubleBuffered = true;

            this.MouseEnter += new EventHandler(PipeObjectShape_MouseEnter);
            this.MouseLeave += new EventHandler(PipeObjectShape_MouseLeave);
            this.MouseDown += new MouseEventHandler(PipeObjectShape_MouseDown);

            this.Margin = new Padding(0);
        }

        private bool IsDisposed_PipeObjectShape { get; set; }

        /// <summary>
        /// The designer shows the plain PictureBox, because the element list is filled only at
        /// runtime.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (DesignMode)
            {
                base.OnPaint(pe);
            }
            else
            {
                // Any exception while drawing is dropped, so a faulty element can stop the
                // elements after it from being drawn.
                try
                {
                   DrawGraph(pe.Graphics);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // RaisePaintEvent runs in finally, so Paint subscribers run even when drawing
                    // fails. base.OnPaint is not called at runtime, so the Image and background of
                    // the PictureBox are not painted.
                    RaisePaintEvent(null, pe);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose call, so shared resources are not released twice.
            if (IsDisposed_PipeObjectShape) return;
            IsDisposed_PipeObjectShape = true;

            if (disposing)
            {
                // Removing a fresh delegate works because delegate equality compares the target
                // and the method.
                this.MouseEnter -= new EventHandler(PipeObjectShape_MouseEnter);
                this.MouseLeave -= new EventHandler(PipeObjectShape_MouseLeave);
                this.MouseDown -= new MouseEventHandler(PipeObjectShape_MouseDown);

                // Pens and brushes whose Dispose flag is false belong to the caller and are left
                // alone, since they may be shared between shapes.
                foreach (var elem in m_Elements)
                {
                    if (elem.Brush != null && elem.DisposeBrush == true)
                    {
                        elem.Brush.Dispose();
                        elem.Brush = null;
                    }

                    if (elem.Pen != null && elem.DisposePen == true)
                    {
                        elem.Pen.Dispose();
                        elem.Pen = null;
                    }

                    if (elem.PenHighlight != null && elem.DisposePenHightlight == true)
                    {
                        elem.PenHighlight.Dispose();
                        elem.PenHighlight = null;
                    }
                }

               

                //Items austragen
                m_Elements.Clear();

                // The path given to ApplyGraphicsPath is owned and disposed here. The Region built
                // from it is released by the base class, not here.
                if (m_GraphicsPath != null)
                {
                    m_GraphicsPath.Dispose();
                    m_GraphicsPath = null;
                }

                if (m_ContextMenu != null)
                {
                    m_ContextMenu.Dispose();
                    m_ContextMenu = null;
                }
            }

            base.Dispose(disposing);
        }

        #region PictureBox-Events

        private void PipeObjectShape_MouseLeave(object sender, EventArgs e)
        {
            m_IsHighlighted = false;
            this.Cursor = Cursors.Default;
            ReDrawGraph();
        }

        private void PipeObjectShape_MouseEnter(object sender, EventArgs e)
        {
            m_IsHighlighted = true;
            // The element highlight is shown even when the shape is not clickable; only the hand
            // cursor depends on m_IsClickable.
            if (m_IsClickable)
                this.Cursor = Cursors.Hand;
            ReDrawGraph();
        }

        private void PipeObjectShape_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button opens the menu, not only the right button. Without menu items
            // nothing happens.
            if (m_ContextMenu != null)
            {
                m_ContextMenu.Show(this, new Point(e.X, e.Y));
            }
        }

        #endregion

        /// <summary>
        /// Setzt den GraphicsPath. Es kann dann eine Region erzeugt werden, d.h. nur dieser Bereich reagiert dann auf Mouse-Events.
        /// Ohne diese Methode wird das compl. PictureBox zur anklickbaren Fläche (Vorgegebenes Verhalten)
        /// </summary>
        /// <param name="path"></param>
        public void ApplyGraphicsPath(GraphicsPath path)
        {
            // The shape takes ownership of path; the caller must not dispose it. A previous path
            // and Region are replaced without being disposed.
            m_GraphicsPath = path;

            // The Region limits hit-testing and painting to the path, so hover and clicks react
            // only inside the drawn outline.
            this.Region = new Region(m_GraphicsPath);
        }

        /// <summary>
        /// Fügt einen String der Liste der Zeichnungsobjekte hinzu
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="rect"></param>
        public void DrawText(string text, Font font, Rectangle rect)
        {
            // The font is not owned, so Dispose never releases it.
            var de = new DrawElement();
            de.Mode = DrawMode.Text;
            de.Text = text;
            de.TextFont = font;
            de.Rect = rect;

            m_Elements.Add(de);
        }
        
        /// <summary>
        /// Fügt ein Zeichenobjekt der Liste der Zeichenanweisungen der PipeObjectShape hinzu; gezeichnet wird in <c>DrawGraph</c>.
        /// Da mein FormContainer immer nur ein PictureBox als Child unterstützt, müssen alle Child-Zeichnungen in diesem PictureBox
        /// zusammengefasst werden. Sowohl Mouse-Events, als auch der Cursor, als auch die anklickbare Region (Region) werden aber
        /// weitaus höher gestuft und sind getrennt, auch wenn die Zeichenausgabe von einem einzigen PictureBox vorgenommen wird.
        /// </summary>
        /// <param name="mode">Zeichenobjekt Typ Rectangle, Ellipse</param>
        /// <param name="pen">Pen</param>
        /// <param name="disposePen">Wenn true, wird der Pen beim Dispose der PipeObjectShape-Instanz entsorgt.</param>
        /// <param name="fill">Fill Brush</param>
        /// <param name="disposeBrush">Wenn true, wird der Brush beim Dispose der PipeObjectShape-Instanz entsorgt.</param>
        /// <param name="rect">Rechtecksausdehnung des Zeichenobjekte (Rectangle, Ellipse) im gezoomten Zustand; </param>
        /// <param name="rectFill">Rechtecksausdehnung für das Füllmuster im nicht gezoomten Zustand; der zweite Rect dient zum Berechnen des Fill-Musters;
        /// würde nur der zoombare Rect verwendet werden; wäre bei größeren Zoom-Faktoren zu wenig gefüllt</param>
        /// <param name="highlight">Wenn <c>true</c> wird die Figur mit einem roten Rand markiert.</param>
        public void Draw(DrawMode mode, Pen pen, bool disposePen, Brush fill, bool disposeBrush, Rectangle rect, Rectangle rectFill, bool highlight = false)
        {
            // rect is the outline in zoomed coordinates; rectFill is the separate fill area.
            var de = new DrawElement(mode, pen, disposePen, fill, disposeBrush, rect, rectFill, null, highlight);
            m_Elements.Add(de);
        }

        /// <summary>
        /// Eine Polygon zeichenen
        /// </summary>
        /// <param name="mode">Polygon</param>
        /// <param name="pen">Zeichnungsstift</param>
        /// <param name="disposePen">Soll das Stift-Objekt am Ende disposed werden? (<c>true</c> = disposen).</param>
        /// <param name="points">Polygon-Punkte</param>
        /// <param name="fill">Inihalt der Figur (z.B HatchBrush)</param>
        /// <param name="disposeBrush">Soll der Brush am Ende disposed werden? (<c>true</c> = disposen).</param>
        /// <param name="highlight">Wenn <c>true</c> wird die Figur mit einem roten Rand markiert.</param>
        public void Draw(DrawMode mode, Pen pen, bool disposePen, Point[] points, Brush fill = null, bool disposeBrush = false, bool highlight = false)
        {
            // For Line, points needs at least two entries, since DrawGraph reads Points[0] and
            // Points[1]. Polygon fills and outlines the whole array.
            var de = new DrawElement(mode, pen, disposePen, fill, disposeBrush, Rectangle.Empty, Rectangle.Empty, points, highlight);
            m_Elements.Add(de);
        }

        /// <summary>
        /// Alle Zeichunungsobjekte (in Form von gesammelten Zeichenanweisungen), die eingefügt wurden durchgehen
        /// und zeichnen.
        /// </summary>
        /// <param name="g"></param>
        public void DrawGraph(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            foreach (DrawElement de in m_Elements)
            {
                var pen = de.Pen;

                // The highlight pen applies only while the mouse is over this shape.
                if (m_IsHighlighted && de.Highlight)
                {
                    pen = de.PenHighlight;
                }

                switch (de.Mode)
                {
                    case DrawMode.Ellipse:
                        if (de.Brush != null)
                        {
                            g.FillEllipse(de.Brush, de.RectFill);
                        }
                        // Anti-aliasing is turned on only for ellipse outlines and reset at once,
                        // so rectangles and lines stay crisp.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.CompositingQuality = CompositingQuality.Default;
                        g.DrawEllipse(pen, de.Rect);
                        g.SmoothingMode = SmoothingMode.None;
                        break;

                    case DrawMode.Rectangle:
                        if (de.Brush != null)
                        {
                            g.FillRectangle(de.Brush, de.RectFill);
                        }
                        g.DrawRectangle(pen, de.Rect);
                        break;

                    case DrawMode.Line:
                        g.DrawLine(pen, de.Points[0], de.Points[1]);
                        break;

                    case DrawMode.Polygon:
                        if (de.Brush != null)
                        {
                            g.FillPolygon(de.Brush, de.Points);
                        }
                        g.DrawPolygon(pen, de.Points);
                        break;

                    case DrawMode.Text:
                        // A new SolidBrush is made for every text element on every paint and is
                        // never disposed.
                        g.DrawString(de.Text, de.TextFont, new SolidBrush(Color.Black), de.Rect);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// sich selber (this) neu zeichnen
        /// </summary>
        public void ReDrawGraph()
        {
            // Refresh paints synchronously rather than waiting for the next message loop.
            this.Refresh();
        }

        #region ContextMenu

        public void AddContextMenu(string text, Guid tag, WCProject wcProject)
        {
            if (m_ContextMenu == null)
            {
                m_ContextMenu = new ContextMenu();
            }

            var mi = new MenuItem(text);
            // The lambda captures tag and wcProject, so each item opens its own section.
            mi.Click += (sender, e) => WCMediator.GetInstance().OnSectionClick(sender, tag, wcProject);
            m_ContextMenu.MenuItems.Add(mi);
        }

        #endregion
    }
}
