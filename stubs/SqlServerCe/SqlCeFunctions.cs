// Replaces the built-in functions of SQL Server Compact that SQLite lacks (CONVERT, DATEADD, DATEDIFF, DATEPART):
// SqlCeCommand.Translate rewrites them to these SQLite functions, registered through Mono.Data.Sqlite.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeFunctions
    {
        private static bool registered;

        internal static void Register()
        {
            if (registered) return;
            registered = true;
            SqliteFunction.RegisterFunction(typeof(ConvertFunction));
            SqliteFunction.RegisterFunction(typeof(DateAddFunction));
            SqliteFunction.RegisterFunction(typeof(DateDiffFunction));
            SqliteFunction.RegisterFunction(typeof(DatePartFunction));
        }

        private static readonly string[] dateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm"
        };

        internal static DateTime Date(object v)
        {
            if (v is DateTime) return (DateTime)v;
            if (v is double || v is long) return DateTime.FromOADate(Convert.ToDouble(v, CultureInfo.InvariantCulture));
            DateTime d;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (DateTime.TryParseExact(s, dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        private static DateTime Trunc(DateTime d, long ticks) { return new DateTime(d.Ticks - d.Ticks % ticks); }

        internal static string Text(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }

        private static string Part(object p)
        {
            switch (Convert.ToString(p).ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new ArgumentException("Unknown date part " + p);
            }
        }

        [SqliteFunction(Name = "SQLCE_CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class ConvertFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object v = args[1];
                if (v == null || v is DBNull) return DBNull.Value;
                string type = Convert.ToString(args[0]).ToLowerInvariant();
                switch (type)
                {
                    case "datetime": case "date": case "smalldatetime": case "datetime2": return Text(Date(v));
                    case "int": case "bigint": case "smallint": case "tinyint": return Convert.ToInt64(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                    case "bit": return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0 ? 1L : 0L;
                    case "float": case "real": case "numeric": case "decimal": case "money": return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case "uniqueidentifier": return Guid.Parse(Convert.ToString(v, CultureInfo.InvariantCulture)).ToString("D");
                    default:
                        if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
                        return Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
        }

        [SqliteFunction(Name = "SQLCE_DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        private sealed class DateAddFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
                double n = Convert.ToDouble(args[1], CultureInfo.InvariantCulture);
                DateTime d = Date(args[2]);
                switch (Part(args[0]))
                {
                    case "year": d = d.AddYears((int)n); break;
                    case "quarter": d = d.AddMonths(3 * (int)n); break;
                    case "month": d = d.AddMonths((int)n); break;
                    case "week": d = d.AddDays(7 * (int)n); break;
                    case "hour": d = d.AddHours((int)n); break;
                    case "minute": d = d.AddMinutes((int)n); break;
                    case "second": d = d.AddSeconds((int)n); break;
                    case "millisecond": d = d.AddMilliseconds((int)n); break;
                    default: d = d.AddDays((int)n); break;
                }
                return Text(d);
            }
        }

        [SqliteFunction(Name = "SQLCE_DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        private sealed class DateDiffFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
                DateTime a = Date(args[1]), b = Date(args[2]);
                switch (Part(args[0]))
                {
                    case "year": return (long)(b.Year - a.Year);
                    case "quarter": return (long)((b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3);
                    case "month": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                    case "week": return (long)Math.Floor((b.Date - a.Date).TotalDays / 7);
                    case "hour": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours;
                    case "minute": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes;
                    case "second": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds;
                    case "millisecond": return (long)(b - a).TotalMilliseconds;
                    default: return (long)(b.Date - a.Date).TotalDays;
                }
            }
        }

        [SqliteFunction(Name = "SQLCE_DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class DatePartFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] is DBNull) return DBNull.Value;
                DateTime d = Date(args[1]);
                switch (Part(args[0]))
                {
                    case "year": return (long)d.Year;
                    case "quarter": return (long)((d.Month - 1) / 3 + 1);
                    case "month": return (long)d.Month;
                    case "dayofyear": return (long)d.DayOfYear;
                    case "week": return (long)CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                    case "weekday": return (long)d.DayOfWeek + 1;
                    case "hour": return (long)d.Hour;
                    case "minute": return (long)d.Minute;
                    case "second": return (long)d.Second;
                    case "millisecond": return (long)d.Millisecond;
                    default: return (long)d.Day;
                }
            }
        }
    }
}
