using System;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.WinCan.VX
{
	public partial class GridContainer : UserControl
	{
        private void m_TimerNoRecords_Tick(object sender, System.EventArgs e)
		{
            // stop timer
            if (m_TimerNoRecords != null)
                m_TimerNoRecords.Stop();
            
            if (grdList.UseNewGridDatasource)
            {
                // wait until data is available
                if (grdList.FinishedDataLoading)
                {
                    // only show panel if the grid is empty
                    panelNoRecords.Visible = grdList.UltraGrid.Rows.Count < 1;    
                }
                else
                {
                    // Data is still loading, so the timer is restarted and the check repeats on
                    // the next tick until loading has finished.
                    m_TimerNoRecords.Start();
                }
            }
            else
            {
                // Without the new grid datasource there is no loading state to wait for, so the
                // notice is always shown here.
                panelNoRecords.Visible = true;
            }
		}

        private void GridList_BeforeRecordChange(object record, out bool cancelBeforeRecordChange)
        {
            lblNoRecords.Visible = false;
            cancelBeforeRecordChange = false;

            // wenn nicht zwischen Liste und Datenansicht umgeschaltet wird... sondern der Satz innerhalb der 
            // Datenansicht wechselt dann wird getestet ob Änderungen gespeichert werden müssen... wird dies verneint
            // dann wird die Änderung rückgängig gemacht... ansonsten wird der Record-Wechsel abgebrochen
            if (!(this.m_GridMode == GridContainer.GridMode.SwitchListEdit) && this.grdEdit.DataModified)
            {
                // Cancel is the default button, so pressing Enter keeps the user on the modified
                // record instead of saving or discarding it.
                switch (MessageBox.Show(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer", "Infos_ChangeUnsavedRecord1", "The current record has been modified. Do you want to save the changes?", new object[0]), Common.Application.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button3))
                {
                    case DialogResult.Cancel:
                        // Setting the out flag and returning skips the refresh and the forwarded
                        // RecordChanging handler, so the grid stays on the current record.
                        cancelBeforeRecordChange = true;
                        return;
                    case DialogResult.Yes:
                        this.ExecuteSave(false, true);
                        break;
                    case DialogResult.No:
                        this.ExecuteCancel(false);
                        break;
                }
            }

            // this flag stops the next 'record prepare' event from firing
            if (this.m_DontFireRecordChange)
                return;

            // danach die Fatzken vernichten
            if (this.grdList.Visible)
                this.grdList.Refresh();

            // applikationsseitigen Event "RecordChanging" einfach weiterleiten
            // dieser Mechanismus soll eigentlich nur andeuten wie man es machen könnte
            // ist aber kein zwingender Bestandteil der geforderten Leistung
            if (this.OnBeforeRecordChange != null)
                this.OnBeforeRecordChange(record, out cancelBeforeRecordChange);
        }

        private void GridList_AfterRecordChange(object record, out bool cancelRecordChange)
		{
            lblNoRecords.Visible = false;
            cancelRecordChange = false;

            // While record-change events are suppressed only the function state is refreshed; no
            // message is spread and the view is not switched.
            if (this.m_DontFireRecordChange)
            {
                this.UpdateFunctionState();
                return;
            }
			// Reaching a record change means loading is over, so the flag is cleared before other
			// listeners receive the current record.
			this.IsLoadingData = false;
            
            // post record message
            Messaging.SpreadMessage(this, Messages.SetCurrentRecord, record);

			// danach die Fatzken vernichten
			if (this.grdList.Visible)
				this.grdList.Refresh();

            // switch to edit view
            if (this.m_EditOnly || this.m_GridMode != GridContainer.GridMode.SwitchListEdit)
				this.ShowEdit();

			// applikationsseitigen Event "RecordChanged" einfach weiterleiten
			// dieser Mechanismus soll eigentlich nur andeuten wie man es machen könnte
			// ist aber kein zwingender Bestandteil der geforderten Leistung
			if (this.OnAfterRecordChange != null)
				this.OnAfterRecordChange(record, out cancelRecordChange);

            this.UpdateFunctionState();
        }

        private void GridList_GridRowPopulate(EntityObject record, UltraGridRow ultraGridRow, UltraDataRow ultraDataRow)
        {
            if (record == null)
                return;

            var _type = record.GetType();
            // The colour is reset first because grid rows can be repopulated, and a row that no
            // longer has an open continuous defect must lose its highlight.
            ultraGridRow.Appearance.BackColor = Color.Empty;
            // An exact type comparison is used, so only SECOBS and NODOBS themselves are
            // highlighted, not types derived from them.
            if (_type == typeof(SECOBS))
            {
                SECOBS _obs = (SECOBS)record;

                if (_obs.V_OBS_OpenContDefect)
                {
                    ultraGridRow.Appearance.BackColor = UISettings.Current.GeneralColors_OpenContDefect;
                }
            }
            else if (_type == typeof(NODOBS))
            {
                NODOBS _obs = (NODOBS)record;

                if (_obs.V_OBS_OpenContDefect)
                {
                    ultraGridRow.Appearance.BackColor = UISettings.Current.GeneralColors_OpenContDefect;
                }
            }

            float fColorBrightness;
            // The foreground is only changed when a highlight colour was set; unhighlighted rows
            // keep the default text colour.
            if (!(ultraGridRow.Appearance.BackColor.IsEmpty))
            {
                // The variable is named for brightness but holds HSB saturation in the range 0 to
                // 1; below 0.79 white text is used, otherwise black, e.g. 0.5 gives white and 0.9
                // gives black.
                fColorBrightness = ultraGridRow.Appearance.BackColor.GetSaturation();
                if (fColorBrightness < 0.79)
                {
                    ultraGridRow.Appearance.ForeColor = Color.White;
                }
                else
                {
                    ultraGridRow.Appearance.ForeColor = Color.Black;
                }
            }
        }

        /// Used by grid columns (injected)
        private void GridList_RequestMediaFile(EntityObject record, System.Reflection.PropertyInfo property, object value)
        {
            this.RequestMediaFile(record, property, value, false);
        }
    }
}
