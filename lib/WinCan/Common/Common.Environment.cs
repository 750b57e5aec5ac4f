using TORLATIX.Data;
using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        /// <summary>The environment a document works in: the application's databases, or a user database of its own once one is set.</summary>
        public class Environment
        {
            private UserDatabase m_userDatabase;

            /// <summary>The connection the document's own user database is built on.</summary>
            public DataConnector UserConnector { get; set; }

            public UserDatabase UserDatabase
            {
                get { return m_userDatabase ?? Application.Environment.UserDatabase; }
                set { m_userDatabase = value; }
            }
        }
    }
}
