namespace TORLATIX.WinCan
{
    /// <summary>Kinds of multimedia (OMM) files a record may carry.</summary>
    public enum ALLOWEDOMMTYPE
    {
        Fotofile,
        FilmOMM,
        ExecutableOMM,
    }
}
