using System;

namespace TORLATIX.WinCan.Standards
{
    /// <summary>Role of an observation code along the inspection (OBS_CodeTypeFlags).</summary>
    [Flags]
    public enum CodeTypeFlag
    {
        None = 0,
        Start = 1,
        End = 2,
        Abandoned = 4,
    }

    /// <summary>Base types of catalogs (Catalog.BaseType).</summary>
    public static class CatalogModule
    {
        public const string SCHLAUCHINV = "SCHLAUCHINV";
    }
}
