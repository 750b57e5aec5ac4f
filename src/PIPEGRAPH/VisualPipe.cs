/*
 * VisualPipe is a WinForms control that shows one section of a pipe network, drawn into panelDraw,
 * with a red marker (picMovePosition, its line and a label) that maps a vertical pixel position to
 * a distance along that section. Callers fill the network with InitializePipeNetwork and
 * AddSingleSection, then call ShowSection, which creates the PipeNetworkDrawing on first use and
 * keeps the previous section key for the back button. SetCurrentDistance moves the marker from
 * outside, but only while the user is not dragging it. Dragging reports distances through
 * WCMediator.OnDistanceChanged, and the back button reports through WCMediator.OnSectionClick.
 * WCGraphicsScreen collects highlight regions during a draw and hit-tests them newest first, and
 * its click callback sends the region's Guid tag to the mediator.
 */
namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
using System.Collections.Generic;
using System;

    using TORLATIX.WinCan;
    using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Data;
    using global::TORLATIX;

    public class VisualPipe : UserControl
    {
        #region Constructrors

        
        /// <summary>
        /// m_SectionDrawing is set after Initialize, which is fine because it is first read when
        /// ShowSection creates the drawing.
        /// </summary>
        public VisualPipe(Boolean sectionDrawing)
        {
            this.Initialize();
            this.m_SectionDrawing = sectionDrawing;
        }

        private void Initialize()
        {
            this.InitializeComponent();
            if (!this.DesignMode)
            {
                this.splitMain.Panel1Collapsed = false;
                this.InitializeEventHandlers();
                // Puts the marker at y = 20 before any drawing exists, so the label text stays
                // unchanged and nothing is reported, because no drag is active.
                this.RepositionPositioner(20);
            }
        }

        private void InitializeEventHandlers()
        {
            this.picMovePosition.MouseDown += this.picMovePosition_MouseDown;
            this.picMovePosition.MouseMove += this.picMovePosition_MouseMove;
            this.picMovePosition.MouseUp += this.picMovePosition_MouseUp;
            this.cmdBack.Click += this.cmdBack_Click;
            this.panelDraw.Resize += this.panelDraw_Resize;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gibt zurück, ob der Positioner gerade von Benutzer verschoben wird.
        /// </summary>
        public Boolean IsMovingPosition
        {
            get
            {
                return this.m_IsMovingPosition;
            }
        }

        #endregion

        #region SQ-VARS


        private PipeNetwork m_PipeNetwork = null;
        private PipeNetworkDrawing m_PipeNetworkDrawing = null;
        /// <summary>
        /// Keyed by OBJ_PK; AddSingleSection clears it before each insert, so it holds at most the
        /// most recently added SECTION.
        /// </summary>
        private Dictionary<System.Guid, global::TORLATIX.WinCan.Data.EF.SECTION> m_currentSectionObj = new Dictionary<System.Guid, global::TORLATIX.WinCan.Data.EF.SECTION>();
        private System.Guid? m_CurrentSectionKey = null;
        /// <summary>
        /// Previous section, consumed by the back button; ShowSection sets it only when the shown
        /// key actually changes.
        /// </summary>
        private System.Guid? m_LastSectionKey = null;
        private System.Boolean m_IsMovingPosition = false;
        /// <summary>
        /// One of "", "MOUSEDOWN", "MOVE" or "MOUSEUP"; it forces a reposition on press and release
        /// and is appended to the event name sent to the mediator.
        /// </summary>
        private String m_movingPositionType = "";
        /// <summary>
        /// Start value that no real marker y is expected to match, so the first
        /// RepositionPositioner call is not skipped as unchanged.
        /// </summary>
        private Int32 m_RepositionLastY = -500;
        private DateTime m_LastStopReposition = System.DateTime.Now.AddDays(-4);
        /// <summary>
        /// Last distance shown on the label, reused on resize to put the marker back at the same
        /// distance.
        /// </summary>
        private float m_RepositionLastDistance;
        private System.Drawing.Color m_ColorRed = System.Drawing.Color.FromArgb(228, 32, 14);

        #endregion

        public WCProject m_WCProject = null;
        public Boolean m_SectionDrawing = true;

        #region EVENT

        #region Create/Dispose

        private Boolean IsDisposed_VisualPipe= false;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(Boolean disposing)
        {
            // Guards against running the unsubscribe and cleanup twice if Dispose is called again.
            if (this.IsDisposed_VisualPipe) return; else this.IsDisposed_VisualPipe = true;
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                this.picMovePosition.MouseDown -= this.picMovePosition_MouseDown;
                this.picMovePosition.MouseMove -= this.picMovePosition_MouseMove;
                this.picMovePosition.MouseUp -= this.picMovePosition_MouseUp;
                this.cmdBack.Click -= this.cmdBack_Click;

                this.panelDraw.Resize -= this.panelDraw_Resize;

                if (this.m_PipeNetworkDrawing != null)
                {
                    this.m_PipeNetworkDrawing.CleanUp();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Buttons

        private void cmdBack_Click(Object sender, EventArgs e)
        {
            // After navigating back, the key is cleared, so a second click does nothing until
            // ShowSection records a new previous section.
            if (this.m_LastSectionKey.HasValue)
            {
                WCMediator.GetInstance().OnSectionClick(sender, this.m_LastSectionKey.Value, m_WCProject);
                this.m_LastSectionKey = null;
            }
        }
        #endregion

        #region Mouse-Functions

        /// <summary>
        /// Steuert Maus-Move des PositionMovers-Events.
        /// </summary>
        private void picMovePosition_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_IsMovingPosition)
            {
               
                // A move with the left button up during a drag ends the drag, just like MouseUp,
                // but without a final reposition or mediator report.
                if (e.Button != MouseButtons.Left)
                {
                    this.m_IsMovingPosition = false;
                    this.picMovePosition.BackColor = this.m_ColorRed;
                    this.panelDraw.Cursor = Cursors.Default;
                    this.m_LastStopReposition = System.DateTime.Now;
                    this.m_movingPositionType = "";
                }
                else
                {
                    this.m_movingPositionType = "MOVE";
                    // e.Y is relative to the marker, so Top + e.Y gives the panel y; for example
                    // Top 134 and e.Y 10 give y = 141, and the marker Top becomes 131 after
                    // centring.
                    this.RepositionPositioner(this.picMovePosition.Top + e.Y - 3);
                }
            }
        }

        /// <summary>
        /// Steuert MouseDown des PositionMovers-Events.
        /// </summary>
        private void picMovePosition_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.m_IsMovingPosition)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The flag is set before repositioning so the "MOUSEDOWN" call bypasses the
                    // unchanged-y check and is reported to the mediator.
                    this.m_IsMovingPosition = true;
                    this.picMovePosition.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
                    this.panelDraw.Cursor = Cursors.Hand;
                    this.m_movingPositionType = "MOUSEDOWN";
                    this.RepositionPositioner(this.picMovePosition.Top + e.Y - 3);
                }
            }
        }

        /// <summary>
        /// Steuert MouseUp des PositionMovers-Events.
        /// </summary>
        private void picMovePosition_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_IsMovingPosition)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.picMovePosition.BackColor = this.m_ColorRed;
                    this.panelDraw.Cursor = Cursors.Default;
                    this.m_LastStopReposition = System.DateTime.Now;

                    // Index 0 brings the marker to the front of the panel's z-order.
                    this.panelDraw.Controls.SetChildIndex(this.picMovePosition, 0);
                    // The release is reported while m_IsMovingPosition is still true; clearing the
                    // flag first would suppress the "MOUSEUP" report.
                    this.m_movingPositionType = "MOUSEUP";
                    this.RepositionPositioner(this.picMovePosition.Top + e.Y - 3);
                    this.m_movingPositionType = "";
                    this.m_IsMovingPosition = false;
                }
            }
        }
        #endregion

        #region Resize-Function

        /// <summary>
        /// Steuert Resize des Positioners und der Rechtecke, die die Sections darstellen.
        /// </summary>
        private void panelDraw_Resize(object sender, EventArgs e)
        {
            // Nothing to lay out until ShowSection has created the drawing.
            if (this.m_PipeNetworkDrawing == null) return;   
            //--
            this.lblCurrentPosition.Left = this.panelDraw.Width - this.lblCurrentPosition.Width;
            this.picMovePositionLine.Width = this.panelDraw.Width;

            if (this.m_CurrentSectionKey.HasValue)
            {
                // Redraws the current section for the new size, passing null where ShowSection
                // passes its observation list.
                this.m_PipeNetworkDrawing.DrawSection(this.m_CurrentSectionKey.Value, null);
            }

            // Converts the stored distance back to a y for the resized drawing; SetCurrentDistance
            // skips this while a drag is running.
            this.SetCurrentDistance(this.m_RepositionLastDistance);
        }
        #endregion

        #endregion

        #region PipeNetwork-Functions
        /// <summary>
        ///  Initialisiert/Löscht das PipeNetwork.
        ///  Wenn loadData auf true gesetzt wird, dann wird das gesamte PipeNetwork aus der Datenbank des angegebenen Projektes geladen,
        ///  ansonsten wird nur ein leeres PipeNetwork initialisiert.
        /// </summary>
        public void InitializePipeNetwork(Boolean loadData = false)
        {
            // Always replaces the network, so every section added earlier is dropped.
            this.m_PipeNetwork = new PipeNetwork();

            if (!loadData)
            {
                return;
            }

            this.m_PipeNetwork.InitializePipeNetwork();
        }

        /// <summary>
        /// Fügt ein einzelne Section in das das PipeNetwork vor/hinter einem bestehenden versorgenden Node ein. 
        /// Hier wird noch keine spätere Verbindung an den versorgenden Node definiert.
        /// Wenn fromNodeIsStart auf true gesetzt wird kommt die einzelne Section vor dem versorgenden Node ins PipeNetwork, 
        /// ist es auf false gesetzt so wird sie hinter den Node gesetzt.
        /// </summary>
        /// <param name="section">Die einzufügende SECTION Klasse, mit gefüllten ID, OBJ_PK, und SECTIONHGT-Properties.</param>
        public void AddSingleSection(SECTION section, Boolean? fromNodeIsStart)
        {
            // Clearing first means GetCurrentSection only finds this section, not ones added
            // before it.
            this.m_currentSectionObj.Clear();
            this.m_currentSectionObj[section.OBJ_PK] = section;

            this.m_PipeNetwork.AddSingleSection(section, fromNodeIsStart);
        }

        /// <summary>
        ///  Gibt die aktuelle Section-Klasse zurück, oder null wenn keine Section aktuell ist.
        /// </summary>
        public global::TORLATIX.WinCan.Data.EF.SECTION GetCurrentSection()
        {
            if (!this.m_CurrentSectionKey.HasValue) return null;

            global::TORLATIX.WinCan.Data.EF.SECTION ret;

            // Returns null when the shown section is not the one most recently passed to
            // AddSingleSection.
            if (this.m_currentSectionObj.TryGetValue(this.m_CurrentSectionKey.Value, out ret))
                return ret;
            return null;
        }
        #endregion

        #region Functions

        private void InitializePipeNetworkDrawing(WCProject wcProject)
        {
            this.m_PipeNetworkDrawing = new PipeNetworkDrawing(this.m_PipeNetwork, this.panelDraw,this.m_WCProject, this.m_SectionDrawing );
            
            this.m_PipeNetworkDrawing.Settings.Padding(5);
            // Set after the uniform padding of 5, so only the left edge becomes 30.
            this.m_PipeNetworkDrawing.Settings.PaddingLeft = 30f;
        }

        /// <summary>
        /// Stellt die Markierung an der Stelle in der Haltung auf diesem Zeitpunkt HDM oder dem Startup.
        /// </summary>
        public void SetCurrentDistance(float distance)
        {
            if (this.m_PipeNetworkDrawing == null)
            {
                return;
            }

            if (!this.m_IsMovingPosition)
            {
                // Passing the distance along makes the label show that exact value instead of one
                // recomputed from the truncated pixel y.
                this.RepositionPositioner(this.m_PipeNetworkDrawing.GetYPositionFromUnit(distance),distance);
            }
        }

        /// <summary>
        /// Positioniert den Positioner mit der Line auf eine Position in y-Richtung, übergeben wird eine float-Wert für dafür
        /// </summary>
        private void RepositionPositioner(float y, float? distance = null)
        {
            // The cast truncates toward zero, so 141.7 becomes 141.
            this.RepositionPositioner((int)y, distance);
        }

        /// <summary>
        /// Positioniert den Positioner mit der Line auf eine Position in y-Richtung
        /// </summary>
        private void RepositionPositioner(int y, float? distance = null)
        {
 
            // Press and release always reposition; otherwise an unchanged y returns early, which
            // drops repeated move events and repeated SetCurrentDistance calls for the same pixel.
            if (this.m_IsMovingPosition &&
                (this.m_movingPositionType == "MOUSEDOWN" || 
                 this.m_movingPositionType == "MOUSEUP"))
            {
                // Beim Drücken und Loslassen immer neu positionieren.
            }
            else if (y.Equals(this.m_RepositionLastY))
            {
                return;
            }

            float currDistance = 0;
            this.m_RepositionLastY = y;
            // Centres the marker on y; with its height of 20, y = 141 gives Top = 131.
            this.picMovePosition.Top = y - (this.picMovePosition.Height / 2);
            this.picMovePositionLine.Top = y;
            this.picMovePositionLine.Width = this.panelDraw.Width;

            if (this.m_PipeNetworkDrawing != null)
            {
                // An explicit distance wins; without one the pixel y is converted to a distance by
                // the drawing.
                currDistance = (distance == null) ? this.m_PipeNetworkDrawing.GetUnitPositionFromY(y) : (float)distance;
                this.m_RepositionLastDistance = currDistance;
                // The m is a literal suffix, so 3.456 is shown as 3.46m with the current culture's
                // decimal separator.
                this.lblCurrentPosition.Text = currDistance.ToString("0.00m");
            }

            // The label sits just above the line and right-aligned in the panel.
            this.lblCurrentPosition.Top = y - this.lblCurrentPosition.Height;
            this.lblCurrentPosition.Left = this.panelDraw.Width - this.lblCurrentPosition.Width;
            this.lblCurrentPosition.Refresh();
           
            if (this.m_IsMovingPosition)
            {
                // Sent only during a drag, for example with the name
                // "Global_OSD_SetPositionByDistance_MOVE"; the marker only becomes visible in
                // ShowSection after m_CurrentSectionKey is set, so .Value has a key here.
                WCMediator.GetInstance().OnDistanceChanged(this, currDistance, 0f, "Global_OSD_SetPositionByDistance_" + this.m_movingPositionType,this.m_CurrentSectionKey.Value, m_WCProject);
            }
        }

        /// <summary>
        /// Löscht/Zurücksetzt die Daten von der Haltung.
        /// </summary>
        public void ResetGraphic()
        {
            if (this.m_PipeNetworkDrawing != null)
            {
                this.m_PipeNetworkDrawing.ResetGraphic();
            }
        }
        #endregion

        #region SectionDrawing

        /// <summary>
        /// Zeigt entweder durch session_key oder wc_section_key die Section im Diagramm.
        /// </summary>
        public void ShowSection(System.Guid key, List<object> observationList)
        {
            Section section;

            // An unknown key, or a network that was never initialized, leaves the view unchanged.
            if (this.m_PipeNetwork == null ||
                !this.m_PipeNetwork.AllSections.TryGetValue(key, out section))
            {
                return;
            }

            if (this.m_PipeNetworkDrawing == null)
            {
                this.InitializePipeNetworkDrawing(m_WCProject);
            }

            // Showing the same section again keeps the earlier back target.
            if (key != this.m_CurrentSectionKey)
            {
                this.m_LastSectionKey = this.m_CurrentSectionKey;
                this.m_CurrentSectionKey = key;
            }

            // Only the first element's type is checked; a list whose first item is not SECOBS is
            // replaced by an empty list, and observationList must not be null because Count is
            // read here.
            if (observationList.Count > 0 &&
                !observationList[0].GetType().Equals(typeof(SECOBS))) observationList = new List<object>();
            this.m_PipeNetworkDrawing.DrawSection(key, observationList);
            // Resets the marker to distance 0; no drag is active, so nothing is reported to the
            // mediator.
            this.RepositionPositioner(this.m_PipeNetworkDrawing.GetYPositionFromUnit(0));
            this.cmdBack.Enabled = this.m_LastSectionKey.HasValue;

            // On the first shown section the marker is made visible, and the line starts at the
            // marker's right edge (0 + 18 = 18 with the designer sizes).
            if (!this.picMovePosition.Visible)
            {
                this.picMovePosition.Visible = true;
                this.picMovePositionLine.Left = this.picMovePosition.Left + this.picMovePosition.Width;
                this.picMovePositionLine.Visible = true;
                this.lblCurrentPosition.Visible = true;
            }
        }

        #endregion

        #region Designer Def
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Panel panelDrawFrame;
        private System.Windows.Forms.Panel panelDraw;
        private System.Windows.Forms.PictureBox picMovePosition;
        private System.Windows.Forms.PictureBox picMovePositionLine;
        private System.Windows.Forms.Label lblCurrentPosition;
        private System.Windows.Forms.Button cmdBack;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualPipe));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.cmdBack = new System.Windows.Forms.Button();
            this.panelDrawFrame = new System.Windows.Forms.Panel();
            this.panelDraw = new System.Windows.Forms.Panel();
            this.lblCurrentPosition = new System.Windows.Forms.Label();
            this.picMovePosition = new System.Windows.Forms.PictureBox();
            this.picMovePositionLine = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.panelDrawFrame.SuspendLayout();
            this.panelDraw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMovePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMovePositionLine)).BeginInit();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.cmdBack);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.panelDrawFrame);
            this.splitMain.Size = new System.Drawing.Size(254, 349);
            this.splitMain.SplitterDistance = 25;
            this.splitMain.SplitterWidth = 3;
            this.splitMain.TabIndex = 0;
            // 
            // cmdBack
            // 
            this.cmdBack.Image = ((System.Drawing.Image)(resources.GetObject("cmdBack.Image")));
            this.cmdBack.Location = new System.Drawing.Point(1, 0);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(26, 26);
            this.cmdBack.TabIndex = 9;
            this.cmdBack.UseVisualStyleBackColor = true;
            // 
            // panelDrawFrame
            // 
            this.panelDrawFrame.Controls.Add(this.panelDraw);
            this.panelDrawFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDrawFrame.Location = new System.Drawing.Point(0, 0);
            this.panelDrawFrame.Margin = new System.Windows.Forms.Padding(2);
            this.panelDrawFrame.Name = "panelDrawFrame";
            this.panelDrawFrame.Size = new System.Drawing.Size(254, 321);
            this.panelDrawFrame.TabIndex = 0;
            // 
            // panelDraw
            // 
            this.panelDraw.BackColor = System.Drawing.Color.White;
            this.panelDraw.Controls.Add(this.lblCurrentPosition);
            this.panelDraw.Controls.Add(this.picMovePosition);
            this.panelDraw.Controls.Add(this.picMovePositionLine);
            this.panelDraw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDraw.Location = new System.Drawing.Point(0, 0);
            this.panelDraw.Margin = new System.Windows.Forms.Padding(2);
            this.panelDraw.Name = "panelDraw";
            this.panelDraw.Size = new System.Drawing.Size(254, 321);
            this.panelDraw.TabIndex = 0;
            // 
            // lblCurrentPosition
            // 
            this.lblCurrentPosition.AutoSize = true;
            this.lblCurrentPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentPosition.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(32)))), ((int)(((byte)(14)))));
            this.lblCurrentPosition.Location = new System.Drawing.Point(216, 150);
            this.lblCurrentPosition.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentPosition.Name = "lblCurrentPosition";
            this.lblCurrentPosition.Size = new System.Drawing.Size(28, 13);
            this.lblCurrentPosition.TabIndex = 4;
            this.lblCurrentPosition.Text = "0.00m";
            this.lblCurrentPosition.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblCurrentPosition.Visible = false;
            // 
            // picMovePosition
            // 
            this.picMovePosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(32)))), ((int)(((byte)(14)))));
            this.picMovePosition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMovePosition.Location = new System.Drawing.Point(0, 134);
            this.picMovePosition.Margin = new System.Windows.Forms.Padding(2);
            this.picMovePosition.Name = "picMovePosition";
            this.picMovePosition.Size = new System.Drawing.Size(18, 20);
            this.picMovePosition.TabIndex = 2;
            this.picMovePosition.TabStop = false;
            this.picMovePosition.Visible = false;
            // 
            // picMovePositionLine
            // 
            this.picMovePositionLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(32)))), ((int)(((byte)(14)))));
            this.picMovePositionLine.Location = new System.Drawing.Point(0, 143);
            this.picMovePositionLine.Margin = new System.Windows.Forms.Padding(2);
            this.picMovePositionLine.Name = "picMovePositionLine";
            this.picMovePositionLine.Size = new System.Drawing.Size(247, 2);
            this.picMovePositionLine.TabIndex = 3;
            this.picMovePositionLine.TabStop = false;
            this.picMovePositionLine.Visible = false;
            // 
            // VisualPipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "VisualPipe";
            this.Size = new System.Drawing.Size(254, 349);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.panelDrawFrame.ResumeLayout(false);
            this.panelDraw.ResumeLayout(false);
            this.panelDraw.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMovePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMovePositionLine)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        }
}




namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using TORLATIX.WinCan;
    using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Data;
    using global::TORLATIX;

    /// <summary>
    /// Eine konkrete Implementierung von wicGraphics die für das Zeichnen in jeegliche einem System.Windows.Forms Control verwendet wird.
    /// </summary>

    public class WCGraphicsScreen : WCGraphicsWinForms
    {
        #region Constructors and Initialization

        public WCGraphicsScreen(System.Drawing.Graphics g, WCProject wcProject) : base(g)
        {
            this.m_WCProject = null;
            this.m_highlightRegions = new List<WCHighLightRegion>();
            this.m_WCProject = wcProject;

            // The base class keeps this factory; given a sender, it returns an action that reports
            // a clicked region as a section click.
            this.m_GetOnSectionClickCallback = this.GetOnSectionClickCallback;
        }
        #endregion

        #region Variables

        protected List<WCHighLightRegion> m_highlightRegions;
        protected WCProject m_WCProject;
        #endregion

        #region Methods

        public override void DrawStart()
        {
            // Regions are rebuilt for each draw, so stale areas from an earlier drawing cannot be
            // hit.
            this.m_highlightRegions.Clear();
        }

        public override void AddHighLightRegion(WCHighLightRegion hl)
        {
            // Inserting at the front makes the most recently added region win where regions
            // overlap; if A is added before B, B is found first.
            this.m_highlightRegions.Insert(0, hl);
        }
       
        public override WCHighLightRegion GetHighLightRegion(int x, int y)
        {
            foreach (WCHighLightRegion hl in this.m_highlightRegions)
            {
                // The first region containing the point decides the result; if its Tag is null the
                // search stops and returns null, even if an older region underneath has a tag.
                if (hl.PointInside(x, y))
                    return hl.Tag == null ? null : hl;
            }
            return null;
        }
        #endregion

        #region CallBacks

        /// <summary>
        /// das callme der rechteckigen unsichtbarnen Section feldern -> Event assoziieren
        /// </summary>
        /// <returns></returns>
        protected Action<WCHighLightRegion> GetOnSectionClickCallback(object sender)
        {
            return delegate(WCHighLightRegion region)
            {
                // Tag must hold a boxed Guid, or this cast throws InvalidCastException.
                WCMediator.GetInstance().OnSectionClick(sender, (System.Guid)region.Tag, this.m_WCProject);
            };
        }
        #endregion
    }
}
