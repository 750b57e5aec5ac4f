/*
 * Checks one edited grid record against cross-field rules, one method per record kind. Each method
 * finds its columns in e.AllColumns by field index or name, takes a column's new value if it
 * changed and its original otherwise, turns DBNull into false or null, then runs its rules. A
 * failing rule appends a text fetched by id through Languages.Get, passes its headers to
 * AddBlinkingHeader and starts TimerBlinkHeaders_Create_Set. The messages are finally joined with
 * blank lines and shown in one box unless silent is set. Only the damage-flag check reads shared
 * state, m_HasCoverInsert, which must describe the current record when it runs.
 */
#region Using directives
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
#endregion
namespace TORLATIX.App.WinCan.VX
{
    #region GridContainer
    public partial class GridContainer : UserControl
    {
        #region Validate_NODPART_SHA_MACP6_LEVEL1
        /// <summary>
        /// Checks the damage flags DEL, NAM, PLUSQ, JRILF, REMARK and VALVE of one edited record.
        /// Every failing rule appends its own message and marks its column headers, so a record can
        /// collect several messages in one call. Returns true only when no rule failed; silent
        /// suppresses the message box but not the blinking headers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_NODPART_SHA_MACP6_LEVEL1(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            #region 000 : Declaration(s)
            // Starts false and is set only at the end, from whether any message was collected; no
            // rule touches it directly.
            bool vc5t_Valid = false;           //DATEN GÜLTIG?
            // Collects one message per failed rule, each followed by NewLine; an empty string at
            // the end is the sole sign that the record passed.
            string vc5t_Error = "";             //FEHLERHINWEISE
            // Held apart from the other flags because VALVE alone decides whether the exclusion
            // rule below applies.
            bool vc5t_VALVE = false;
            #endregion
            #region 001-030 : Access member value(s)
            // A column matches when either its field index or its field name agrees with the DEL
            // definition; FirstOrDefault takes the first match and yields null when none matches.
            TORLATIX.WinCan.GridColumn B1KQ_DEL = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.DEL.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.DEL.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B1KQ_NAM = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.NAM.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.NAM.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B1KQ_PLUSQ = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.PLUSQ.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.PLUSQ.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B1KQ_JRILF = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.JRILF.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.JRILF.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B1KQ_REMARK = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.REMARK.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.REMARK.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B1KQ_VALVE = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.VALVE.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.VALVE.Name)); }).FirstOrDefault();

            // A column's new value is used only when the column is in AllColumns and was changed,
            // otherwise its stored original value. A column not found above is null, and reading
            // ValueOriginal on it throws.
            object vc5to_DEL = ((e.AllColumns.Any(c => c == B1KQ_DEL) && B1KQ_DEL.ValueChanged) == true) ? B1KQ_DEL.ValueNew : B1KQ_DEL.ValueOriginal;           //B1KQ_DEL      DEL
            // Each value follows the same pattern as DEL above: the edited value when the column
            // changed, otherwise the stored one, so the rules see the record as it stands after
            // the edit.
            object vc5to_NAM = ((e.AllColumns.Any(c => c == B1KQ_NAM) && B1KQ_NAM.ValueChanged) == true) ? B1KQ_NAM.ValueNew : B1KQ_NAM.ValueOriginal;           //B1KQ_NAM      NAM
            object vc5to_PLUSQ = ((e.AllColumns.Any(c => c == B1KQ_PLUSQ) && B1KQ_PLUSQ.ValueChanged) == true) ? B1KQ_PLUSQ.ValueNew : B1KQ_PLUSQ.ValueOriginal;     //B1KQ_PLUSQ    +Q
            object vc5to_JRILF = ((e.AllColumns.Any(c => c == B1KQ_JRILF) && B1KQ_JRILF.ValueChanged) == true) ? B1KQ_JRILF.ValueNew : B1KQ_JRILF.ValueOriginal;           //B1KQ_JRILF    JR/LF
            object vc5to_REMARK = ((e.AllColumns.Any(c => c == B1KQ_REMARK) && B1KQ_REMARK.ValueChanged) == true) ? B1KQ_REMARK.ValueNew : B1KQ_REMARK.ValueOriginal;           //B1KQ_REMARK   REMARK
            object vc5to_VALVE = ((e.AllColumns.Any(c => c == B1KQ_VALVE) && B1KQ_VALVE.ValueChanged) == true) ? B1KQ_VALVE.ValueNew : B1KQ_VALVE.ValueOriginal;           //B1KQ_VALVE    VALVE

            // A database null counts as an unset flag, so the bool casts below never meet DBNull.
            if ((vc5to_DEL == DBNull.Value)) { vc5to_DEL = false; }                      //B1KQ_DEL      DEL
            // After this mapping every value must be a boxed bool, since the casts below throw
            // InvalidCastException for any other type.
            if ((vc5to_NAM == DBNull.Value)) { vc5to_NAM = false; }                      //B1KQ_NAM      NAM
            if ((vc5to_PLUSQ == DBNull.Value)) { vc5to_PLUSQ = false; }                   //B1KQ_PLUSQ    +Q
            if ((vc5to_JRILF == DBNull.Value)) { vc5to_JRILF = false; }                   //B1KQ_JRILF    JR/LF
            if ((vc5to_REMARK == DBNull.Value)) { vc5to_REMARK = false; }                 //B1KQ_REMARK   REMARK
            if ((vc5to_VALVE == DBNull.Value)) { vc5to_VALVE = false; }                   //B1KQ_VALVE    VALVE
            #endregion
            #region 100-131 : Validation
            // Cast once here and used by the exclusion rule; the other rules cast vc5to_VALVE
            // again and read the same value.
            vc5t_VALVE = (bool)vc5to_VALVE;                                                       //B1KQ_VALVE

            // With a cover insert at least one flag must be set; a record with every flag false fails.
            if (m_HasCoverInsert && ((bool)vc5to_DEL == false) && ((bool)vc5to_NAM == false) && ((bool)vc5to_PLUSQ == false) && ((bool)vc5to_JRILF == false) && ((bool)vc5to_REMARK == false) && ((bool)vc5to_VALVE == false))
            {   //Kein Schaden vorhanden, keine weiteren Details hinterlegt
                // Languages.Get turns the text id into the message shown; appending NewLine after
                // each message is what the trim and spacing at the end rely on.
                vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(206910) + System.Environment.NewLine;
                AddBlinkingHeader(B1KQ_DEL);
                AddBlinkingHeader(B1KQ_NAM);
                AddBlinkingHeader(B1KQ_PLUSQ);
                AddBlinkingHeader(B1KQ_JRILF);
                AddBlinkingHeader(B1KQ_REMARK);
                // All six headers blink because setting any one of them clears this rule; the
                // timer starts after the headers are added and is started again by each further
                // failing rule.
                AddBlinkingHeader(B1KQ_VALVE);TimerBlinkHeaders_Create_Set();
            }
            // VALVE excludes every other flag: VALVE together with, say, NAM fails.
            if (vc5t_VALVE && (((bool)vc5to_DEL == true) || ((bool)vc5to_NAM == true) || ((bool)vc5to_PLUSQ == true) || ((bool)vc5to_JRILF == true) || ((bool)vc5to_REMARK == true)))
            {
                // Example: with a cover insert, VALVE and DEL both set, the first rule is skipped
                // and only this one fires, so the method returns false with one message.
                vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(207004) + System.Environment.NewLine;
                AddBlinkingHeader(B1KQ_VALVE);
                AddBlinkingHeader(B1KQ_DEL);
                AddBlinkingHeader(B1KQ_NAM);
                AddBlinkingHeader(B1KQ_PLUSQ);
                AddBlinkingHeader(B1KQ_JRILF);
                // Every flag blinks here, VALVE first, since clearing either VALVE or the other
                // flags resolves the clash.
                AddBlinkingHeader(B1KQ_REMARK);TimerBlinkHeaders_Create_Set();
            }
            // Without a cover insert no flag may be set at all, VALVE included. With no flag set,
            // neither this rule nor the first rule fails.
            if (!m_HasCoverInsert && (((bool)vc5to_DEL == true) || ((bool)vc5to_NAM == true) || ((bool)vc5to_PLUSQ == true) || ((bool)vc5to_JRILF == true) || ((bool)vc5to_REMARK == true) || ((bool)vc5to_VALVE == true)))
            {   //Keine Einlage, aber Details hinterlegt
                // Example: no cover insert and only VALVE set gives one message from this rule,
                // because the exclusion rule above needs another flag; VALVE plus NAM without a
                // cover fires both rules and gives two messages.
                vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(207126) + System.Environment.NewLine;
                AddBlinkingHeader(B1KQ_DEL);
                AddBlinkingHeader(B1KQ_NAM);
                AddBlinkingHeader(B1KQ_PLUSQ);
                AddBlinkingHeader(B1KQ_JRILF);
                AddBlinkingHeader(B1KQ_REMARK);
                AddBlinkingHeader(B1KQ_VALVE);TimerBlinkHeaders_Create_Set();
            }
            // Validity is read only from the message text, so a rule that adds no text cannot fail
            // the record.
            if (vc5t_Error == "")
            {
                vc5t_Valid = true;
            }
            else
            {
                // The message always ends with one NewLine here, so this strips exactly that
                // trailing separator; with two messages "A\r\nB\r\n" becomes "A\r\nB".
                vc5t_Error = vc5t_Error.Substring(0, vc5t_Error.Length - System.Environment.NewLine.Length);
                // Doubling the separators leaves a blank line between messages in the box; this
                // must run after the trim or a blank line would trail the last message.
                vc5t_Error = vc5t_Error.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);

                // A silent caller receives only the return value, while the headers added above
                // still blink.
                if (silent == false)
                {
                    // The box is modal with a single OK button, so the call returns only after the
                    // user dismisses it; the caption is the application title for every check in
                    // this class.
                    System.Windows.Forms.MessageBox.Show(vc5t_Error, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                vc5t_Valid = false;
            }
            #endregion
            // False whenever at least one message was collected, whether or not it was shown.
            return vc5t_Valid;
        }
        #endregion

        #region Validate_NODPART_TOP_MACP6_LEVEL1
        /// <summary>
        /// Checks the cover and top-part entries COVER, SHAPE, A, B to F and VALVE. The rules are
        /// independent, so messages add up in the order below; returns true only when none fired.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_NODPART_TOP_MACP6_LEVEL1(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            #region 000 : Declaration(s)
            // Set only after all rules have run, from whether the message text stayed empty.
            bool vc53t_Valid = false;           //DATEN GÜLTIG?
            string vc53t_Error = "";             //FEHLERHINWEISE
            bool vc53t_VALVE = false;           //B1KQ_VALVE
            // Overwritten before any rule reads it; its value is derived from the COVER entry
            // below.
            bool vc53t_COVER = false;           //B0OP_COVER
            #endregion
            #region 001-030 : Access member value(s)
            // Same index-or-name lookup as in the damage-flag check; VALVE is resolved from the
            // same SEWERDAMAGECLASSES field, so both checks read one column.
            TORLATIX.WinCan.GridColumn B0OP_COVER = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.COVER.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.COVER.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_SHAPE = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.SHAPE.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.SHAPE.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_A = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.A.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.A.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_B = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.B.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.B.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_C = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.C.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.C.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_D = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.D.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.D.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_E = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.E.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.E.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0OP_F = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.F.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.F.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B1KQ_VALVE = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.VALVE.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.VALVE.Name)); }).FirstOrDefault();

            // New value when the column changed, stored value otherwise, exactly as in the
            // damage-flag check.
            object vc53to_COVER = ((e.AllColumns.Any(c => c == B0OP_COVER) && B0OP_COVER.ValueChanged) == true) ? B0OP_COVER.ValueNew : B0OP_COVER.ValueOriginal;         //B0OP_COVER
            object vc53to_SHAPE = ((e.AllColumns.Any(c => c == B0OP_SHAPE) && B0OP_SHAPE.ValueChanged) == true) ? B0OP_SHAPE.ValueNew : B0OP_SHAPE.ValueOriginal;         //B0OP_SHAPE
            object vc53to_A = ((e.AllColumns.Any(c => c == B0OP_A) && B0OP_A.ValueChanged) == true) ? B0OP_A.ValueNew : B0OP_A.ValueOriginal;                     //B0OP_A
            object vc53to_B = ((e.AllColumns.Any(c => c == B0OP_B) && B0OP_B.ValueChanged) == true) ? B0OP_B.ValueNew : B0OP_B.ValueOriginal;                     //B0OP_B
            object vc53to_C = ((e.AllColumns.Any(c => c == B0OP_C) && B0OP_C.ValueChanged) == true) ? B0OP_C.ValueNew : B0OP_C.ValueOriginal;                     //B0OP_C
            object vc53to_D = ((e.AllColumns.Any(c => c == B0OP_D) && B0OP_D.ValueChanged) == true) ? B0OP_D.ValueNew : B0OP_D.ValueOriginal;                     //B0OP_D
            object vc53to_E = ((e.AllColumns.Any(c => c == B0OP_E) && B0OP_E.ValueChanged) == true) ? B0OP_E.ValueNew : B0OP_E.ValueOriginal;                     //B0OP_E
            object vc53to_F = ((e.AllColumns.Any(c => c == B0OP_F) && B0OP_F.ValueChanged) == true) ? B0OP_F.ValueNew : B0OP_F.ValueOriginal;                     //B0OP_F
            object vc53to_VALVE = ((e.AllColumns.Any(c => c == B1KQ_VALVE) && B1KQ_VALVE.ValueChanged) == true) ? B1KQ_VALVE.ValueNew : B1KQ_VALVE.ValueOriginal;         //B1KQ_VALVE

            // COVER, A and SHAPE become null rather than false because the checks below test them
            // for null or empty text; B to F and VALVE are cast to bool and need false instead.
            if ((vc53to_COVER == DBNull.Value)) { vc53to_COVER = null; }         //B0OP_COVER
            if ((vc53to_A == DBNull.Value)) { vc53to_A = null; }              //B0OP_A
            if ((vc53to_SHAPE == DBNull.Value)) { vc53to_SHAPE = null; }         //B0OP_SHAPE
            if ((vc53to_B == DBNull.Value)) { vc53to_B = false; }              //B0OP_B
            if ((vc53to_C == DBNull.Value)) { vc53to_C = false; }              //B0OP_C
            if ((vc53to_D == DBNull.Value)) { vc53to_D = false; }              //B0OP_D
            if ((vc53to_E == DBNull.Value)) { vc53to_E = false; }              //B0OP_E
            if ((vc53to_F == DBNull.Value)) { vc53to_F = false; }              //B0OP_F
            if ((vc53to_VALVE == DBNull.Value)) { vc53to_VALVE = false; }             //B1KQ_VALVE
            #endregion
            #region 100-131 : Validation
            // Requires VALVE to be a boxed bool once DBNull has been mapped to false.
            vc53t_VALVE = (bool)vc53to_VALVE;                                     //B1KQ_VALVE
            // Starts as present and is cleared only by the test below.
            vc53t_COVER = true;
            // A cover counts as absent when it is null, an empty string or equal to the column's
            // DefaultValue, so a default entry behaves like no entry in every check below.
            if (((vc53to_COVER == null) || (System.Convert.ToString(vc53to_COVER) == "") || (System.Convert.ToString(vc53to_COVER) == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.COVER.DefaultValue)))
            {
                // Example: a COVER equal to its DefaultValue clears the flag, so with A filled the
                // no-cover rule below fires just as it would for an empty COVER.
                vc53t_COVER = false;
            }
            // With a cover present, at least one of B to F or VALVE must be set.
            if ((vc53t_COVER == true) && ((bool)vc53to_B == false) && ((bool)vc53to_C == false) && ((bool)vc53to_D == false) && ((bool)vc53to_E == false) && ((bool)vc53to_F == false) && ((bool)vc53to_VALVE == false))
            {   //Oberteildaten fehlerhaft
                // Example: a cover present with B to F and VALVE all false fires this rule; if A
                // is empty as well, the last rule also fires and two messages result.
                vc53t_Error = vc53t_Error + TORLATIX.WinCan.Languages.Get(207256) + System.Environment.NewLine;
                AddBlinkingHeader(B0OP_B);
                AddBlinkingHeader(B0OP_C);
                AddBlinkingHeader(B0OP_D);
                AddBlinkingHeader(B0OP_E);
                AddBlinkingHeader(B0OP_F);
                // Any one of these six set would satisfy the rule, so all six blink.
                AddBlinkingHeader(B1KQ_VALVE);TimerBlinkHeaders_Create_Set();
            }
            // VALVE excludes B to F, whether or not a cover is present.
            if (vc53t_VALVE && (((bool)vc53to_B == true) || ((bool)vc53to_C == true) || ((bool)vc53to_D == true) || ((bool)vc53to_E == true) || ((bool)vc53to_F == true)))
            {
                // This rule ignores COVER, so without a cover and with VALVE and B set, both this
                // rule and the no-cover rule below fire.
                vc53t_Error = vc53t_Error + TORLATIX.WinCan.Languages.Get(207346) + System.Environment.NewLine;
                AddBlinkingHeader(B1KQ_VALVE);
                AddBlinkingHeader(B0OP_B);
                AddBlinkingHeader(B0OP_C);
                AddBlinkingHeader(B0OP_D);
                AddBlinkingHeader(B0OP_E);
                AddBlinkingHeader(B0OP_F);TimerBlinkHeaders_Create_Set();
            }
            // Without a cover, A, B to F and VALVE must all be empty or false.
            if ((vc53t_COVER == false) && ((vc53to_A != null) || ((bool)vc53to_B == true) || ((bool)vc53to_C == true) || ((bool)vc53to_D == true) || ((bool)vc53to_E == true) || ((bool)vc53to_F == true) || ((bool)vc53to_VALVE == true)))
            {   //Keine Inspektion, aber Daten angegeben
                // A counts as given whenever it is not null, even as an empty string; only the A
                // rule further down treats empty text as missing.
                vc53t_Error = vc53t_Error + TORLATIX.WinCan.Languages.Get(207464) + System.Environment.NewLine;
                // COVER blinks along with the data fields because entering a cover, or clearing
                // the data, resolves this rule.
                AddBlinkingHeader(B0OP_COVER);
                AddBlinkingHeader(B0OP_A);
                AddBlinkingHeader(B0OP_B);
                AddBlinkingHeader(B0OP_C);
                AddBlinkingHeader(B0OP_D);
                AddBlinkingHeader(B0OP_E);
                AddBlinkingHeader(B0OP_F);
                AddBlinkingHeader(B1KQ_VALVE);TimerBlinkHeaders_Create_Set();
            }
            // Without a cover no shape may be given; an empty shape text counts as none.
            if ((vc53t_COVER == false) && (vc53to_SHAPE != null) && ((string)vc53to_SHAPE.ToString() != ""))
            {
                // The && short-circuit means SHAPE.ToString runs only after the null test has
                // passed, so a null SHAPE never reaches it.
                vc53t_Error = vc53t_Error + TORLATIX.WinCan.Languages.Get(207650) + System.Environment.NewLine;
                AddBlinkingHeader(B0OP_COVER);
                AddBlinkingHeader(B0OP_SHAPE);TimerBlinkHeaders_Create_Set();
            }
            // With a cover present, A must hold a non-empty value.
            if ((vc53t_COVER == true) && ((vc53to_A == null) || ((string)vc53to_A.ToString() == "")))
            {   //B0OP_COVER,B0OP_A
                // Example: a cover present and A holding "" fails here, although the no-cover rule
                // above would have counted that same "" as given.
                vc53t_Error = vc53t_Error + TORLATIX.WinCan.Languages.Get(207786) + System.Environment.NewLine;
                // Only A blinks, since the cover is what makes A required.
                AddBlinkingHeader(B0OP_A);TimerBlinkHeaders_Create_Set();
            }
            if (vc53t_Error == "")
            {
                vc53t_Valid = true;
            }
            else
            {
                // Trims the single trailing NewLine before doubling separators, as in the
                // damage-flag check.
                vc53t_Error = vc53t_Error.Substring(0, vc53t_Error.Length - System.Environment.NewLine.Length);
                vc53t_Error = vc53t_Error.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);

                if (silent == false)
                {
                    // Shown once with every collected message, so the user sees all failed rules
                    // of this record together.
                    System.Windows.Forms.MessageBox.Show(vc53t_Error, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                vc53t_Valid = false;
            }
            #endregion
            return vc53t_Valid;
        }
        #endregion

        #region Validate_NODE_MACP6_LEVEL2
        /// <summary>
        /// Checks that the position entries NLAT, SLAT and ELAT are filled together: all three or
        /// none. Only the first matching branch fires, so at most one message is added, chosen by
        /// the first filled field in the order NLAT, SLAT, ELAT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_NODE_MACP6_LEVEL2(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            #region 000 : Declaration(s)
            bool vc6P_Valid = false;           //DATEN GÜLTIG?
            string vc6P_Error = "";             //FEHLERHINWEISE
            #endregion
            #region 001-030 : Access member value(s)
            // NLAT, SLAT and ELAT are looked up in the same SEWERDAMAGECLASSES fields as the other
            // checks use.
            TORLATIX.WinCan.GridColumn B0QW_NLAT = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.NLAT.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.NLAT.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0QW_SLAT = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.SLAT.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.SLAT.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn B0QW_ELAT = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.ELAT.Index) || (column.Database.Field.Name == TORLATIX.WinCan.SEWERDAMAGECLASSES.DB.ELAT.Name)); }).FirstOrDefault();

            // Edited value when the column changed, stored value otherwise.
            object vc6Po_NLAT = ((e.AllColumns.Any(c => c == B0QW_NLAT) && B0QW_NLAT.ValueChanged) == true) ? B0QW_NLAT.ValueNew : B0QW_NLAT.ValueOriginal;           //B0QW_NLAT
            object vc6Po_SLAT = ((e.AllColumns.Any(c => c == B0QW_SLAT) && B0QW_SLAT.ValueChanged) == true) ? B0QW_SLAT.ValueNew : B0QW_SLAT.ValueOriginal;           //B0QW_SLAT
            object vc6Po_ELAT = ((e.AllColumns.Any(c => c == B0QW_ELAT) && B0QW_ELAT.ValueChanged) == true) ? B0QW_ELAT.ValueNew : B0QW_ELAT.ValueOriginal;           //B0QW_ELAT

            // A database null counts as not filled; any other value, even an empty string or zero,
            // counts as filled.
            if ((vc6Po_NLAT == DBNull.Value)) { vc6Po_NLAT = null; }           //B0QW_NLAT
            if ((vc6Po_SLAT == DBNull.Value)) { vc6Po_SLAT = null; }           //B0QW_SLAT
            if ((vc6Po_ELAT == DBNull.Value)) { vc6Po_ELAT = null; }           //B0QW_ELAT
            #endregion
            #region 100-131 : Validation
            // Nothing filled passes; so do all three filled.
            if (((vc6Po_NLAT != null) || (vc6Po_SLAT != null) || (vc6Po_ELAT != null)))
            {
                // Example: NLAT filled with SLAT and ELAT null fires this branch; NLAT null with
                // SLAT and ELAT filled skips it and fires the next one.
                if (((vc6Po_NLAT != null) && ((vc6Po_SLAT == null) || (vc6Po_ELAT == null))))
                {   //NACH Standort,AUF Standort ebenfalls ausfüllen
                    vc6P_Error = vc6P_Error + TORLATIX.WinCan.Languages.Get(203624) + System.Environment.NewLine;
                    AddBlinkingHeader(B0QW_NLAT);
                    AddBlinkingHeader(B0QW_SLAT);
                    // All three headers blink in every branch, since filling the missing ones or
                    // clearing the filled ones both resolve it.
                    AddBlinkingHeader(B0QW_ELAT);TimerBlinkHeaders_Create_Set();
                }
                else if (((vc6Po_SLAT != null) && ((vc6Po_NLAT == null) || (vc6Po_ELAT == null))))
                {   //AUF Standort,NACH Standort ebenfalls ausfüllen
                    // Reached only with NLAT null and SLAT filled, because a filled NLAT either
                    // matched above or means all three are filled.
                    vc6P_Error = vc6P_Error + TORLATIX.WinCan.Languages.Get(203740) + System.Environment.NewLine;
                    AddBlinkingHeader(B0QW_NLAT);
                    AddBlinkingHeader(B0QW_SLAT);
                    AddBlinkingHeader(B0QW_ELAT);TimerBlinkHeaders_Create_Set();
                }
                else if (((vc6Po_ELAT != null) && ((vc6Po_NLAT == null) || (vc6Po_SLAT == null))))
                {   //ENDE-Zeitpunkt,NACH Standort/AUF Standort ebenfalls ausfüllen
                    // Reached only when NLAT and SLAT are both null and ELAT is filled; every
                    // other incomplete mix has already matched a branch above.
                    vc6P_Error = vc6P_Error + TORLATIX.WinCan.Languages.Get(203856) + System.Environment.NewLine;
                    AddBlinkingHeader(B0QW_NLAT);
                    AddBlinkingHeader(B0QW_SLAT);
                    AddBlinkingHeader(B0QW_ELAT);TimerBlinkHeaders_Create_Set();
                }
            }
            // At most one message can exist here, so the blank-line spacing below never changes
            // the text.
            if (vc6P_Error == "")
            {
                vc6P_Valid = true;
            }
            else
            {
                vc6P_Error = vc6P_Error.Substring(0, vc6P_Error.Length - System.Environment.NewLine.Length);
                vc6P_Error = vc6P_Error.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);

                if (silent == false)
                {
                    System.Windows.Forms.MessageBox.Show(vc6P_Error, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                vc6P_Valid = false;
            }
            #endregion
            // True for none filled and for all three filled, the only combinations no branch
            // catches.
            return vc6P_Valid;
        }
        #endregion

        #region Validate_NODINSP_MACP6_LEVEL2
        /// <summary>
        /// Has no rules yet: the error text stays empty and the method always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_NODINSP_MACP6_LEVEL2(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            #region 000 : Declaration(s)
            bool vc6Q_Valid = false;           //DATEN GÜLTIG?
            string vc6Q_Error = "";             //FEHLERHINWEISE
            #endregion
            #region 100-131 : Validation
            // With no message ever appended, silent has no effect and no box is shown for this
            // record kind.
            if (vc6Q_Error == "")
            {
                vc6Q_Valid = true;
            }
            else
            {
                vc6Q_Error = vc6Q_Error.Substring(0, vc6Q_Error.Length - System.Environment.NewLine.Length);
                vc6Q_Error = vc6Q_Error.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);

                if (silent == false)
                {
                    System.Windows.Forms.MessageBox.Show(vc6Q_Error, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                vc6Q_Valid = false;
            }
            #endregion
            return vc6Q_Valid;
        }
        #endregion

        #region Validate_SECTION_PACP6
        /// <summary>
        /// Checks a pipe profile: PRF and VOL must agree, and A, B and C must be filled together or
        /// left empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_SECTION_PACP6(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            #region 000 : Declaration(s)
            // These locals share names with the damage-flag check but belong to this method alone.
            bool vc5t_Valid = false;           //DATEN GÜLTIG?
            string vc5t_Error = "";             //FEHLERHINWEISE
            #endregion
            #region 001-030 : Access member value(s)
            // PRF, VOL, A, B and C are resolved from the PIPEPROFILEPLUS fields by the same
            // index-or-name match.
            TORLATIX.WinCan.GridColumn PP1M_PRF = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.PRF.Index) || (column.Database.Field.Name == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.PRF.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn PP1M_VOL = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.VOL.Index) || (column.Database.Field.Name == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.VOL.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn PP1M_A = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.A.Index) || (column.Database.Field.Name == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.A.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn PP1M_B = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.B.Index) || (column.Database.Field.Name == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.B.Name)); }).FirstOrDefault();
            TORLATIX.WinCan.GridColumn PP1M_C = e.AllColumns.Where((column) => { return ((column.Database.Field.Index == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.C.Index) || (column.Database.Field.Name == TORLATIX.WinCan.PIPEPROFILEPLUS.DB.C.Name)); }).FirstOrDefault();

            // Edited value when the column changed, stored value otherwise.
            object vc5to_PRF = ((e.AllColumns.Any(c => c == PP1M_PRF) && PP1M_PRF.ValueChanged) == true) ? PP1M_PRF.ValueNew : PP1M_PRF.ValueOriginal;           //PP1M_PRF
            object vc5to_VOL = ((e.AllColumns.Any(c => c == PP1M_VOL) && PP1M_VOL.ValueChanged) == true) ? PP1M_VOL.ValueNew : PP1M_VOL.ValueOriginal;           //PP1M_VOL
            object vc5to_A = ((e.AllColumns.Any(c => c == PP1M_A) && PP1M_A.ValueChanged) == true) ? PP1M_A.ValueNew : PP1M_A.ValueOriginal;              //PP1M_A
            object vc5to_B = ((e.AllColumns.Any(c => c == PP1M_B) && PP1M_B.ValueChanged) == true) ? PP1M_B.ValueNew : PP1M_B.ValueOriginal;              //PP1M_B
            object vc5to_C = ((e.AllColumns.Any(c => c == PP1M_C) && PP1M_C.ValueChanged) == true) ? PP1M_C.ValueNew : PP1M_C.ValueOriginal;              //PP1M_C

            // Database nulls become null so the tests below treat them as not filled.
            if ((vc5to_PRF == DBNull.Value)) { vc5to_PRF = null; }              //PP1M_PRF
            if ((vc5to_VOL == DBNull.Value)) { vc5to_VOL = null; }              //PP1M_VOL
            if ((vc5to_A == DBNull.Value)) { vc5to_A = null; }                 //PP1M_A
            if ((vc5to_B == DBNull.Value)) { vc5to_B = null; }                 //PP1M_B
            if ((vc5to_C == DBNull.Value)) { vc5to_C = null; }                 //PP1M_C
            #endregion
            #region 100-131 : Validation
            // Convert.ToString turns null into an empty string, so a missing PRF matches the
            // default only when that default is empty. A default profile must come without a
            // volume and any other profile with one; the else branch makes the two messages
            // exclusive.
            if ((System.Convert.ToString(vc5to_PRF) == TORLATIX.WinCan.SEWERPROFILES.DB.PRF.DefaultValue) && (vc5to_VOL != null))
            {
                // Example: a default PRF with VOL filled fails here; any other PRF with VOL empty
                // fails in the branch below; a default PRF with VOL empty passes both.
                vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(204126) + System.Environment.NewLine;
                AddBlinkingHeader(PP1M_PRF);
                AddBlinkingHeader(PP1M_VOL);TimerBlinkHeaders_Create_Set();
            }
            else if ((System.Convert.ToString(vc5to_PRF) != TORLATIX.WinCan.SEWERPROFILES.DB.PRF.DefaultValue) && (vc5to_VOL == null))
            {
                vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(204214) + System.Environment.NewLine;
                // PRF and VOL both blink because changing either one can make them agree.
                AddBlinkingHeader(PP1M_PRF);
                AddBlinkingHeader(PP1M_VOL);TimerBlinkHeaders_Create_Set();
            }
            // As with the position entries, only the first incomplete case by order A, B, C adds a
            // message, and these reuse the same text ids as the position checks.
            if (vc5to_A != null || vc5to_B != null || vc5to_C != null)
            {
                // Example: A and C filled with B empty fires this branch, and all three headers
                // blink.
                if (vc5to_A != null && (vc5to_B == null || vc5to_C == null))
                {   //PP1M_A & PP1M_B & PP1M_C
                    vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(203624) + System.Environment.NewLine;
                    AddBlinkingHeader(PP1M_A);
                    AddBlinkingHeader(PP1M_B);
                    AddBlinkingHeader(PP1M_C);TimerBlinkHeaders_Create_Set();
                }
                else if (vc5to_B != null && (vc5to_A == null || vc5to_C == null))
                {   //PP1M_A & PP1M_B & PP1M_C
                    // Reached only with A empty and B filled, since a filled A has either matched
                    // above or means all three are filled.
                    vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(203740) + System.Environment.NewLine;
                    AddBlinkingHeader(PP1M_A);
                    AddBlinkingHeader(PP1M_B);
                    AddBlinkingHeader(PP1M_C);TimerBlinkHeaders_Create_Set();
                }
                else if (vc5to_C != null && (vc5to_B == null || vc5to_A == null))
                {   //PP1M_A & PP1M_B & PP1M_C
                    // Reached only with A and B both empty and C filled.
                    vc5t_Error = vc5t_Error + TORLATIX.WinCan.Languages.Get(203856) + System.Environment.NewLine;
                    AddBlinkingHeader(PP1M_A);
                    AddBlinkingHeader(PP1M_B);
                    AddBlinkingHeader(PP1M_C);TimerBlinkHeaders_Create_Set();
                }
            }
            // Both groups add their messages independently: a default PRF with VOL filled plus
            // only A filled gives two messages, separated by a blank line in the box.
            if (vc5t_Error == "")
            {
                vc5t_Valid = true;
            }
            else
            {
                // Strips the trailing NewLine of the last message so that the doubling below
                // leaves no blank line at the end.
                vc5t_Error = vc5t_Error.Substring(0, vc5t_Error.Length - System.Environment.NewLine.Length);
                vc5t_Error = vc5t_Error.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);

                if (silent == false)
                {
                    System.Windows.Forms.MessageBox.Show(vc5t_Error, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                vc5t_Valid = false;
            }
            #endregion
            // False whenever either the profile rule or the A, B, C rule added a message.
            return vc5t_Valid;
        }
        #endregion

        #region Validate_SECINSP_PACP6
        /// <summary>
        /// Has no rules yet: the error text stays empty and the method always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Validate_SECINSP_PACP6(TORLATIX.WinCan.GridEdit.EditRecordEventArgs e, bool silent = false)
        {
            #region 000 : Declaration(s)
            bool vc5t_Valid = false;           //DATEN GÜLTIG?
            string vc5t_Error = "";             //FEHLERHINWEISE
            #endregion
            #region 100-131 : Validation
            // The error text is never appended to, so the else branch cannot run and silent
            // changes nothing.
            if (vc5t_Error == "")
            {
                vc5t_Valid = true;
            }
            else
            {
                vc5t_Error = vc5t_Error.Substring(0, vc5t_Error.Length - System.Environment.NewLine.Length);
                vc5t_Error = vc5t_Error.Replace(System.Environment.NewLine, System.Environment.NewLine + System.Environment.NewLine);

                if (silent == false)
                {
                    System.Windows.Forms.MessageBox.Show(vc5t_Error, TORLATIX.WinCan.Common.Application.Title, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                vc5t_Valid = false;
            }
            #endregion
            return vc5t_Valid;
        }
        #endregion
    }
    #endregion
}
