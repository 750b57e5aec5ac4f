namespace TORLATIX.WinCan.Standards
{
    /// <summary>Names shared by observation parameters: data types, parameter columns and quote pairs.</summary>
    public static class WCW
    {
        // Data types of a catalog parameter.
        public const string BOOLEAN = "BOOLEAN";
        public const string INTEGER = "INTEGER";
        public const string NUMERIC = "NUMERIC";
        public const string DATE = "DATE";
        /// <summary>Default text of a boolean parameter that is off (catalogs keep booleans as 0/1).</summary>
        public const string BOOLEAN_FALSE = "0";

        // Observation columns that hold the parameters.
        public const string OBS_PARAMETER1 = "OBS_PARAMETER1";
        public const string OBS_PARAMETER2 = "OBS_PARAMETER2";
        public const string OBS_PARAM_CHR1 = "OBS_PARAM_CHR1";

        // Empty quote pairs left in a text after its placeholders were filled.
        public const string SINGLEDOUBLEQUOTE = "''";
        public const string DOUBLEDOUBLEQUOTE = "\"\"";
    }
}
