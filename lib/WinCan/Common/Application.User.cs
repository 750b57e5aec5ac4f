using TORLATIX.WinCan.Business;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            /// <summary>The logged-in user; null while nobody is logged in.</summary>
            public static User CurrentUser { get; private set; }

            /// <summary>Logs the user in when the password matches; the user then is CurrentUser.</summary>
            public static bool Login(User user, string password)
            {
                if (user == null || !user.CheckPassword(password)) return false;
                CurrentUser = user;
                return true;
            }

            public static void Logout()
            {
                CurrentUser = null;
            }
        }
    }
}
