/*
 * Numeric identifiers for the commands that can be run on data objects, with one set per object
 * kind and one generic set.
 */
namespace TORLATIX.App.WinCan.VX
{
    public enum NamedFunctions : int
    {
        Unknown = 0,
        NODE_Wizard = 901,
        /// <summary>
        /// From here on, the hundreds digit picks the operation, 1 New through 8 Paste, and the
        /// units digit picks the object kind: 1 SECTION, 2 NODE, 3 INSPECTION, 4 LS. For example,
        /// INSPECTION_Delete is 303.
        /// </summary>
        SECTION_New = 101,
        NODE_New = 102,
        INSPECTION_New = 103,
        LS_New = 104,
        SECTION_Edit = 201,
        NODE_Edit = 202,
        INSPECTION_Edit = 203,
        LS_Edit = 204,
        SECTION_Delete = 301,
        NODE_Delete = 302,
        INSPECTION_Delete = 303,
        LS_Delete = 304,
        SECTION_Save = 401,
        NODE_Save = 402,
        INSPECTION_Save = 403,
        LS_Save = 404,
        SECTION_Cancel = 501,
        NODE_Cancel = 502,
        INSPECTION_Cancel = 503,
        LS_Cancel = 504,
        SECTION_Cut = 601,
        NODE_Cut = 602,
        INSPECTION_Cut = 603,
        LS_Cut = 604,
        SECTION_Copy = 701,
        NODE_Copy = 702,
        INSPECTION_Copy = 703,
        LS_Copy = 704,
        SECTION_Paste = 801,
        NODE_Paste = 802,
        INSPECTION_Paste = 803,
        LS_Paste = 804,
    }

    public enum NamedGeneralFunctions : int
    {
        Unknown = 0,
        /// <summary>
        /// These values run in sequence from 101 and do not follow the digit scheme of
        /// NamedFunctions.
        /// </summary>
        DataObjectNew = 101,
        DataObjectEdit = 102,
        DataObjectDelete = 103,
        DataObjectSave = 104,
        DataObjectCancel = 105,
        DataObjectCut = 106,
        DataObjectCopy = 107,
        DataObjectPaste = 108,
        DataObjectWizard = 109,
    }
}
