namespace TORLATIX.WinCan
{
    /// <summary>
    /// Names the naming-convention settings are stored under: section NC_CONFIGS + config + NC_SECTION;
    /// rule keys class + NC_TYPE_x + name + NC_KEY (NC_FORMAT_LOCK ends the name, so class + type +
    /// name + NC_FORMAT_LOCK is the prefix of exactly that rule's keys); class + NC_RULES_x holds
    /// the on/off flags (ONE/ZERO) of a class's rules.
    /// </summary>
    public static class Consts
    {
        public const string NC_CONFIGS = "NamingConventionDB_";
        public const string NC_SECTION = "\\";
        public const string NC_PROJECT = "_";
        public const string NC_FORMAT_LOCK = "#";
        public const string NC_KEY = "#KEY";
        public const string NC_TYPE_PROJECT = "_P_";
        public const string NC_TYPE_SECTION = "_S_";
        public const string NC_TYPE_LATERAL = "_L_";
        public const string NC_TYPE_NODE = "_N_";
        public const string NC_TYPE_META = "_M_";
        public const string NC_RULES_PROJECT = "_RULES_P";
        public const string NC_RULES_SECTION = "_RULES_S";
        public const string NC_RULES_LATERAL = "_RULES_L";
        public const string NC_RULES_NODE = "_RULES_N";
        public const string NC_RULES_META = "_RULES_M";
        public const string CLASS_PIPE = "PIPE";
        public const string CLASS_MANHOLE = "MANHOLE";
        public const string CLASS_CHANNEL = "CHANNEL";
        public const string CLASS_INS = "INS";
        public const string ZERO = "0";
        public const string ONE = "1";
        public const string EMPTY = "";
        public const string FORMAT = "FORMAT";
        public const string NAME = "Name";
    }
}
