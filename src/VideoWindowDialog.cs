/*
 * Shows a video container in its own window. The container is the one passed to the constructor,
 * otherwise the application's main video container lifted out of its parent, otherwise a new one.
 * When the form closes, a borrowed main container is moved back to its original parent and its
 * dialog flag cleared; a passed-in or newly made container is not moved back. Escape closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public class VideoWindowDialog : Form
    {
        /// <summary>
        /// Parent the main container was taken from; stays null unless InitializeVideoContainer
        /// borrowed it, and its null check decides whether FormClosing restores anything.
        /// </summary>
        Control m_OriginalVideoContainer;
        VideoContainer m_CtrlVideoContainer;
        private IContainer components;
        private Panel panelVideoContainer;

        public VideoWindowDialog()
        {
            m_OriginalVideoContainer = null;
            m_CtrlVideoContainer = null;
            components = null;
            this.Initialize();
        }

        public VideoWindowDialog(VideoContainer videoContainer)
        {
            m_OriginalVideoContainer = null;
            m_CtrlVideoContainer = null;
            components = null;
            m_CtrlVideoContainer = videoContainer;
            this.Initialize();
        }

        private void Initialize()
        {
            this.InitializeComponent();

            // In design mode only the designer layout is built; no handlers are attached and no
            // container is placed.
            if (!this.DesignMode)
            {
                this.Text = "TORLATIX.WinCan VideoDialog";
                this.InitializeEventHandlers();
                this.InitializeVideoContainer();
            }
        }

        private void InitializeEventHandlers()
        {
            KeyDown += new KeyEventHandler(this.VideoWindowDialog_KeyDown);
            Activated += new EventHandler(this.VideoWindowDialog_Activated);
            Deactivate += new EventHandler(this.VideoWindowDialog_Deactivate);
            FormClosing += new FormClosingEventHandler(this.VideoWindowDialog_FormClosing);
        }

        private void VideoWindowDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // restore old parent
            if (m_OriginalVideoContainer != null)
            {
                // Moves the borrowed container back under the control it came from and clears
                // ObsVideoDialogActive, undoing InitializeVideoContainer.
                panelVideoContainer.Controls.Remove(m_CtrlVideoContainer);
                m_OriginalVideoContainer.Controls.Add(m_CtrlVideoContainer);
                m_CtrlVideoContainer.ObsVideoDialogActive = false;
                m_CtrlVideoContainer.Visible = true;
            }
        }

        private void VideoWindowDialog_Deactivate(object sender, EventArgs e)
        {
        }

        private void VideoWindowDialog_Activated(object sender, EventArgs e)
        {
        }

        private void InitializeVideoContainer()
        {
            if (m_CtrlVideoContainer == null)
            {
                if (Super.MainVideoContainer != null)
                {
                    // Initialize with main video controller
                    m_CtrlVideoContainer = Super.MainVideoContainer;
                    // Assumes the main container currently has a parent; remembering it lets
                    // FormClosing put it back there.
                    m_OriginalVideoContainer = m_CtrlVideoContainer.Parent;
                    m_OriginalVideoContainer.Controls.Remove(m_CtrlVideoContainer);
                }
                else
                {
                    m_CtrlVideoContainer = new VideoContainer();
                }
            }
            // Sizes the window to the container before docking it, so a 640x480 container opens a
            // 640x480 client area rather than the designer's 369x323.
            this.ClientSize = new Size(m_CtrlVideoContainer.Width, m_CtrlVideoContainer.Height);
            this.panelVideoContainer.Controls.Add(m_CtrlVideoContainer);
            m_CtrlVideoContainer.Dock = DockStyle.Fill;
            m_CtrlVideoContainer.Visible = true;
            m_CtrlVideoContainer.ObsVideoDialogActive = true;
        }

        private void VideoWindowDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches this handler even when a
            // child control has focus.
            if (e.KeyCode.Equals(Keys.Escape))
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VideoWindowDialog));
            this.panelVideoContainer = new Panel();
            this.SuspendLayout();
            this.panelVideoContainer.Dock = DockStyle.Fill;
            this.panelVideoContainer.Location = new Point(0, 0);
            this.panelVideoContainer.Margin = new Padding(2);
            this.panelVideoContainer.Name = "panelVideoContainer";
            this.panelVideoContainer.Size = new Size(369, 323);
            this.panelVideoContainer.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(369, 323);
            this.Controls.Add(this.panelVideoContainer);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Margin = new Padding(2);
            this.MinimizeBox = false;
            this.Name = "VideoWindowDialog";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "VideoWindowDialog";
            this.ResumeLayout(false);
        }
    }
}
