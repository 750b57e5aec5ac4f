namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            /// <summary>The running program (ProgramID) as owner of program views.</summary>
            public static TORLATIX.WinCan.Business.UserProgram Program => new TORLATIX.WinCan.Business.UserProgram(ProgramID);
        }
    }
}
