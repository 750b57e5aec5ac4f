using TORLATIX.Data;

namespace TORLATIX.WinCan
{
    public static partial class Common
    {
        public static partial class Application
        {
            public static partial class Environment
            {
                /// <summary>Connection of the system database (set at login).</summary>
                public static DataConnector SystemConnector { get; set; }

                /// <summary>Connection of the catalog database.</summary>
                public static DataConnector CatalogConnector { get; set; }
            }
        }
    }
}
