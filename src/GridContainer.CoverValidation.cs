/*
 * Checks one edited grid row against a fixed set of field rules and returns true only when no rule
 * fails. The single method looks up 44 columns of the edit event by name and takes each column's
 * pending or original value. It turns database nulls into null or false, then runs independent
 * checks. Each failing check appends a message key to one shared text buffer, passes the involved
 * columns to AddBlinkingHeader and calls TimerBlinkHeaders_Create_Set. The isLevel2 flag swaps
 * four checks for stricter variants, and the method also sets the m_HasCoverInsert field as a side
 * effect.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan;
using static TORLATIX.WinCan.GridEdit;

namespace TORLATIX.App.WinCan.VX
{
    public partial class GridContainer
    {
        /// <summary>
        /// The attribute keeps the JIT from inlining this method. The parameter e supplies the
        /// row's columns. When silent is true, no message box is shown, but the column-header calls
        /// still run and the result is still false on failure. When isLevel2 is true, the
        /// required-field, Fi/F, U2 and If checks require extra columns and use different message
        /// keys. The method returns true only when no check appended anything to messageText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_NODPART_COV_MACP6_LEVEL1(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false, bool isLevel2 = false)
        {
            // The result is decided only at the end, from whether messageText is still empty.
            var isValid = false;
            // This buffer collects one message key plus a newline per failed check, in the order
            // the checks run. Several keys can pile up from a single call.
            string messageText = "";
            // These flags are filled in from the normalised column values further down, so they
            // can be cast to bool without a DBNull turning up.
            var IfSelected = false;
            var V12Checked = false;
            var NoMaintenance = false;
            var D1Checked = false;
            var R5Checked = false;
            var NG1Checked = false;
            var UR4Checked = false;
            var UR7Checked = false;
            // Each lookup matches the exact column name and uses FirstOrDefault, which yields null
            // when no column has that name. Every result is dereferenced a few lines below, so all
            // 44 names must be present in e.AllColumns, or a NullReferenceException is thrown.
            // Each lookup is its own linear pass over AllColumns.
            var If = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "I.f."; }).FirstOrDefault();
            var Fa = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "f.a."; }).FirstOrDefault();
            var Aw = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "a.w."; }).FirstOrDefault();
            var S = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "S"; }).FirstOrDefault();
            var Wl = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "w.l."; }).FirstOrDefault();
            var Fk = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "f.k."; }).FirstOrDefault();
            var Wk = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "w.k."; }).FirstOrDefault();
            var Fi = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "f.i."; }).FirstOrDefault();
            var F = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "F"; }).FirstOrDefault();
            var T = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "n.t."; }).FirstOrDefault();
            var C = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "C"; }).FirstOrDefault();
            var Zu = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "z.u."; }).FirstOrDefault();
            var M = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "m.m."; }).FirstOrDefault();
            var U2 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.U"; }).FirstOrDefault();
            var ZP = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "Z*"; }).FirstOrDefault();
            var AC1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.a.c."; }).FirstOrDefault();
            var D2 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.D"; }).FirstOrDefault();
            var D3 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.D"; }).FirstOrDefault();
            var Q1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.Q"; }).FirstOrDefault();
            var Q2 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.Q"; }).FirstOrDefault();
            var Q3 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.Q"; }).FirstOrDefault();
            var Q4 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "4.Q"; }).FirstOrDefault();
            var V11 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.V"; }).FirstOrDefault();
            var V12 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.V"; }).FirstOrDefault();
            var V13 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.V"; }).FirstOrDefault();
            var I1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.I"; }).FirstOrDefault();
            var I3 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.I"; }).FirstOrDefault();
            var AC2 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.a.c."; }).FirstOrDefault();
            var AC3 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.a.c."; }).FirstOrDefault();
            var L = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "n.l."; }).FirstOrDefault();
            var AC4 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "4.a.c."; }).FirstOrDefault();
            var AC5 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "5.a.c."; }).FirstOrDefault();
            var D1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.D"; }).FirstOrDefault();
            var R1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.R"; }).FirstOrDefault();
            var R2 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.R"; }).FirstOrDefault();
            var R3 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.R"; }).FirstOrDefault();
            var R4 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "4.R"; }).FirstOrDefault();
            var R5 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "5.R"; }).FirstOrDefault();
            var NG1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.nG"; }).FirstOrDefault();
            var UR1 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "1.Ur"; }).FirstOrDefault();
            var UR2 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "2.Ur"; }).FirstOrDefault();
            var UR3 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "3.Ur"; }).FirstOrDefault();
            var UR4 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "4.Ur"; }).FirstOrDefault();
            var UR7 = e.AllColumns.Where(delegate(TORLATIX.WinCan.GridColumn i) { return i.Name == "7.Ur"; }).FirstOrDefault();
            // The effective value is ValueNew when the cell was edited and ValueOriginal
            // otherwise, so the rules judge the row as it would be saved. For example, an
            // unchanged Fi cell is checked against its stored value.
            var value_Fi = Fi.ValueChanged ? Fi.ValueNew : Fi.ValueOriginal;
            var value_F = F.ValueChanged ? F.ValueNew : F.ValueOriginal;
            var value_T = T.ValueChanged ? T.ValueNew : T.ValueOriginal;
            var value_C = C.ValueChanged ? C.ValueNew : C.ValueOriginal;
            var value_Zu = Zu.ValueChanged ? Zu.ValueNew : Zu.ValueOriginal;
            var value_If = If.ValueChanged ? If.ValueNew : If.ValueOriginal;
            var value_Fa = Fa.ValueChanged ? Fa.ValueNew : Fa.ValueOriginal;
            var value_Aw = Aw.ValueChanged ? Aw.ValueNew : Aw.ValueOriginal;
            var value_S = S.ValueChanged ? S.ValueNew : S.ValueOriginal;
            var value_Wl = Wl.ValueChanged ? Wl.ValueNew : Wl.ValueOriginal;
            var value_Fk = Fk.ValueChanged ? Fk.ValueNew : Fk.ValueOriginal;
            var value_Wk = Wk.ValueChanged ? Wk.ValueNew : Wk.ValueOriginal;
            var value_M = M.ValueChanged ? M.ValueNew : M.ValueOriginal;
            var value_U2 = U2.ValueChanged ? U2.ValueNew : U2.ValueOriginal;
            var value_ZP = ZP.ValueChanged ? ZP.ValueNew : ZP.ValueOriginal;
            var value_AC1 = AC1.ValueChanged ? AC1.ValueNew : AC1.ValueOriginal;
            var value_D2 = D2.ValueChanged ? D2.ValueNew : D2.ValueOriginal;
            var value_D3 = D3.ValueChanged ? D3.ValueNew : D3.ValueOriginal;
            var value_Q1 = Q1.ValueChanged ? Q1.ValueNew : Q1.ValueOriginal;
            var value_Q2 = Q2.ValueChanged ? Q2.ValueNew : Q2.ValueOriginal;
            var value_Q3 = Q3.ValueChanged ? Q3.ValueNew : Q3.ValueOriginal;
            var value_Q4 = Q4.ValueChanged ? Q4.ValueNew : Q4.ValueOriginal;
            var value_V11 = V11.ValueChanged ? V11.ValueNew : V11.ValueOriginal;
            var value_V12 = V12.ValueChanged ? V12.ValueNew : V12.ValueOriginal;
            var value_V13 = V13.ValueChanged ? V13.ValueNew : V13.ValueOriginal;
            var value_I1 = I1.ValueChanged ? I1.ValueNew : I1.ValueOriginal;
            var value_I3 = I3.ValueChanged ? I3.ValueNew : I3.ValueOriginal;
            var value_AC2 = AC2.ValueChanged ? AC2.ValueNew : AC2.ValueOriginal;
            var value_AC3 = AC3.ValueChanged ? AC3.ValueNew : AC3.ValueOriginal;
            var value_L = L.ValueChanged ? L.ValueNew : L.ValueOriginal;
            var value_AC4 = AC4.ValueChanged ? AC4.ValueNew : AC4.ValueOriginal;
            var value_AC5 = AC5.ValueChanged ? AC5.ValueNew : AC5.ValueOriginal;
            var value_D1 = D1.ValueChanged ? D1.ValueNew : D1.ValueOriginal;
            var value_R1 = R1.ValueChanged ? R1.ValueNew : R1.ValueOriginal;
            var value_R2 = R2.ValueChanged ? R2.ValueNew : R2.ValueOriginal;
            var value_R3 = R3.ValueChanged ? R3.ValueNew : R3.ValueOriginal;
            var value_R4 = R4.ValueChanged ? R4.ValueNew : R4.ValueOriginal;
            var value_R5 = R5.ValueChanged ? R5.ValueNew : R5.ValueOriginal;
            var value_NG1 = NG1.ValueChanged ? NG1.ValueNew : NG1.ValueOriginal;
            var value_UR1 = UR1.ValueChanged ? UR1.ValueNew : UR1.ValueOriginal;
            var value_UR2 = UR2.ValueChanged ? UR2.ValueNew : UR2.ValueOriginal;
            var value_UR3 = UR3.ValueChanged ? UR3.ValueNew : UR3.ValueOriginal;
            var value_UR4 = UR4.ValueChanged ? UR4.ValueNew : UR4.ValueOriginal;
            var value_UR7 = UR7.ValueChanged ? UR7.ValueNew : UR7.ValueOriginal;
            // These 16 value and text columns map DBNull to null, so the checks below can test
            // them with "== null". DBNull.Value is a single instance, so the reference comparison
            // with it works.
            if (value_Fi == DBNull.Value) { value_Fi = null; }
            if (value_F == DBNull.Value) { value_F = null; }
            if (value_T == DBNull.Value) { value_T = null; }
            if (value_C == DBNull.Value) { value_C = null; }
            if (value_Zu == DBNull.Value) { value_Zu = null; }
            if (value_If == DBNull.Value) { value_If = null; }
            if (value_Fa == DBNull.Value) { value_Fa = null; }
            if (value_Aw == DBNull.Value) { value_Aw = null; }
            if (value_S == DBNull.Value) { value_S = null; }
            if (value_Wl == DBNull.Value) { value_Wl = null; }
            if (value_Fk == DBNull.Value) { value_Fk = null; }
            if (value_Wk == DBNull.Value) { value_Wk = null; }
            if (value_M == DBNull.Value) { value_M = null; }
            if (value_U2 == DBNull.Value) { value_U2 = null; }
            if (value_ZP == DBNull.Value) { value_ZP = null; }
            if (value_AC1 == DBNull.Value) { value_AC1 = null; }
            // These 28 flag columns map DBNull to false, so the (bool) casts below succeed for
            // empty cells. A flag cell holding anything other than a bool or DBNull would make
            // those casts throw.
            if (value_D2 == DBNull.Value) { value_D2 = false; }
            if (value_D3 == DBNull.Value) { value_D3 = false; }
            if (value_Q1 == DBNull.Value) { value_Q1 = false; }
            if (value_Q2 == DBNull.Value) { value_Q2 = false; }
            if (value_Q3 == DBNull.Value) { value_Q3 = false; }
            if (value_Q4 == DBNull.Value) { value_Q4 = false; }
            if (value_V11 == DBNull.Value) { value_V11 = false; }
            if (value_V12 == DBNull.Value) { value_V12 = false; }
            if (value_V13 == DBNull.Value) { value_V13 = false; }
            if (value_I1 == DBNull.Value) { value_I1 = false; }
            if (value_I3 == DBNull.Value) { value_I3 = false; }
            if (value_AC2 == DBNull.Value) { value_AC2 = false; }
            if (value_AC3 == DBNull.Value) { value_AC3 = false; }
            if (value_L == DBNull.Value) { value_L = false; }
            if (value_AC4 == DBNull.Value) { value_AC4 = false; }
            if (value_AC5 == DBNull.Value) { value_AC5 = false; }
            if (value_D1 == DBNull.Value) { value_D1 = false; }
            if (value_R1 == DBNull.Value) { value_R1 = false; }
            if (value_R2 == DBNull.Value) { value_R2 = false; }
            if (value_R3 == DBNull.Value) { value_R3 = false; }
            if (value_R4 == DBNull.Value) { value_R4 = false; }
            if (value_R5 == DBNull.Value) { value_R5 = false; }
            if (value_NG1 == DBNull.Value) { value_NG1 = false; }
            if (value_UR1 == DBNull.Value) { value_UR1 = false; }
            if (value_UR2 == DBNull.Value) { value_UR2 = false; }
            if (value_UR3 == DBNull.Value) { value_UR3 = false; }
            if (value_UR4 == DBNull.Value) { value_UR4 = false; }
            if (value_UR7 == DBNull.Value) { value_UR7 = false; }
            // The column named n.t. (T) and the column named n.l. (L) are different columns. Only
            // L's flag drives NoMaintenance, which later exempts the row from the required-field,
            // D/Q/V and U2 checks.
            NoMaintenance = (bool)value_L;
            D1Checked = (bool)value_D1;
            V12Checked = (bool)value_V12;
            // IfSelected holds only when the If value converts to exactly the string "?". The next
            // rule uses it to decide whether Aw and Fk must be empty or Aw must be filled.
            IfSelected = value_If != null && Convert.ToString(value_If) == "?";
            // The field is set on every call, before any check and whatever the result. It is true
            // unless AC1 is null, blank after trimming, or exactly "$$" after trimming.
            m_HasCoverInsert = true;
            if (value_AC1 == null || Convert.ToString(value_AC1).Trim() == "" || Convert.ToString(value_AC1).Trim() == "$$") { m_HasCoverInsert = false; }
            R5Checked = (bool)value_R5;
            NG1Checked = (bool)value_NG1;
            UR4Checked = (bool)value_UR4;
            UR7Checked = (bool)value_UR7;

            // At least one of I1, I3, AC2, AC3, L, AC4, AC5 and D1 must be checked. For example, a
            // row with all eight false appends the first key and passes all eight columns to
            // AddBlinkingHeader.
            if (!(bool)value_I1 && !(bool)value_I3 && !(bool)value_AC2 && !(bool)value_AC3 && !(bool)value_L && !(bool)value_AC4 && !(bool)value_AC5 && !(bool)value_D1)
            {
                messageText = messageText + "$$ODIN.8B4$$" + System.Environment.NewLine;
                AddBlinkingHeader(I1);
                AddBlinkingHeader(I3);
                AddBlinkingHeader(AC2);
                AddBlinkingHeader(AC3);
                AddBlinkingHeader(L);
                AddBlinkingHeader(AC4);
                AddBlinkingHeader(AC5);
                AddBlinkingHeader(D1);
                TimerBlinkHeaders_Create_Set();
            }

            // D1 excludes the other seven flags of the same group. If D1 and AC2 are both checked,
            // this key is appended. If L is checked as well, the next rule also fires, so one row
            // can collect both messages.
            if (D1Checked && ((bool)value_I1 || (bool)value_I3 || (bool)value_AC2 ||
                (bool)value_AC3 || (bool)value_L || (bool)value_AC4 || (bool)value_AC5))
            {
                messageText = messageText + "$$ODIN.8B6$$" + System.Environment.NewLine;
                AddBlinkingHeader(I1);
                AddBlinkingHeader(I3);
                AddBlinkingHeader(AC2);
                AddBlinkingHeader(AC3);
                AddBlinkingHeader(L);
                AddBlinkingHeader(AC4);
                AddBlinkingHeader(AC5);
                AddBlinkingHeader(D1);
                TimerBlinkHeaders_Create_Set();
            }

            // L (NoMaintenance) excludes I1, I3, AC2, AC3, AC4, AC5 and D1. This mirrors the D1
            // rule above, with the same eight columns passed to AddBlinkingHeader.
            if (NoMaintenance && ((bool)value_I1 || (bool)value_I3 || (bool)value_AC2
                || (bool)value_AC3 || (bool)value_AC4 || (bool)value_AC5 || (bool)value_D1))
            {
                messageText = messageText + "$$ODIN.8B7$$" + System.Environment.NewLine;
                AddBlinkingHeader(I1);
                AddBlinkingHeader(I3);
                AddBlinkingHeader(AC2);
                AddBlinkingHeader(AC3);
                AddBlinkingHeader(L);
                AddBlinkingHeader(AC4);
                AddBlinkingHeader(AC5);
                AddBlinkingHeader(D1);
                TimerBlinkHeaders_Create_Set();
            }

            // The non-level-2 variant of the required-field rule.
            if (!isLevel2)
            {
                // Because && binds tighter than ||, each "!V12Checked && ..." term is its own
                // alternative: U2 must be non-null and non-zero only while V12 is unchecked. Null
                // tests come before each Convert call, so Convert never sees a null here. A
                // non-numeric Fa or U2 would make Convert throw. The whole rule is skipped when
                // NoMaintenance is set. It tests If, Fa, S, U2 and Wk, while Aw is also passed to
                // AddBlinkingHeader.
                if (!NoMaintenance && (
                    value_If == null
                    || value_Fa == null || value_S == null
                    || !V12Checked && value_U2 == null
                    || (value_Wk == null || Convert.ToString(value_If) == "" ||
                    Convert.ToSingle(value_Fa) == 0 || Convert.ToString(value_S) == "")
                    || !V12Checked && Convert.ToInt32(value_U2) == 0
                    || Convert.ToString(value_Wk) == ""
                ))
                {
                    messageText = messageText + "$$ODIN.8B8$$" + System.Environment.NewLine;
                    AddBlinkingHeader(If);
                    AddBlinkingHeader(Fa);
                    AddBlinkingHeader(Aw);
                    AddBlinkingHeader(S);
                    AddBlinkingHeader(U2);
                    AddBlinkingHeader(Wk);
                    TimerBlinkHeaders_Create_Set();
                }
            }
            else
            {
                // The level-2 variant adds ZP, which must be non-null and non-empty, and Wl, which
                // must be non-null and convert to a non-zero number. It uses its own message key
                // and also passes Wl and Fk to AddBlinkingHeader. The same && over || precedence
                // applies to the U2 terms.
                if (!NoMaintenance && (
                    value_If == null
                    || value_Fa == null || value_S == null || value_ZP == null
                    || !V12Checked && value_U2 == null
                    || (value_Wl == null || value_Wk == null || Convert.ToString(value_If) == "" ||
                    Convert.ToSingle(value_Fa) == 0 || Convert.ToString(value_S) == "" ||
                    Convert.ToString(value_ZP) == "")
                    || !V12Checked && Convert.ToInt32(value_U2) == 0
                    || Convert.ToSingle(value_Wl) == 0
                    || Convert.ToString(value_Wk) == ""
                ))
                {
                    messageText = messageText + "$$ODIN.8B8a$$" + System.Environment.NewLine;
                    AddBlinkingHeader(If);
                    AddBlinkingHeader(Fa);
                    AddBlinkingHeader(Aw);
                    AddBlinkingHeader(S);
                    AddBlinkingHeader(ZP);
                    AddBlinkingHeader(U2);
                    AddBlinkingHeader(Wl);
                    AddBlinkingHeader(Fk);
                    AddBlinkingHeader(Wk);
                    TimerBlinkHeaders_Create_Set();
                }
            }


            // This rule applies only when If has a value. If it is "?", both Aw and Fk must be
            // empty. Otherwise Aw must be filled. The else-if makes the two messages mutually
            // exclusive, and a null If triggers neither.
            if (value_If != null && IfSelected && (value_Aw != null || value_Fk != null))
            {
                messageText = messageText + "$$ODIN.8B91$$" + System.Environment.NewLine;
                AddBlinkingHeader(If);
                AddBlinkingHeader(Aw);
                AddBlinkingHeader(Fk);
                TimerBlinkHeaders_Create_Set();
            }
            else if (value_If != null && !IfSelected && value_Aw == null) {
                messageText = messageText + "$$ODIN.8B9$$" + System.Environment.NewLine;
                AddBlinkingHeader(If);
                AddBlinkingHeader(Aw);
                TimerBlinkHeaders_Create_Set();
            }



            // Fi and F are required unless R5 is checked.
            if (!isLevel2)
            {
                // Fi must convert to a non-zero number and F must be a non-empty string. The null
                // tests run first, so the Convert calls only see real values.
                if (!R5Checked && (
                    value_Fi == null || value_F == null ||
                    Convert.ToSingle(value_Fi) == 0 || Convert.ToString(value_F) == ""
                ))
                {
                    messageText = messageText + "$$ODIN.8B10$$" + System.Environment.NewLine;
                    AddBlinkingHeader(Fi);
                    AddBlinkingHeader(F);
                    TimerBlinkHeaders_Create_Set();
                }
            }
            else
            {
                // The level-2 variant also requires C, T and Zu to be present and non-zero. All
                // five null tests are grouped before the conversions, so a null never reaches
                // Convert.ToSingle.
                if (!R5Checked && (
                    (value_Fi == null || value_F == null || value_C == null || value_T == null || value_Zu == null) ||
                    (Convert.ToSingle(value_Fi) == 0 || Convert.ToString(value_F) == "" || Convert.ToSingle(value_C) == 0 || Convert.ToSingle(value_T) == 0 || Convert.ToSingle(value_Zu) == 0)
                ))
                {
                    messageText = messageText + "$$ODIN.8B11$$" + System.Environment.NewLine;
                    AddBlinkingHeader(Fi);
                    AddBlinkingHeader(F);
                    AddBlinkingHeader(C);
                    AddBlinkingHeader(T);
                    AddBlinkingHeader(Zu);
                    TimerBlinkHeaders_Create_Set();
                }
            }


            // At least one of R1 to R5 and NG1 must be checked.
            if (!(bool)value_R1 && !(bool)value_R2 && !(bool)value_R3 && !(bool)value_R4 && !(bool)value_R5 && !(bool)value_NG1)
            {
                messageText = messageText + "$$ODIN.8B4.1$$" + System.Environment.NewLine;
                AddBlinkingHeader(R1);
                AddBlinkingHeader(R2);
                AddBlinkingHeader(R3);
                AddBlinkingHeader(R4);
                AddBlinkingHeader(R5);
                AddBlinkingHeader(NG1);
                TimerBlinkHeaders_Create_Set();
            }
            // NG1 excludes R1 to R5. If NG1 and R5 are both checked, this rule and the R5 rule
            // below both fire, so two keys are appended for one conflict.
            if (NG1Checked && ((bool)value_R1 || (bool)value_R2 || (bool)value_R3 || (bool)value_R4 || (bool)value_R5))
            {
                messageText = messageText + "$$ODIN.8B5.1$$" + System.Environment.NewLine;
                AddBlinkingHeader(NG1);
                AddBlinkingHeader(R1);
                AddBlinkingHeader(R2);
                AddBlinkingHeader(R3);
                AddBlinkingHeader(R4);
                AddBlinkingHeader(R5);
                TimerBlinkHeaders_Create_Set();
            }

            // R5 excludes R1 to R4 and NG1. For example, R5 with R2 appends this key only, since
            // NG1 is false.
            if (R5Checked && ((bool)value_R1 || (bool)value_R2 || (bool)value_R3 || (bool)value_R4 || (bool)value_NG1))
            {
                messageText = messageText + "$$ODIN.8B5.2$$" + System.Environment.NewLine;
                AddBlinkingHeader(R5);
                AddBlinkingHeader(R1);
                AddBlinkingHeader(R2);
                AddBlinkingHeader(R3);
                AddBlinkingHeader(R4);
                AddBlinkingHeader(NG1);
                TimerBlinkHeaders_Create_Set();
            }


            // At least one of UR1, UR2, UR3, UR4 and UR7 must be checked.
            if (!(bool)value_UR1 && !(bool)value_UR2 && !(bool)value_UR3 && !(bool)value_UR4 && !(bool)value_UR7)
            {
                messageText = messageText + "$$ODIN.8B4.4$$" + System.Environment.NewLine;
                AddBlinkingHeader(UR1);
                AddBlinkingHeader(UR2);
                AddBlinkingHeader(UR3);
                AddBlinkingHeader(UR4);
                AddBlinkingHeader(UR7);
                TimerBlinkHeaders_Create_Set();
            }
            // UR7 excludes UR1 to UR4. If UR7 and UR4 are both checked, this rule and the UR4 rule
            // below both fire.
            if (UR7Checked && ((bool)value_UR1 || (bool)value_UR2 || (bool)value_UR3 || (bool)value_UR4))
            {
                messageText = messageText + "$$ODIN.8B5.5$$" + System.Environment.NewLine;
                AddBlinkingHeader(UR7);
                AddBlinkingHeader(UR1);
                AddBlinkingHeader(UR2);
                AddBlinkingHeader(UR3);
                AddBlinkingHeader(UR4);
                TimerBlinkHeaders_Create_Set();
            }
            // UR4 excludes UR1, UR2, UR3 and UR7, with the same eight-line pattern as the UR7
            // rule.
            if (UR4Checked && ((bool)value_UR1 || (bool)value_UR2 || (bool)value_UR3 || (bool)value_UR7))
            {
                messageText = messageText + "$$ODIN.8B5.6$$" + System.Environment.NewLine;
                AddBlinkingHeader(UR4);
                AddBlinkingHeader(UR1);
                AddBlinkingHeader(UR2);
                AddBlinkingHeader(UR3);
                AddBlinkingHeader(UR7);
                TimerBlinkHeaders_Create_Set();
            }

            // M is required unless UR4 or R5 is checked. The second test compares object
            // references with the literal "", not string contents.
            if (!UR4Checked && !R5Checked && (value_M == null || value_M == (object)""))
            {
                messageText = messageText + "$$ODIN.8B4.15$$" + System.Environment.NewLine;
                AddBlinkingHeader(M);
                TimerBlinkHeaders_Create_Set();
            }


            // Unless NoMaintenance is set, at least one of D2, D3, Q1 to Q4 and V11 to V13 must be
            // checked.
            if (!NoMaintenance && !(bool)value_D2 && !(bool)value_D3 && !(bool)value_Q1 && !(bool)value_Q2 && !(bool)value_Q3 && !(bool)value_Q4 && !(bool)value_V11 && !(bool)value_V12 && !(bool)value_V13)
            {
                messageText = messageText + "$$ODIN.8B4.34$$" + System.Environment.NewLine;
                AddBlinkingHeader(D2);
                AddBlinkingHeader(D3);
                AddBlinkingHeader(Q1);
                AddBlinkingHeader(Q2);
                AddBlinkingHeader(Q3);
                AddBlinkingHeader(Q4);
                AddBlinkingHeader(V11);
                AddBlinkingHeader(V12);
                AddBlinkingHeader(V13);
                TimerBlinkHeaders_Create_Set();
            }
            // The U2 check repeats part of the required-field rule above, so one gap can produce
            // two keys. For example, with level 1, L and V12 unchecked and U2 equal to 0, both the
            // required-field key and this key are appended.
            if (!isLevel2)
            {
                if (!V12Checked && !NoMaintenance && (value_U2 == null || Convert.ToInt32(value_U2) == 0))
                {
                    messageText = messageText + "$$ODIN.8B4.35$$" + System.Environment.NewLine;
                    AddBlinkingHeader(U2);
                    TimerBlinkHeaders_Create_Set();
                }
            }
            else
            {
                // The level-2 variant also requires ZP to be non-null and non-empty, and passes ZP
                // to AddBlinkingHeader along with U2.
                if (!V12Checked && !NoMaintenance && (value_U2 == null || Convert.ToInt32(value_U2) == 0 || value_ZP == null || Convert.ToString(value_ZP) == ""))
                {
                    messageText = messageText + "$$ODIN.8B4.36$$" + System.Environment.NewLine;
                    AddBlinkingHeader(U2);
                    AddBlinkingHeader(ZP);
                    TimerBlinkHeaders_Create_Set();
                }
            }

            // An empty buffer means no rule fired, which is the only path to a true result.
            if (String.IsNullOrEmpty(messageText))
            {
                isValid = true;
            }
            else
            {
                // Every key was appended with a trailing newline, so the last one is cut off
                // first. The remaining newlines are then doubled, leaving a blank line between
                // entries. For example, "A\nB\n" becomes "A\nB" and then "A\n\nB".
                messageText = messageText.Substring(0, messageText.Length - Environment.NewLine.Length);
                messageText = messageText.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

                // Only the dialog depends on silent. Column headers were already passed to
                // AddBlinkingHeader during the checks, whatever the value of silent.
                if (!silent) { MessageBox.Show(messageText, Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                isValid = false;
            }

            // A true result means messageText stayed empty through every check.
            return isValid;
        }
    }
}
