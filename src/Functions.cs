/*
 * Builds a static table of application functions for four kinds of records, keyed by
 * NamedFunctions, and registers every one of them with TORLATIX.WinCan.Function. Initialize fills
 * the All dictionary and then hands each entry to Function.RegisterFunction. SetState later
 * reaches those registered functions through Function.GetFunction to enable or disable them, so
 * Initialize must run before SetState is used. FunctionCallEventArgs is a plain carrier for a
 * function, a record and two flags, with defaults set in its constructor.
 */
using System;
using System.Collections.Generic;
using TORLATIX.WinCan.Database.Data;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// Holds only static state, so the table and its registrations are shared by the whole process.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Starts empty and is filled only by Initialize. Dictionary.Add throws ArgumentException
        /// on a key already present, so a second call to Initialize fails at its first Add,
        /// SECTION_New.
        /// </summary>
        public static Dictionary<NamedFunctions, TORLATIX.WinCan.Function> All = new Dictionary<NamedFunctions, TORLATIX.WinCan.Function>();

        /// <summary>
        /// Creates 33 functions in four groups of eight commands (New, Edit, Delete, Save, Cancel,
        /// Cut, Copy, Paste), plus a ninth, Wizard, in the NODE group. Each Function gets its
        /// NamedFunctions key, two texts from Language.Get(11, n) and a NamedGeneralFunctions
        /// value. The same command in every group maps to the same general value, so SECTION_New
        /// and NODE_New both use DataObjectNew.
        /// </summary>
        public static void Initialize()
        {         
            // The two text arguments may differ, as here (122 and 148), or repeat one number, as
            // Edit does (124 twice). Texts are also shared across groups: every Cancel entry uses
            // 154 as its second text.
            All.Add(NamedFunctions.SECTION_New, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_New, Language.Get(11, 122), Language.Get(11, 148), NamedGeneralFunctions.DataObjectNew));
            All.Add(NamedFunctions.SECTION_Edit, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Edit, Language.Get(11, 124), Language.Get(11, 124), NamedGeneralFunctions.DataObjectEdit));
            All.Add(NamedFunctions.SECTION_Delete, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Delete, Language.Get(11, 126), Language.Get(11, 152), NamedGeneralFunctions.DataObjectDelete));
            All.Add(NamedFunctions.SECTION_Save, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Save, Language.Get(11, 128), Language.Get(11, 146), NamedGeneralFunctions.DataObjectSave));
            All.Add(NamedFunctions.SECTION_Cancel, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Cancel, Language.Get(11, 130), Language.Get(11, 154), NamedGeneralFunctions.DataObjectCancel));
            All.Add(NamedFunctions.SECTION_Cut, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Cut, Language.Get(11, 134), Language.Get(11, 134), NamedGeneralFunctions.DataObjectCut));
            All.Add(NamedFunctions.SECTION_Copy, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Copy, Language.Get(11, 136), Language.Get(11, 136), NamedGeneralFunctions.DataObjectCopy));
            All.Add(NamedFunctions.SECTION_Paste, new TORLATIX.WinCan.Function(NamedFunctions.SECTION_Paste, Language.Get(11, 138), Language.Get(11, 138), NamedGeneralFunctions.DataObjectPaste));

            All.Add(NamedFunctions.LS_New, new TORLATIX.WinCan.Function(NamedFunctions.LS_New, Language.Get(11, 156), Language.Get(11, 168), NamedGeneralFunctions.DataObjectNew));
            All.Add(NamedFunctions.LS_Edit, new TORLATIX.WinCan.Function(NamedFunctions.LS_Edit, Language.Get(11, 158), Language.Get(11, 180), NamedGeneralFunctions.DataObjectEdit));
            All.Add(NamedFunctions.LS_Delete, new TORLATIX.WinCan.Function(NamedFunctions.LS_Delete, Language.Get(11, 160), Language.Get(11, 188), NamedGeneralFunctions.DataObjectDelete));
            All.Add(NamedFunctions.LS_Save, new TORLATIX.WinCan.Function(NamedFunctions.LS_Save, Language.Get(11, 162), Language.Get(11, 204), NamedGeneralFunctions.DataObjectSave));
            All.Add(NamedFunctions.LS_Cancel, new TORLATIX.WinCan.Function(NamedFunctions.LS_Cancel, Language.Get(11, 164), Language.Get(11, 154), NamedGeneralFunctions.DataObjectCancel));
            All.Add(NamedFunctions.LS_Cut, new TORLATIX.WinCan.Function(NamedFunctions.LS_Cut, Language.Get(11, 170), Language.Get(11, 170), NamedGeneralFunctions.DataObjectCut));
            All.Add(NamedFunctions.LS_Copy, new TORLATIX.WinCan.Function(NamedFunctions.LS_Copy, Language.Get(11, 172), Language.Get(11, 172), NamedGeneralFunctions.DataObjectCopy));
            All.Add(NamedFunctions.LS_Paste, new TORLATIX.WinCan.Function(NamedFunctions.LS_Paste, Language.Get(11, 174), Language.Get(11, 174), NamedGeneralFunctions.DataObjectPaste));

            // NODE_Delete and the NODE Cut, Copy and Paste entries reuse the SECTION text numbers
            // (126/152, 134, 136, 138). Changing those texts therefore changes both groups.
            All.Add(NamedFunctions.NODE_New, new TORLATIX.WinCan.Function(NamedFunctions.NODE_New, Language.Get(11, 140), Language.Get(11, 150), NamedGeneralFunctions.DataObjectNew));
            // This is the only entry in the table that uses DataObjectWizard.
            All.Add(NamedFunctions.NODE_Wizard, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Wizard, Language.Get(11, 142), Language.Get(11, 184), NamedGeneralFunctions.DataObjectWizard));
            All.Add(NamedFunctions.NODE_Edit, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Edit, Language.Get(11, 144), Language.Get(11, 144), NamedGeneralFunctions.DataObjectEdit));
            All.Add(NamedFunctions.NODE_Delete, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Delete, Language.Get(11, 126), Language.Get(11, 152), NamedGeneralFunctions.DataObjectDelete));
            All.Add(NamedFunctions.NODE_Save, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Save, Language.Get(11, 146), Language.Get(11, 190), NamedGeneralFunctions.DataObjectSave));
            All.Add(NamedFunctions.NODE_Cancel, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Cancel, Language.Get(11, 193), Language.Get(11, 154), NamedGeneralFunctions.DataObjectCancel));
            All.Add(NamedFunctions.NODE_Cut, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Cut, Language.Get(11, 134), Language.Get(11, 134), NamedGeneralFunctions.DataObjectCut));
            All.Add(NamedFunctions.NODE_Copy, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Copy, Language.Get(11, 136), Language.Get(11, 136), NamedGeneralFunctions.DataObjectCopy));
            All.Add(NamedFunctions.NODE_Paste, new TORLATIX.WinCan.Function(NamedFunctions.NODE_Paste, Language.Get(11, 138), Language.Get(11, 138), NamedGeneralFunctions.DataObjectPaste));
            
            All.Add(NamedFunctions.INSPECTION_New, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_New, Language.Get(11, 195), Language.Get(11, 211), NamedGeneralFunctions.DataObjectNew));
            All.Add(NamedFunctions.INSPECTION_Edit, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Edit, Language.Get(11, 197), Language.Get(11, 197), NamedGeneralFunctions.DataObjectEdit));
            All.Add(NamedFunctions.INSPECTION_Delete, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Delete, Language.Get(11, 199), Language.Get(11, 219), NamedGeneralFunctions.DataObjectDelete));
            All.Add(NamedFunctions.INSPECTION_Save, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Save, Language.Get(11, 201), Language.Get(11, 227), NamedGeneralFunctions.DataObjectSave));
            All.Add(NamedFunctions.INSPECTION_Cancel, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Cancel, Language.Get(11, 203), Language.Get(11, 154), NamedGeneralFunctions.DataObjectCancel));
            All.Add(NamedFunctions.INSPECTION_Cut, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Cut, Language.Get(11, 205), Language.Get(11, 205), NamedGeneralFunctions.DataObjectCut));
            All.Add(NamedFunctions.INSPECTION_Copy, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Copy, Language.Get(11, 207), Language.Get(11, 207), NamedGeneralFunctions.DataObjectCopy));
            All.Add(NamedFunctions.INSPECTION_Paste, new TORLATIX.WinCan.Function(NamedFunctions.INSPECTION_Paste, Language.Get(11, 209), Language.Get(11, 209), NamedGeneralFunctions.DataObjectPaste));

            // Registration starts only after the table is complete and follows the dictionary's
            // enumeration order. The registry, not All, is what SetState consults.
            foreach (KeyValuePair<NamedFunctions, TORLATIX.WinCan.Function> entry in All)
                TORLATIX.WinCan.Function.RegisterFunction(entry.Value);
        }

        /// <summary>
        /// Passes activateFunction straight to Enable on the registered function. The lookup goes
        /// through Function.GetFunction rather than All, so the function must already have been
        /// registered by Initialize.
        /// </summary>
        public static void SetState(NamedFunctions func, Boolean activateFunction)
        {
            TORLATIX.WinCan.Function.GetFunction(func).Enable(activateFunction);
        }

        /// <summary>
        /// Carries the data for one function call: the function, the record it acts on and two
        /// flags. It does not derive from EventArgs.
        /// </summary>
        public class FunctionCallEventArgs
        {
            public TORLATIX.WinCan.Function Function;
            public Object Record;
            public Boolean IsNewRecord;
            public Boolean ShouldUpdate;

            /// <summary>
            /// A caller that sets none of the fields gets ShouldUpdate true, with every other field
            /// null or false.
            /// </summary>
            public FunctionCallEventArgs()
            {
                Function = null;
                Record = null;
                IsNewRecord = false;
                ShouldUpdate = true;
            }
        }
    }
}
