namespace TORLATIX.Core.Core
{
    using System;

    /// <summary>Who and where the program runs, as the catalog bookkeeping records it.</summary>
    public static class Application
    {
        private static string m_userName;

        /// <summary>Id of this workstation (the program's workstation id).</summary>
        public static Guid WorkstationID
        {
            get { return TORLATIX.WinCan.Common.Application.WorkstationID; }
        }

        /// <summary>The user working with the program; the system user until one is set.</summary>
        public static string UserName
        {
            get { return string.IsNullOrEmpty(m_userName) ? Environment.UserName : m_userName; }
            set { m_userName = value; }
        }
    }
}
