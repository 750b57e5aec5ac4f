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
}
