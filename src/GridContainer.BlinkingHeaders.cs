/*
 * Shows the last validation result in a message box and runs a header-highlight animation on a set
 * of grid columns. AddBlinkingHeader queues columns, TimerBlinkHeaders_Create_Set creates the
 * timer and resets the animation state, and StartBlinkHeaders restarts ticking. Each tick moves a
 * shared brightness value between 155 and 255 and passes it to every queued column's header. After
 * enough peaks, the headers are reset and the queue is cleared. When BlinkingHeadersEnabled is
 * false, queuing, timer setup and starting all do nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Standards;
using TORLATIX.Core.UI;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.Inclination.UI;
using static TORLATIX.WinCan.Common;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : UserControl
    {
        private void lblValidation_Click(object sender, EventArgs e)
        {
            // No dialog appears when nothing has been validated yet or when the last result
            // passed.
            if (m_LastValidationResult == null || m_LastValidationResult.Okay)
                return;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer",
                "Validation","Validierung"));
            // Errors and warnings each get a heading followed by their own entries, or a localized
            // "none" line when the list is absent.
            if (m_LastValidationResult.HasErrors)
            {
                foreach (string err in m_LastValidationResult.Errors)
                    sb.AppendLine(" - " + err);
            }
            else
                sb.AppendLine(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer",
                    "No Errors","Keine Fehler"));

            sb.AppendLine();
            sb.AppendLine(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer",
                "Warnings","Warnungen"));
            if (m_LastValidationResult.HasWarnings)
            {
                foreach (string err in m_LastValidationResult.Warnings)
                    sb.AppendLine(" - " + err);
            }
            else
                sb.AppendLine(Translation.Msg("TORLATIX.App.WinCan.VX.GridContainer",
                    "No Warnings","Keine Warnungen"));

            MessageBox.Show(sb.ToString(), TORLATIX.WinCan.Common.Application.Title,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool BlinkingHeadersEnabled
        {
            get
            {
                return m_BlinkingHeadersEnabled;
            }
            set { m_BlinkingHeadersEnabled = value; }
        }
        private void TimerBlinkHeaders_Create_Set()
        {
            if (!BlinkingHeadersEnabled)
                return;
            // The timer and the value range are set up only once, but the position and the peak
            // counter are reset on every call, so the animation restarts from the dim end.
            if (m_TimerBlinkHeaders == null)
            {
                m_TimerBlinkHeaders = new Timer();
                m_TimerBlinkHeaders.Interval = 40; // miliseconds
                m_TimerBlinkHeaders.Tick += new EventHandler(m_TimerBlinkHeaders_Tick);
                // Enabling the timer here starts it ticking at once, without waiting for
                // StartBlinkHeaders.
                m_TimerBlinkHeaders.Enabled = true;
                m_BlinkValueStart = 155; m_BlinkValueEnd = 255; m_BlinkValueStep = 20;
            }
            // The step keeps its last sign. If it is negative, the first tick drops below the
            // start value, clamps back and flips upward.
            m_BlinkValueCurrent = m_BlinkValueStart;
            m_BlinkCounterCurrent = 0; m_BlinkCounterTarget = 4;
        }

        public void StartBlinkHeaders()
        {
            if (!BlinkingHeadersEnabled)
                return;
            // Start only works after TimerBlinkHeaders_Create_Set has built the timer and at least
            // one column is queued.
            if (m_TimerBlinkHeaders != null && m_BlinkColumnHeaders != null && m_BlinkColumnHeaders.Count > 0)
                m_TimerBlinkHeaders.Start();
        }

        private void TimerBlinkHeaders_Stop_Dispose()
        {
            if (m_TimerBlinkHeaders != null)
            {
                m_TimerBlinkHeaders.Stop();
                m_TimerBlinkHeaders.Enabled = false;
                // The handler is detached before disposing, so a later re-creation does not attach
                // a second handler to a stale timer.
                m_TimerBlinkHeaders.Tick -= new EventHandler(m_TimerBlinkHeaders_Tick);
                m_TimerBlinkHeaders.Dispose();
                m_TimerBlinkHeaders = null;
            }
        }

        private void m_TimerBlinkHeaders_Tick(object sender, EventArgs e)
        {
            // With nothing queued, the timer stops itself instead of ticking idly.
            if (m_BlinkColumnHeaders == null || m_BlinkColumnHeaders.Count == 0)
            {
                m_TimerBlinkHeaders.Stop();
                return;
            }

            m_BlinkValueCurrent += m_BlinkValueStep;
            // From 155 with step 20, the values go 175, 195, 215, 235, 255. Then 275 clamps to
            // 255, the step becomes -20 and one peak is counted.
            if (m_BlinkValueCurrent > m_BlinkValueEnd)
            {
                m_BlinkValueCurrent = m_BlinkValueEnd;
                m_BlinkValueStep = -m_BlinkValueStep;
                m_BlinkCounterCurrent++;
            }
            // At the low end, 135 clamps back to 155 and the step turns positive again. No peak is
            // counted here.
            if (m_BlinkValueCurrent < m_BlinkValueStart)
            {
                m_BlinkValueCurrent = m_BlinkValueStart;
                m_BlinkValueStep = -m_BlinkValueStep;
            }

            string newColor = m_BlinkValueCurrent + "," + m_BlinkValueCurrent + ",";
            // The target is 4 and the test is strictly greater, so the fifth peak ends the run.
            if (m_BlinkCounterCurrent > m_BlinkCounterTarget)
            {
                // End it...
                foreach (GridColumn col in m_BlinkColumnHeaders)
                    col.SetHeaderColor(null);
                // Clearing the queue means a new run needs columns added again through
                // AddBlinkingHeader.
                m_BlinkColumnHeaders.Clear();
                m_TimerBlinkHeaders.Stop();
            }
            else
            {
                foreach (GridColumn col in m_BlinkColumnHeaders)
                    col.SetHeaderColor(newColor);
            }
        }

        private void AddBlinkingHeader(GridColumn col)
        {
            if (!BlinkingHeadersEnabled)
                return;

            if (m_BlinkColumnHeaders == null)
                m_BlinkColumnHeaders = new List<GridColumn>();
            // Duplicates are skipped, so each column is recolored only once per tick.
            if (!m_BlinkColumnHeaders.Contains(col))
                m_BlinkColumnHeaders.Add(col);
        }

    }
}
