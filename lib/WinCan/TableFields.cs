/*
 * Describes the fields of three tables: each field is a DbField that holds its position, its name
 * and its default value. Each table gets a static class with a nested DB class whose static
 * read-only fields are created once and shared by every user.
 */
namespace TORLATIX.WinCan
{
    /// <summary>A field of a data table: its position, its name and its default value (text).</summary>
    public class DbField
    {
        /// <summary>
        /// Stores the three values unchanged. The properties below are get-only, so a field cannot
        /// be changed after it is built.
        /// </summary>
        public DbField(int index, string name, string defaultValue)
        {
            Index = index;
            Name = name;
            DefaultValue = defaultValue;
        }

        public int Index { get; }
        public string Name { get; }
        public string DefaultValue { get; }
    }

    /// <summary>Fields of the sewer damage class table (manhole covers).</summary>
    public static class SEWERDAMAGECLASSES
    {
        public static class DB
        {
            /// <summary>
            /// Indexes run from 0 without gaps in declaration order, so Index can address the
            /// column by position while Name addresses it by name. Keep both in step when a field
            /// is added or moved.
            /// </summary>
            public static readonly DbField DEL = new DbField(0, "DEL", "");
            public static readonly DbField NAM = new DbField(1, "NAM", "");
            public static readonly DbField PLUSQ = new DbField(2, "PLUSQ", "");
            public static readonly DbField A = new DbField(3, "A", "");
            public static readonly DbField B = new DbField(4, "B", "");
            public static readonly DbField C = new DbField(5, "C", "");
            public static readonly DbField D = new DbField(6, "D", "");
            public static readonly DbField E = new DbField(7, "E", "");
            public static readonly DbField F = new DbField(8, "F", "");
            public static readonly DbField COVER = new DbField(9, "COVER", "");
            public static readonly DbField ELAT = new DbField(10, "ELAT", "");
            public static readonly DbField JRILF = new DbField(11, "JRILF", "");
            public static readonly DbField NLAT = new DbField(12, "NLAT", "");
            public static readonly DbField REMARK = new DbField(13, "REMARK", "");
            public static readonly DbField SHAPE = new DbField(14, "SHAPE", "");
            public static readonly DbField SLAT = new DbField(15, "SLAT", "");
            public static readonly DbField VALVE = new DbField(16, "VALVE", "");
        }
    }
    /// <summary>Fields of the sewer profile table.</summary>
    public static class SEWERPROFILES
    {
        public static class DB
        {
            public static readonly DbField PRF = new DbField(0, "PRF", "");
        }
    }
    /// <summary>Fields of the pipe profile table with its dimensions.</summary>
    public static class PIPEPROFILEPLUS
    {
        public static class DB
        {
            /// <summary>
            /// The numbering restarts at 0 in each table class, because an Index is a position
            /// within its own table only.
            /// </summary>
            public static readonly DbField PRF = new DbField(0, "PRF", "");
            public static readonly DbField VOL = new DbField(1, "VOL", "");
            public static readonly DbField A = new DbField(2, "A", "");
            public static readonly DbField B = new DbField(3, "B", "");
            public static readonly DbField C = new DbField(4, "C", "");
        }
    }
}
