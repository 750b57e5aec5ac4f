/*
 * Lets the user choose which media of a single observation to delete, and whether to delete the
 * observation itself as well. The constructor loads the translated captions first.
 * InitializeObservation, which must be called before the dialog is shown, then uses those captions
 * to fill the list with five fixed slots and tick them all. On OK, each ticked list index is
 * mapped to a media type string. The first non-deleted media record of that type on the
 * observation is removed through the project, and the observation is removed last if "delete all"
 * is ticked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using System.Data.Objects.DataClasses;
using TORLATIX.WinCan.Data.EF;



namespace TORLATIX.App.WinCan.VX
{
  public class DeleteMediaDialog : Form
  {
    /// <summary>
    /// Used as the key namespace for every Translation.Txt lookup in this dialog.
    /// </summary>
    static private string CLASS_NAME = "TORLATIX.App.WinCan.VX.DeleteMediaDialog";
    /// <summary>
    /// Only observations whose exact runtime type is SECOBS or NODOBS have media looked up on OK.
    /// </summary>
    private EntityObject m_Observation;
    /// <summary>
    /// Captions filled by InitializeLanguage and used by InitializeObservation as list item texts.
    /// </summary>
    private String m_TextPhoto;
    private String m_TextVideo;
    private String m_TextScanEx;
    private String m_TextLaserScan;
    private TORLATIX.WinCan.WCProject m_WCProject;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.CheckedListBox lstDelMedia;
    private System.Windows.Forms.CheckBox chkDelObservation;
    private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
    private TORLATIX.Core.UI.ButtonOK buttonOK1;


    public DeleteMediaDialog()
    {
      m_Observation = null;
      m_TextPhoto = "";
      m_TextVideo = "";
      m_TextScanEx = "";
      m_TextLaserScan = "";
      m_WCProject = null;

      InitializeComponent();
      // At runtime the button texts are cleared so only their images show, and OK is enabled over
      // the designer's Enabled = false.
      if (!this.DesignMode)
      {
        buttonOK1.Enabled = true;
        buttonOK1.Text = "";
        buttonCancel1.Text = "";
        InitializeLanguage();
        InitializeEventHandlers();
      }
    }

    private void InitializeLanguage()
    {
      Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TitlePhotoVideo", "Wähle Mediendateien");
      chkDelObservation.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DeleteMediaCheckbox", "Alle löschen");
      m_TextPhoto = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TextPhoto", "Foto");
      m_TextVideo = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TextVideo", "Video");
      m_TextScanEx = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TextScanEx", "Gelochtem Scan");
      m_TextLaserScan = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TextScan", "Scan");
    }

    private void InitializeEventHandlers()
    {
      chkDelObservation.CheckedChanged += new EventHandler(chkDelObservation_CheckedChanged);
    }

    /// <summary>
    /// Each call appends five more items, so a second call would duplicate the list. Checked starts
    /// false, so setting it to true raises CheckedChanged, which ticks all five items.
    /// </summary>
    public void InitializeObservation(EntityObject obs, TORLATIX.WinCan.WCProject wcProject)
    {
      m_WCProject = wcProject;
      m_Observation = obs;

      lstDelMedia.Items.Add(m_TextPhoto + " 1");
      lstDelMedia.Items.Add(m_TextPhoto + " 2");
      lstDelMedia.Items.Add(m_TextVideo);
      lstDelMedia.Items.Add(m_TextScanEx);
      lstDelMedia.Items.Add(m_TextLaserScan);

      chkDelObservation.Checked = true;
    }

    /// <summary>
    /// Copies the checkbox state to every list item, so unticking it clears the whole list.
    /// </summary>
    private void chkDelObservation_CheckedChanged(object sender, EventArgs e)
    {
      for (int i = 0; i < lstDelMedia.Items.Count; i++)
      {
        lstDelMedia.SetItemChecked(i, chkDelObservation.Checked);
      }
    }
    
    private void buttonOK1_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      this.Enabled = false;

      String mmType = "";
      EntityObject mediaMeta = null;
      for (int i = 0; i < lstDelMedia.Items.Count; i++)
      {
        if (lstDelMedia.GetItemChecked(i))
        {
          mmType = "";
          // The index order must match the Add order in InitializeObservation. For example, index
          // 2 is the Video caption and maps to "Video 1".
          switch (i)
          {
            case 0:
              mmType = "Photo 1";
              break;
            case 1:
              mmType = "Photo 2";
              break;
            case 2:
              mmType = "Video 1";
              break;
            case 3:
              mmType = "ScanMesh 1";
              break;
            case 4:
              mmType = "LaserScan 1";
              break;
          }
          if (mmType != "")
          {
            mediaMeta = null;
            // The exact-type comparison does not match subclasses. If neither type matches,
            // mediaMeta stays null and nothing is deleted for this slot.
            if (m_Observation.GetType().Equals(typeof(SECOBS)))
            {
              // Records with OMM_Deleted set are skipped, and only the first matching record is
              // taken.
              mediaMeta = ((SECOBS)m_Observation).SECOBSMM.Where(item => item.OMM_Deleted == null && item.OMM_Type == mmType).FirstOrDefault();
            }
            else if (m_Observation.GetType().Equals(typeof(NODOBS)))
            {
              mediaMeta = ((NODOBS)m_Observation).NODOBSMM.Where(item => item.OMM_Deleted == null && item.OMM_Type == mmType).FirstOrDefault();
            }
            if (mediaMeta != null)
            {
              m_WCProject.DeleteObject(mediaMeta, true, false);
            }
          }
        }
      }
      // Runs after the media loop, so the selected media are deleted before their observation.
      if (chkDelObservation.Checked)
      {
        m_WCProject.DeleteObject(m_Observation, true, false);
      }


      Cursor.Current = Cursors.Default;
      this.Enabled = true;

      // Because buttonOK1 has DialogResult.OK, ShowDialog returns OK after this.
      Close();
    }
    
    private void buttonCancel1_Click(object sender, EventArgs e)
    {
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteMediaDialog));
      this.lstDelMedia = new System.Windows.Forms.CheckedListBox();
      this.chkDelObservation = new System.Windows.Forms.CheckBox();
      this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
      this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
      this.SuspendLayout();
      // 
      // lstDelMedia
      // 
      this.lstDelMedia.FormattingEnabled = true;
      this.lstDelMedia.Location = new System.Drawing.Point(12, 32);
      this.lstDelMedia.Name = "lstDelMedia";
      this.lstDelMedia.Size = new System.Drawing.Size(300, 139);
      this.lstDelMedia.TabIndex = 0;
      // 
      // chkDelObservation
      // 
      this.chkDelObservation.AutoSize = true;
      this.chkDelObservation.Location = new System.Drawing.Point(12, 12);
      this.chkDelObservation.Name = "chkDelObservation";
      this.chkDelObservation.Size = new System.Drawing.Size(80, 17);
      this.chkDelObservation.TabIndex = 1;
      this.chkDelObservation.Text = "Alle löschen";
      this.chkDelObservation.UseVisualStyleBackColor = true;
      // 
      // buttonCancel1
      // 
      this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
      this.buttonCancel1.Location = new System.Drawing.Point(164, 184);
      this.buttonCancel1.Margin = new System.Windows.Forms.Padding(2);
      this.buttonCancel1.Name = "buttonCancel1";
      this.buttonCancel1.Size = new System.Drawing.Size(78, 36);
      this.buttonCancel1.TabIndex = 5;
      this.buttonCancel1.Text = "Cancel";
      this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonCancel1.UseVisualStyleBackColor = true;
      this.buttonCancel1.Click += new System.EventHandler(this.buttonCancel1_Click);
      // 
      // buttonOK1
      // 
      this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK1.Enabled = false;
      this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
      this.buttonOK1.Location = new System.Drawing.Point(86, 184);
      this.buttonOK1.Margin = new System.Windows.Forms.Padding(2);
      this.buttonOK1.Name = "buttonOK1";
      this.buttonOK1.Size = new System.Drawing.Size(75, 36);
      this.buttonOK1.TabIndex = 4;
      this.buttonOK1.Text = "OK";
      this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonOK1.UseVisualStyleBackColor = true;
      this.buttonOK1.Click += new System.EventHandler(this.buttonOK1_Click);
      // 
      // DeleteMediaDialog
      // 
      this.AcceptButton = this.buttonOK1;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel1;
      this.ClientSize = new System.Drawing.Size(326, 231);
      this.Controls.Add(this.buttonCancel1);
      this.Controls.Add(this.buttonOK1);
      this.Controls.Add(this.chkDelObservation);
      this.Controls.Add(this.lstDelMedia);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DeleteMediaDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "DeleteMediaDialog";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
