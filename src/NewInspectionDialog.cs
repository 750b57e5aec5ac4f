/*
 * Shows a dialog that creates an inspection for a section in one of three ways: an empty
 * inspection, a copy of an existing inspection with its direction flipped, or a merge of two
 * abandoned inspections of the section. Setup caches the writable INS_ and OBS_ properties by
 * reflection, wires the handlers and lists the abandoned inspections that can be merged. The OK
 * click acts on the checked radio button. The merge copies the observations of both inspections
 * into the new one, mirroring those of the second, then sets the section length and commits.
 * Callers read the result through NewInspection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

using TORLATIX.Core;
using TORLATIX.Core.UI;

using TORLATIX.WinCan;
using TORLATIX.WinCan.WinFormsControls;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX
{
    public class NewInspectionDialog : Form
    {
        private SECTION m_SourceSection = null;
        /// <summary>
        /// Optional inspection to copy from; when null the opposite-direction option stays
        /// disabled.
        /// </summary>
        private SECINSP m_SourceInspection = null;

        /// <summary>
        /// Set by cmdOk_Click. Stays null after Cancel, or when the merge does not run because the
        /// checked-row count or the length text is not valid.
        /// </summary>
        private SECINSP m_TheNewInspection = null;

        /// <summary>
        /// Writable SECINSP properties with the INS_ prefix, minus the key INS_PK, so copying never
        /// overwrites the new object's identity.
        /// </summary>
        private List<PropertyInfo> m_inspectionPropertiesRW = null;
        /// <summary>
        /// Same filter for SECOBS: OBS_ properties minus OBS_PK.
        /// </summary>
        private List<PropertyInfo> m_secobsPropertiesRW = null;

        private System.ComponentModel.IContainer components = null;
        private ButtonCancel cmdCancel;
        private ButtonOK cmdOk;
        private RadioButton optNew;
        private RadioButton optFromOppositeDirection;
        private RadioButton optCombine;
        private Panel pnlCombine;
        private TextBox txtNewLength;
        private Label lblTotalLength;
        private Label lblSelectToCombine;
        private ListView lvwCombine;
        private ColumnHeader colFlow;
        private ColumnHeader colLength;
        private ColumnHeader colName;
        private TextBox txtSectionLength;
        private Label lblSectionLength;

        public NewInspectionDialog(SECTION section, SECINSP insp=null)
        {
            m_SourceSection = section;
            m_SourceInspection = insp;
            Initialize();
        }

        private void Initialize()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // Built once per dialog and reused by every copyPropertiesRW call.
                m_inspectionPropertiesRW = typeof(SECINSP).GetProperties().Where(item => item.Name.StartsWith("INS_") && item.Name.ToUpper() != "INS_PK" && item.CanRead && item.CanWrite).ToList();
                m_secobsPropertiesRW = typeof(SECOBS).GetProperties().Where(item => item.Name.StartsWith("OBS_") && item.Name.ToUpper() != "OBS_PK" && item.CanRead && item.CanWrite).ToList();

                InitializeLanguage();

                InitializeEventHandlers();

                optFromOppositeDirection.Enabled = m_SourceInspection != null;
                optNew.Checked = true;

                // ShowInspectionsToCombine first disables the combine option and panel, so both
                // stay off unless enough candidates are found.
                ShowInspectionsToCombine();

                if (m_SourceSection != null)
                {
                    txtSectionLength.Text = formatDistance( m_SourceSection.OBJ_Length);
                }
            }
        }

        private void InitializeLanguage()
        {
            Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "Frm", "New inspection");

            // Text is cleared, so these buttons show only their images.
            cmdCancel.Text = string.Empty;
            cmdOk.Text = string.Empty;
            optNew.Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "optNew", "Helt ny inspektion");
            optFromOppositeDirection.Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "optFromOppositeDirection", "Baseret på eksisterende - modsat retning");
            optCombine.Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "optCombine", "Kombiner afbrudte");

            lblSelectToCombine.Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "lblSelectToCombine", "Valg inspektioner der kombineres");
            lblTotalLength.Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "lblTotalLength", "Total længde");
            lblSectionLength.Text = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "lblSectionLength", "Objektets længde");
        }

        private void InitializeEventHandlers()
        {
            // The KeyPress filter keeps txtNewLength to text that parses as a number.
            txtNewLength.KeyPress += new KeyPressEventHandler(txtNewLength_KeyPress);
            optNew.CheckedChanged += Option_CheckedChanged;
            optFromOppositeDirection.CheckedChanged += Option_CheckedChanged;
            optCombine.CheckedChanged += Option_CheckedChanged;
            lvwCombine.ItemChecked += lvwCombine_ItemChecked;
            txtNewLength.GotFocus += txtNewLength_GotFocus;
        }

        /// <summary>
        /// Lists the section's inspections that are not deleted and are marked abandoned, newest
        /// start date first. The combine option is enabled only for two or more, so zero or one
        /// leaves it disabled. Each row's Tag holds its inspection for Combine.
        /// </summary>
        private void ShowInspectionsToCombine()
        {
            optCombine.Enabled = false;
            pnlCombine.Enabled = false;

            if (m_SourceSection == null)
                return;

            // Loads the related collection first, so the query below sees all of the section's
            // inspections.
            if( !m_SourceSection.SECINSP.IsLoaded)
            {
                m_SourceSection.SECINSP.Load();
            }

            // Indsætter kun de afbrudte inspektioner
            List<SECINSP> insps = m_SourceSection.SECINSP.Where(item => !item.INS_Deleted.HasValue && ((bool)item.V_INS_Abandoned==true)).OrderByDescending(item => item.INS_StartDate).ToList();

            if (insps.Count > 1)
            {
                optCombine.Enabled = true;
                foreach (SECINSP i in insps)
                {
                    String direction = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "Fwd", "Forward");

                    // Only direction 2 is shown as reverse; null and any other value show as
                    // forward.
                    if (i.INS_InspectionDir.HasValue && i.INS_InspectionDir == 2)
                        direction = Translation.Txt("TORLATIX.App.WinCan.VX.NewInspectionDialog", "Rew", "Reverse");

                    ListViewItem item = new ListViewItem();
                    item.Tag = i;
                    item.Text = formatDateISO(i.INS_StartDate);

                    item.SubItems.Add(direction);
                    // The length column is parsed back into a number by lvwCombine_ItemChecked, so
                    // it must stay numeric text.
                    item.SubItems.Add(formatDistance(i.INS_InspectedLength));
                    lvwCombine.Items.Add(item);
                }
            }
        }

        private String formatDateISO(DateTime? date)
        {
            if (!date.HasValue)
                return "<n/a>";

            // Minute precision on a 24-hour clock; a null date shows the placeholder instead.
            return date.Value.ToString("yyyy-MM-dd HH:mm");
        }

        private String formatDistance(decimal? distance)
        {
            if (!distance.HasValue)
                return "0";
            // A null value gives "0"; otherwise two decimals with grouping, e.g. 1234.5 gives
            // "1,234.50" where the comma groups thousands.
            return String.Format("{0:#,##0.00}", distance.Value);
        }

        private void txtNewLength_GotFocus(object sender, EventArgs e)
        {
            // Selects all text on focus, so typing replaces the suggested sum.
            txtNewLength.SelectionStart = 0;
            txtNewLength.SelectionLength = txtNewLength.Text.Length;
        }

        /// <summary>
        /// Suggests a total length only when exactly two rows are checked, e.g. 12.30 and 8.05 give
        /// 20.35. Any other count puts "0" in the box.
        /// </summary>
        private void lvwCombine_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            decimal? d = null;

            if (lvwCombine.CheckedItems.Count == 2)
            {
                decimal d1 = Convert.ToDecimal(lvwCombine.CheckedItems[0].SubItems[2].Text);
                decimal d2 = Convert.ToDecimal(lvwCombine.CheckedItems[1].SubItems[2].Text);
                d = d1 + d2;
            }

            txtNewLength.Text = formatDistance(d);
            // Focus moves only when a sum exists; the GotFocus handler then selects it for
            // overtyping.
            if (d.HasValue)
                txtNewLength.Focus();
        }

        /// <summary>
        /// Shared by all three options. The panel is enabled only through the combine option, and
        /// only while that option is enabled; its length is reset to "0".
        /// </summary>
        private void Option_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton opt = (RadioButton)sender;

            if (opt == optCombine )
            {
                if (optCombine.Enabled)
                {
                    pnlCombine.Enabled = true;
                    txtNewLength.Text = "0";
                }
            }
            else
            {
                pnlCombine.Enabled = false;
            }
        }

        /// <summary>
        /// Accepts a keystroke only if the current text with the character appended parses as a
        /// double, e.g. "12.5" + "x" is rejected. Control keys such as backspace always pass.
        /// </summary>
        private void txtNewLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            double sum = 0;
            if (char.IsControl(e.KeyChar))
            {
                // Tillader evt. bagspace
            }
            else if (!Double.TryParse(txtNewLength.Text + e.KeyChar, out sum))
            {
                // Marking the event handled and clearing the character both drop the key.
                e.Handled = true;
                e.KeyChar = '\0';
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler, so the disabled
            // form is not reused.
            this.Enabled = false;
            if (optNew.Checked)
            {
                // Both the empty and opposite-direction paths start from a fresh object under the
                // source section.
                m_TheNewInspection = (SECINSP)WCProject.CurrentProject.NewObject(typeof(SECINSP), m_SourceSection, m_SourceSection.V_OBJ_IsLateral);
            }
            else if (optFromOppositeDirection.Checked)
            {
                m_TheNewInspection = (SECINSP)WCProject.CurrentProject.NewObject(typeof(SECINSP), m_SourceSection, m_SourceSection.V_OBJ_IsLateral);
                // Copies every cached INS_ field from the source, then overrides direction and
                // progress below.
                copyPropertiesRW(m_SourceInspection, m_TheNewInspection, m_inspectionPropertiesRW);

                // Vendes retningen om
                if (m_TheNewInspection.INS_InspectionDir.HasValue)
                {
                    // 2 becomes 1, any other value becomes 2, and null stays null.
                    if (m_TheNewInspection.INS_InspectionDir == 2)
                        m_TheNewInspection.INS_InspectionDir = 1;
                    else
                        m_TheNewInspection.INS_InspectionDir = 2;
                }

                // Clears length and status flags, so the copy starts as a new, unfinished run.
                m_TheNewInspection.INS_InspectedLength = 0;
                m_TheNewInspection.V_INS_Abandoned = false;
                m_TheNewInspection.V_INS_Completed = false;
            }
            else if (optCombine.Checked)
            {
                Combine();
            }
        }

        /// <summary>
        /// Assigns each listed property's value from src to dest by reflection; both objects must
        /// be of the type the list was built from.
        /// </summary>
        private void copyPropertiesRW(object src, object dest, List<PropertyInfo> propertiesRW)
        {
            foreach (PropertyInfo item in propertiesRW)
            {
                 item.SetValue(dest, item.GetValue(src, null), null);
            }
        }

        /// <summary>
        /// Does nothing unless exactly two rows are checked and the length text parses as a
        /// decimal. CheckedItems follow list order, which is newest start date first. The first
        /// inspection supplies the header fields and its observations in order; the second's
        /// observations are appended in reverse order and mirrored.
        /// </summary>
        private void Combine()
        {
            decimal newLength = 0;
            int sortOrder = 0;

            if (lvwCombine.CheckedItems.Count == 2)
            {
                if (decimal.TryParse(txtNewLength.Text, out newLength))
                {
                    SECINSP insp1 = (SECINSP)lvwCombine.CheckedItems[0].Tag;
                    SECINSP insp2 = (SECINSP)lvwCombine.CheckedItems[1].Tag;

                    // Opret ny inspektion.
                    m_TheNewInspection = (SECINSP)WCProject.CurrentProject.NewObject(typeof(SECINSP), m_SourceSection, m_SourceSection.V_OBJ_IsLateral);
                    copyPropertiesRW(insp1, m_TheNewInspection, m_inspectionPropertiesRW);
                    m_TheNewInspection.INS_InspectedLength = newLength;

                    // The first inspection's observations keep their distance and sort order.
                    // sortOrder ends at the last one's value so the second pass continues from it,
                    // e.g. after 7 come 8, 9 and so on.
                    foreach (SECOBS obs in insp1.SECOBS.Where(item => !item.OBS_Deleted.HasValue).OrderBy(item => item.OBS_SortOrder))
                    {
                        SECOBS calcObs = obs;
                        SECOBS newObs = copySECOBStoNewInspection(calcObs);
                        newObs.OBS_DistanceToGo = newLength - newObs.OBS_Distance;
                        sortOrder = (int)calcObs.OBS_SortOrder;
                    }

                    foreach (SECOBS obs in insp2.SECOBS.Where(item => !item.OBS_Deleted.HasValue).OrderByDescending(item => item.OBS_SortOrder))
                    {
                        SECOBS calcObs = obs;
                        SECOBS newObs = copySECOBStoNewInspection(calcObs);
                        sortOrder++;
                        newObs.OBS_SortOrder = sortOrder;
                        newObs.OBS_ReverseInsp = 1 ;

                        // Mirrors the distance from the other end: with length 50 and distance 12,
                        // the new distance is 38 and the distance to go is 12.
                        newObs.OBS_Distance = newLength - calcObs.OBS_Distance;
                        newObs.OBS_DistanceToGo = newLength - newObs.OBS_Distance;

                        // Spejlvend vinkelindikeringer
                        if (calcObs.OBS_ClockPos1.HasValue && calcObs.OBS_ClockPos2.HasValue)
                        {
                            // Swaps and mirrors the range, e.g. positions 2 to 5 become 7 to 10,
                            // keeping the start before the end.
                            newObs.OBS_ClockPos2 = reverseClockPos((int)calcObs.OBS_ClockPos1);
                            newObs.OBS_ClockPos1 = reverseClockPos((int)calcObs.OBS_ClockPos2);
                        }
                        else if (calcObs.OBS_ClockPos1.HasValue)
                        {
                            newObs.OBS_ClockPos1 = reverseClockPos((int)calcObs.OBS_ClockPos1);
                        }

                        // Mirrors the angle about 90, e.g. 30 becomes 150.
                        if (calcObs.OBS_JointAngle.HasValue)
                            newObs.OBS_JointAngle = reverseJointAngle((decimal)calcObs.OBS_JointAngle);

                        if (calcObs.OBS_BendClkH.HasValue)
                            newObs.OBS_BendClkH = (decimal)reverseClockPos((int)calcObs.OBS_BendClkH);

                        // Generer bemærkningstekst.
                        CatalogHelper helper = CatalogHelper.GetCatalogHelper((Guid)m_TheNewInspection.INS_Catalog_REF);
                        newObs.OBS_Observation = helper.Catalog.GenerateObservationText(newObs.OBS_OpCode, newObs);

                    }

                    // The section takes the combined length.
                    m_SourceSection.OBJ_Length = newLength;

                    m_TheNewInspection.V_INS_Abandoned = false;
                    m_TheNewInspection.V_INS_Completed = true;
                    m_TheNewInspection.V_INS_Combined = true;

                    // Only if the second inspection started later does the new one take its start
                    // date, plus its start time shifted by one second.
                    if (insp1.INS_StartDate != null && insp2.INS_StartDate != null && insp2.INS_StartDate > insp1.INS_StartDate)
                    {
                        m_TheNewInspection.INS_StartDate = insp2.INS_StartDate;
                        if (insp2.INS_StartTime != null)
                            m_TheNewInspection.INS_StartTime = ((DateTime)insp2.INS_StartTime).AddSeconds(1);
                    }

                    // Commits the new inspection, its observations and the section length
                    // together.
                    WCProject.CurrentProject.UserDatabase.Commit(true, null);

                    FormBase.RefreshDataGridsOnCurrentForm();
                }
            }
        }

        private decimal reverseJointAngle(decimal angle)
        {
            return 180.0M - angle;
        }

        /// <summary>
        /// Mirrors across the 12–6 axis, e.g. 3 becomes 9 and 6 stays 6. 12 is handled apart
        /// because 12 - 12 would give 0.
        /// </summary>
        private int reverseClockPos(int clockPos)
        {
            if (clockPos == 12)
                return 12;
            else
                return 12 - clockPos;
        }

        /// <summary>
        /// Creates the observation under the new inspection and copies the OBS_ fields. The copy
        /// includes the source's OBS_Inspection_FK, so that key is then pointed at the new
        /// inspection.
        /// </summary>
        private SECOBS copySECOBStoNewInspection(SECOBS obs)
        {
            SECOBS newObs = (SECOBS)WCProject.CurrentProject.NewObject(typeof(SECOBS), m_TheNewInspection, m_SourceSection.V_OBJ_IsLateral);
            copyPropertiesRW(obs, newObs, m_secobsPropertiesRW);
            newObs.OBS_Inspection_FK = m_TheNewInspection.INS_PK;
            return newObs;
        }



        /// <summary>
        /// Null unless cmdOk_Click created an inspection.
        /// </summary>
        public SECINSP NewInspection
        {
            get { return m_TheNewInspection; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Its texts are replaced by InitializeLanguage, and only the OK Click
        /// handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewInspectionDialog));
            this.cmdCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.cmdOk = new TORLATIX.Core.UI.ButtonOK();
            this.optNew = new System.Windows.Forms.RadioButton();
            this.optFromOppositeDirection = new System.Windows.Forms.RadioButton();
            this.optCombine = new System.Windows.Forms.RadioButton();
            this.pnlCombine = new System.Windows.Forms.Panel();
            this.txtNewLength = new System.Windows.Forms.TextBox();
            this.lblTotalLength = new System.Windows.Forms.Label();
            this.lblSelectToCombine = new System.Windows.Forms.Label();
            this.lvwCombine = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colFlow = new System.Windows.Forms.ColumnHeader();
            this.colLength = new System.Windows.Forms.ColumnHeader();
            this.lblSectionLength = new System.Windows.Forms.Label();
            this.txtSectionLength = new System.Windows.Forms.TextBox();
            this.pnlCombine.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.Location = new System.Drawing.Point(364, 332);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(78, 36);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Annuller";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Image = ((System.Drawing.Image)(resources.GetObject("cmdOk.Image")));
            this.cmdOk.Location = new System.Drawing.Point(286, 332);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 36);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "&Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // optNew
            // 
            this.optNew.AutoSize = true;
            this.optNew.Checked = true;
            this.optNew.Location = new System.Drawing.Point(16, 20);
            this.optNew.Name = "optNew";
            this.optNew.Size = new System.Drawing.Size(165, 17);
            this.optNew.TabIndex = 5;
            this.optNew.TabStop = true;
            this.optNew.Text = "Helt ny inspektion";
            this.optNew.UseVisualStyleBackColor = true;
            // 
            // optFromOppositeDirection
            // 
            this.optFromOppositeDirection.AutoSize = true;
            this.optFromOppositeDirection.Location = new System.Drawing.Point(16, 60);
            this.optFromOppositeDirection.Name = "optFromOppositeDirection";
            this.optFromOppositeDirection.Size = new System.Drawing.Size(216, 17);
            this.optFromOppositeDirection.TabIndex = 6;
            this.optFromOppositeDirection.Text = "Baseret på eksisterende - modsat retning";
            this.optFromOppositeDirection.UseVisualStyleBackColor = true;
            // 
            // optCombine
            // 
            this.optCombine.AutoSize = true;
            this.optCombine.Location = new System.Drawing.Point(16, 100);
            this.optCombine.Name = "optCombine";
            this.optCombine.Size = new System.Drawing.Size(122, 17);
            this.optCombine.TabIndex = 7;
            this.optCombine.Text = "Kombiner afbrudte";
            this.optCombine.UseVisualStyleBackColor = true;
            // 
            // pnlCombine
            // 
            this.pnlCombine.Controls.Add(this.txtSectionLength);
            this.pnlCombine.Controls.Add(this.lblSectionLength);
            this.pnlCombine.Controls.Add(this.txtNewLength);
            this.pnlCombine.Controls.Add(this.lblTotalLength);
            this.pnlCombine.Controls.Add(this.lblSelectToCombine);
            this.pnlCombine.Controls.Add(this.lvwCombine);
            this.pnlCombine.Location = new System.Drawing.Point(32, 124);
            this.pnlCombine.Name = "pnlCombine";
            this.pnlCombine.Size = new System.Drawing.Size(372, 163);
            this.pnlCombine.TabIndex = 8;
            // 
            // txtNewLength
            // 
            this.txtNewLength.Location = new System.Drawing.Point(128, 100);
            this.txtNewLength.Name = "txtNewLength";
            this.txtNewLength.Size = new System.Drawing.Size(72, 20);
            this.txtNewLength.TabIndex = 15;
            // 
            // lblTotalLength
            // 
            this.lblTotalLength.AutoSize = true;
            this.lblTotalLength.Location = new System.Drawing.Point(4, 104);
            this.lblTotalLength.Name = "lblTotalLength";
            this.lblTotalLength.Size = new System.Drawing.Size(63, 13);
            this.lblTotalLength.TabIndex = 14;
            this.lblTotalLength.Text = "Total længde";
            // 
            // lblSelectToCombine
            // 
            this.lblSelectToCombine.AutoSize = true;
            this.lblSelectToCombine.Location = new System.Drawing.Point(4, 4);
            this.lblSelectToCombine.Name = "lblSelectToCombine";
            this.lblSelectToCombine.Size = new System.Drawing.Size(148, 13);
            this.lblSelectToCombine.TabIndex = 13;
            this.lblSelectToCombine.Text = "Valg inspektioner der kombineres";
            // 
            // lvwCombine
            // 
            this.lvwCombine.CheckBoxes = true;
            this.lvwCombine.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colFlow,
            this.colLength});
            this.lvwCombine.FullRowSelect = true;
            this.lvwCombine.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwCombine.Location = new System.Drawing.Point(4, 20);
            this.lvwCombine.Name = "lvwCombine";
            this.lvwCombine.ShowGroups = false;
            this.lvwCombine.ShowItemToolTips = true;
            this.lvwCombine.Size = new System.Drawing.Size(364, 76);
            this.lvwCombine.TabIndex = 12;
            this.lvwCombine.UseCompatibleStateImageBehavior = false;
            this.lvwCombine.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Width = 190;
            // 
            // colFlow
            // 
            this.colFlow.Text = "";
            this.colFlow.Width = 100;
            // 
            // colLength
            // 
            this.colLength.Text = "";
            this.colLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colLength.Width = 70;
            // 
            // lblSectionLength
            // 
            this.lblSectionLength.AutoSize = true;
            this.lblSectionLength.Location = new System.Drawing.Point(4, 132);
            this.lblSectionLength.Name = "lblSectionLength";
            this.lblSectionLength.Size = new System.Drawing.Size(116, 13);
            this.lblSectionLength.TabIndex = 16;
            this.lblSectionLength.Text = "Objektets længde";
            // 
            // txtSectionLength
            // 
            this.txtSectionLength.Location = new System.Drawing.Point(128, 126);
            this.txtSectionLength.Name = "txtSectionLength";
            this.txtSectionLength.ReadOnly = true;
            this.txtSectionLength.Size = new System.Drawing.Size(70, 20);
            this.txtSectionLength.TabIndex = 17;
            // 
            // NewInspectionDialog
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(450, 373);
            this.Controls.Add(this.pnlCombine);
            this.Controls.Add(this.optCombine);
            this.Controls.Add(this.optFromOppositeDirection);
            this.Controls.Add(this.optNew);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewInspectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NewInspectionDialog";
            this.pnlCombine.ResumeLayout(false);
            this.pnlCombine.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
