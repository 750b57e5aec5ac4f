/*
 * Validates an edited grid record against rules that depend on the record's own columns and on the
 * NODENTRY children of the project's current NODE. Each validator reads a column's effective value
 * (the new value if it changed, otherwise the original) and turns DBNull into null or 0. Each
 * failed rule adds a line of text and marks the relevant column headers to blink, then starts the
 * blink timer. At the end a validator returns true if no text was collected; otherwise it shows
 * one warning box, unless silent, and returns false. Validate_NODPART_MACP6_LEVEL1 chooses the
 * part validator from the QCODE1_1 value.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Data.EF;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer : System.Windows.Forms.UserControl
    {
        #region --- Eventhandling

        #region --- Validieren

        /// <summary>
        /// Requires columns keyed MPCODES, LEVEL2 and LEVEL3 in e.AllColumns, because the result of
        /// each FirstOrDefault lookup is dereferenced without a check. isLevel2 forces the
        /// LEVEL2/LEVEL3 rules even when LEVEL2 is empty.
        /// </summary>
        private bool Validate_NODENTRY_MACP6_LEVEL1(GridEdit.EditRecordEventArgs e, bool silent = false, bool isLevel2 = false)
        {
            bool result = false;
            string decscriptions = "";

            GridColumn MPCODESgridcolumn = e.AllColumns.Where(x => x.Column.Key == "MPCODES").FirstOrDefault();
            GridColumn LEVEL2gridcolumn = e.AllColumns.Where(x => x.Column.Key == "LEVEL2").FirstOrDefault();
            GridColumn LEVEL3gridcolumn = e.AllColumns.Where(x => x.Column.Key == "LEVEL3").FirstOrDefault();

            // A column that was not edited still counts with its original value, so the rules see
            // the whole record and not only the edited cells.
            object MPCODESvalue = MPCODESgridcolumn.ValueChanged ? MPCODESgridcolumn.ValueNew : MPCODESgridcolumn.ValueOriginal;
            object LEVEL2value = LEVEL2gridcolumn.ValueChanged ? LEVEL2gridcolumn.ValueNew : LEVEL2gridcolumn.ValueOriginal;
            object LEVEL3value = LEVEL3gridcolumn.ValueChanged ? LEVEL3gridcolumn.ValueNew : LEVEL3gridcolumn.ValueOriginal;

            // Mapping DBNull to null lets the later null checks treat a database null and a
            // missing value the same way.
            if (MPCODESvalue == DBNull.Value)
            {
                MPCODESvalue = null;
            }
            if (LEVEL2value == DBNull.Value)
            {
                LEVEL2value = null;
            }
            if (LEVEL3value == DBNull.Value)
            {
                LEVEL3value = null;
            }

            // The NODENTRY collection is loaded on demand before it is counted, so the count
            // reflects the stored entries and not an unloaded empty collection.
            NODE nODE = (NODE)WCProject.CurrentProject.GetCurrentObject(typeof(NODE), false);
            if (!nODE.NODENTRY.IsLoaded)
            {
                nODE.NODENTRY.Load();
            }

            // The rule below fires when at most one entry has no MPDATE and MPCODES is empty or
            // not 6. For example, one undated entry and MPCODES 5 gives "MPCODES ≠ 6". The cast
            // needs MPCODES to hold a boxed int.
            EntityCollection<NODENTRY> nODENTRY = nODE.NODENTRY;

            //BAND: "NODENTRY"
            if (nODENTRY.Where(x => x.MPDATE == null).Count() <= 1 && (MPCODESvalue == null || (int)MPCODESvalue != 6))
            {
                decscriptions += "MPCODES" + " ≠ 6 " + Environment.NewLine;
                AddBlinkingHeader(MPCODESgridcolumn);

                // The header is added before the timer is set up, so the first blink already
                // includes it.
                TimerBlinkHeaders_Create_Set();
            }


            // If LEVEL2 is null but isLevel2 is true, Convert.ToString gives "", so the else
            // branch runs and LEVEL3 must be filled.
            if (LEVEL2value != null || isLevel2)
            {
                // LEVEL2 "." means LEVEL3 must stay empty. Both headers blink because either cell
                // may be the wrong one.
                if (Convert.ToString(LEVEL2value) == ".")
                {
                    if (LEVEL3value != null)
                    {
                        decscriptions += "ISYBAU LEVEL2 = '.' ⟹ LEVEL3 = LEER" + Environment.NewLine;

                        AddBlinkingHeader(LEVEL2gridcolumn);
                        AddBlinkingHeader(LEVEL3gridcolumn);

                        TimerBlinkHeaders_Create_Set();
                    }
                }
                else
                {
                    // Any other LEVEL2 value, including an empty one, requires a LEVEL3 value.
                    if (LEVEL3value == null)
                    {
                        decscriptions += "ISYBAU LEVEL2 ≠ '.' ⟹ LEVEL3 = FÜLLEN" + Environment.NewLine;

                        AddBlinkingHeader(LEVEL2gridcolumn);
                        AddBlinkingHeader(LEVEL3gridcolumn);

                        TimerBlinkHeaders_Create_Set();
                    }

                }

            }

            if (decscriptions == "")
            {
                result = true;
            }
            else
            {
                // The trailing newline is removed and each remaining break is doubled. For
                // example, "A⏎B⏎" becomes "A⏎⏎B", which spaces the lines out in the box.
                decscriptions = decscriptions.Substring(0, decscriptions.Length - Environment.NewLine.Length);
                decscriptions = decscriptions.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

                // With silent set, the box is skipped but the headers still blink and false is
                // still returned.
                if (!silent)
                    MessageBox.Show(decscriptions, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// isLevel2 is passed only to the BEN and COV validators. An empty or unknown code passes
        /// without any check.
        /// </summary>
        private bool Validate_NODPART_MACP6_LEVEL1(GridEdit.EditRecordEventArgs e, bool silent = false, bool isLevel2 = false)
        {
            bool result = false;

            GridColumn QCODE1_1gridcolumn = e.AllColumns.Where(x => x.Column.Key == "QCODE1_1").FirstOrDefault();
            object QCODE1_1value = QCODE1_1gridcolumn.ValueChanged ? QCODE1_1gridcolumn.ValueNew : QCODE1_1gridcolumn.ValueOriginal;
            if (QCODE1_1value == DBNull.Value)
            {
                QCODE1_1value = null;
            }

            // A null QCODE1_1 becomes "", so it falls to the default case.
            switch (Convert.ToString(QCODE1_1value))
            {
                case "ACC":
                    result = Validate_NODPART_ACC_MACP6_LEVEL1(e, silent);
                    break;
                case "BEN":
                    result = Validate_NODPART_BEN_MACP6_LEVEL1(e, silent, isLevel2);
                    break;
                case "COV":
                    result = Validate_NODPART_COV_MACP6_LEVEL1(e, silent, isLevel2);
                    break;
                case "SHA":
                    result = Validate_NODPART_SHA_MACP6_LEVEL1(e, silent);
                    break;
                case "TOP":
                    result = Validate_NODPART_TOP_MACP6_LEVEL1(e, silent);
                    break;
                default:
                    result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Requires ACCE2VALUE2 whenever ACCE2VALUE1 is greater than 0.
        /// </summary>
        private bool Validate_NODPART_ACC_MACP6_LEVEL1(GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            bool result = false;
            string decscriptions = "";

            bool MidiremainingWall = false;

            GridColumn ACCE2value1gridcolumn = e.AllColumns.Where(x => x.Column.Key == "ACCE2VALUE1").FirstOrDefault();
            GridColumn ACCE2value2gridcolumn = e.AllColumns.Where(x => x.Column.Key == "ACCE2VALUE2").FirstOrDefault();
            object ACCE2value1value = ACCE2value1gridcolumn.ValueChanged ? ACCE2value1gridcolumn.ValueNew : ACCE2value1gridcolumn.ValueOriginal;
            object ACCE2value2value = ACCE2value2gridcolumn.ValueChanged ? ACCE2value2gridcolumn.ValueNew : ACCE2value2gridcolumn.ValueOriginal;
            if (ACCE2value1value == DBNull.Value)
            {
                // An empty ACCE2VALUE1 becomes 0, so the int cast below works and an empty value
                // never triggers the rule. A non-null value must be a boxed int.
                ACCE2value1value = 0;
            }
            if (ACCE2value2value == DBNull.Value)
            {
                ACCE2value2value = null;
            }
            if (((int)ACCE2value1value) > 0)
            {
                MidiremainingWall = true;
            }
            //BAND: "ACC"
            if ((MidiremainingWall) && (ACCE2value2value == null || Convert.ToString(ACCE2value2value) == ""))
            {
                // An empty string in ACCE2VALUE2 counts as missing, the same as null.
                decscriptions += "ACCE2VALUE1 > 0 ⟹ ACCE2VALUE2" + Environment.NewLine;
                AddBlinkingHeader(ACCE2value2gridcolumn);

                TimerBlinkHeaders_Create_Set();
            }


            if (decscriptions == "")
            {
                result = true;
            }
            else
            {
                decscriptions = decscriptions.Substring(0, decscriptions.Length - Environment.NewLine.Length);
                decscriptions = decscriptions.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

                if (!silent)
                    MessageBox.Show(decscriptions, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The rule is checked only when isLevel2 is true. Otherwise the method always returns
        /// true.
        /// </summary>
        private bool Validate_NODPART_BEN_MACP6_LEVEL1(GridEdit.EditRecordEventArgs e, bool silent = false, bool isLevel2 = false)
        {

            bool result = false;
            string decscriptions = "";

            bool MidiremainingWall = false;
            // The variables ending in VALUE1 and VALUE2 read the columns keyed BENE3VALUE2 and
            // BENE3VALUE3. The message text and the blinking header follow the variables.
            GridColumn BENE3VALUE1gridcolumn = e.AllColumns.Where(x => x.Column.Key == "BENE3VALUE2").FirstOrDefault();
            GridColumn BENE3VALUE2gridcolumn = e.AllColumns.Where(x => x.Column.Key == "BENE3VALUE3").FirstOrDefault();
            object BENE3VALUE1value = BENE3VALUE1gridcolumn.ValueChanged ? BENE3VALUE1gridcolumn.ValueNew : BENE3VALUE1gridcolumn.ValueOriginal;
            object BENE3VALUE2value = BENE3VALUE2gridcolumn.ValueChanged ? BENE3VALUE2gridcolumn.ValueNew : BENE3VALUE2gridcolumn.ValueOriginal;

            if (BENE3VALUE1value == DBNull.Value)
            {
                BENE3VALUE1value = null;
            }
            if (BENE3VALUE2value == DBNull.Value)
            {
                BENE3VALUE2value = null;
            }
            // The flag starts true and is cleared when the first value is null, "" or ".". So, for
            // example, "x" needs the second value, while "." does not.
            MidiremainingWall = true;
            if (BENE3VALUE1value == null || Convert.ToString(BENE3VALUE1value) == "" || Convert.ToString(BENE3VALUE1value) == ".")
            {
                MidiremainingWall = false;
            }

            if (isLevel2)
            {
                //BAND: "BEN"
                if ((MidiremainingWall) && (BENE3VALUE2value == null || Convert.ToString(BENE3VALUE2value) == ""))
                {
                    decscriptions += "BENE3VALUE1 ≠ '.' ⟹ BENE3VALUE2" + Environment.NewLine;
                    AddBlinkingHeader(BENE3VALUE2gridcolumn);

                    TimerBlinkHeaders_Create_Set();
                }
            }
            if (decscriptions == "")
            {
                result = true;
            }
            else
            {
                decscriptions = decscriptions.Substring(0, decscriptions.Length - Environment.NewLine.Length);
                decscriptions = decscriptions.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

                if (!silent)
                    MessageBox.Show(decscriptions, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            return result;
        }

        #endregion --- Validieren

        #endregion --- Eventhandling
    }
}
