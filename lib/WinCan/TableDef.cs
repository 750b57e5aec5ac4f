namespace TORLATIX.WinCan
{
    /// <summary>Tables of the data model, named as in the table directory (TABLEDIR.TDIR_Key).</summary>
    public enum TableDef
    {
        PROJECT,
        SECTION,
        NODE,
        LS,
        SECINSP,
        NODINSP,
        LSINSP,
        SECOBS,
        NODOBS,
        LSOBS,
        JOB
    }
}
