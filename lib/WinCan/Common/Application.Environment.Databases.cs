using TORLATIX.WinCan.Database;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            public static partial class Environment
            {
                /// <summary>The open system database (users, projects, templates); null while nobody is logged in.</summary>
                public static SystemDatabase SystemDatabase { get; set; }

                /// <summary>The open project database.</summary>
                public static UserDatabase UserDatabase { get; set; }

                /// <summary>The open catalog database.</summary>
                public static CatalogDatabase CatalogDatabase { get; set; }
            }
        }
    }
}
