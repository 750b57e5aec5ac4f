using System.Collections.Generic;

namespace TORLATIX.App.WinCan.VX
{
    // Types FormBase uses but no first-commit file declares.

    /// <summary>The grid views every grid starts from; FormBase's constructor reads All once so
    /// the list is built before any grid of a form.</summary>
    public static class DefaultGridView
    {
        public static readonly List<string> All = new List<string>();
    }

    public static class GlobalConstants
    {
        // PRJ_Country of projects whose video is not moved to the selected section observation's
        // time; SectionForm.RecordChange.cs skips the same step for this country (bug 43280).
        public const string COUNTRYNAMEEX_NORTAVEL = TORLATIX.WinCan.Data.EF.PROJECT.PROJECT_Country_Dict.PHILIPPINES;
    }
}
