// Part of the stand-in for Microsoft SQL Server: SQL Server's data types, errors and value conversions
// (how dates, GUIDs and fixed-length strings are stored in SQLite and handed back).
using System.Globalization;

namespace SqlServerStandIn;

// An error as SQL Server reports it (number and text reach the client as SqlException).
sealed class SqlError : Exception
{
	public readonly int Number;
	public SqlError(int number, string message) : base(message) { Number = number; }
}

// A declared SQL Server type: name and length (0 none, -1 max).
sealed class SqlType
{
	public readonly string Name;
	public readonly int Length;

	public static readonly SqlType Null = new("null"), Int = new("int"), BigInt = new("bigint"), Float = new("float"), Bit = new("bit"),
		DateTime = new("datetime"), Guid = new("uniqueidentifier"), Image = new("image"), VarCharMax = new("varchar", -1), NVarCharMax = new("nvarchar", -1);

	public SqlType(string name, int length = 0) { Name = name.ToLowerInvariant(); Length = length; }

	public bool IsString => Name is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname";
	public bool IsFixedChar => Name is "char" or "nchar";
	public bool IsLob => Name is "text" or "ntext" or "image" || Length == -1;
	public bool IsInteger => Name is "int" or "bigint" or "smallint" or "tinyint" or "bit";
	public bool IsFloat => Name is "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney";
	public bool IsNumeric => IsInteger || IsFloat;
	public bool IsDate => Name is "datetime" or "smalldatetime" or "date" or "datetime2";
	public bool IsGuid => Name == "uniqueidentifier";
	public bool IsBinary => Name is "image" or "binary" or "varbinary" or "timestamp";

	// The SQLite column type: it only sets the storage class (INT rather than INTEGER, so no rowid alias).
	public string Affinity => Name == "bigint" ? "BIGINT" : IsInteger ? "INT" : IsFloat ? "REAL" : IsBinary ? "BLOB" : "TEXT";

	// SQL Server's data type precedence (higher wins in UNION, CASE, arithmetic).
	public int Precedence => Name switch
	{
		"datetime2" => 30, "datetime" => 29, "smalldatetime" => 28, "date" => 27, "float" => 26, "real" => 25, "decimal" or "numeric" => 24,
		"money" => 23, "smallmoney" => 22, "bigint" => 21, "int" => 20, "smallint" => 19, "tinyint" => 18, "bit" => 17, "ntext" => 16,
		"text" => 15, "image" => 14, "uniqueidentifier" => 13, "nvarchar" or "sysname" => 12, "nchar" => 11, "varchar" => 10, "char" => 9,
		"varbinary" => 8, "binary" => 7, _ => 0,
	};

	public static SqlType Parse(string text)
	{
		text = text.Trim();
		int p = text.IndexOf('(');
		if (p < 0) return new SqlType(text);
		string len = text[(p + 1)..text.IndexOf(')')].Split(',')[0].Trim();
		return new SqlType(text[..p].Trim(), len.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(len, CultureInfo.InvariantCulture));
	}

	public static SqlType Higher(SqlType a, SqlType b)
	{
		if (a == null || a == Null) return b ?? a;
		if (b == null || b == Null) return a;
		if (a.Name == b.Name) return a.Length == -1 || (b.Length != -1 && a.Length >= b.Length) ? a : b;
		return b.Precedence > a.Precedence ? b : a;
	}

	public override string ToString() => Name + (Length == -1 ? "(max)" : Length > 0 ? $"({Length})" : "");
}

static class Values
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	// Stored form of a datetime: fixed width, so text order is time order.
	public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

	static readonly string[] DateFormats =
	{
		"yyyyMMdd", "yyyyMMdd HH:mm", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFFFFFF",
		"yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
		"M/d/yyyy", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm tt", "M/d/yyyy h:mm:ss tt",
		"MMM d yyyy", "MMM d yyyy h:mmtt", "MMM d yyyy h:mm tt", "MMM d yyyy H:mm:ss",
	};

	public static SqlError Error(int number, string message) => new(number, message);

	// ----- dates -----

	public static DateTime ToDate(object v)
	{
		DateTime d;
		switch (v)
		{
			case DateTime dt: d = dt; break;
			case long l: d = new DateTime(1900, 1, 1).AddDays(l); break;
			case double x: d = new DateTime(1900, 1, 1).AddDays(x); break;
			case string s:
				if (!DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
					&& !DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d))
					throw Error(241, "Conversion failed when converting date and/or time from character string.");
				break;
			default: throw Error(241, "Conversion failed when converting date and/or time from character string.");
		}
		if (d.Year < 1753) throw Error(242, "The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.");
		// datetime keeps 1/300 of a second
		long t300 = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
		return d.Date.AddMilliseconds(Math.Round(t300 * 10.0 / 3.0));
	}

	public static string FormatDate(DateTime d) => ToDate(d).ToString(DateFormat, Inv);

	// ----- GUIDs -----

	public static Guid ToGuid(object v)
	{
		if (v is Guid g) return g;
		if (v is byte[] b && b.Length == 16) return new Guid(b);
		if (v is string s && Guid.TryParse(s.Trim(), out g)) return g;
		throw Error(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
	}

	public static string FormatGuid(Guid g) => g.ToString("D").ToUpperInvariant();

	// ----- numbers and text -----

	public static long ToLong(object v, string typeName)
	{
		long r;
		switch (v)
		{
			case long l: r = l; break;
			case double x:
				if (Math.Abs(x) >= 9.3e18) throw Overflow(typeName);
				r = (long)Math.Truncate(x); break;
			case string s:
				if (long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out r)) break;
				throw Error(245, $"Conversion failed when converting the varchar value '{s}' to data type {typeName}.");
			case bool b: r = b ? 1 : 0; break;
			default: throw Error(206, $"Operand type clash: {v.GetType().Name} is incompatible with {typeName}");
		}
		bool fits = typeName switch
		{
			"int" => r >= int.MinValue && r <= int.MaxValue,
			"smallint" => r >= short.MinValue && r <= short.MaxValue,
			"tinyint" => r >= 0 && r <= 255,
			_ => true,
		};
		if (!fits) throw Overflow(typeName);
		return typeName == "bit" ? (r != 0 ? 1 : 0) : r;
	}

	static SqlError Overflow(string typeName) => Error(8115, $"Arithmetic overflow error converting expression to data type {typeName}.");

	public static double ToDouble(object v) => v switch
	{
		double x => x,
		long l => l,
		string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out double x) => x,
		string => throw Error(8114, "Error converting data type varchar to float."),
		_ => throw Error(206, $"Operand type clash: {v.GetType().Name} is incompatible with float"),
	};

	// A value as SQL Server's CAST(x AS varchar) writes it.
	public static string ToText(object v, string kind) => v switch
	{
		string s when kind == "date" => DateText(ToDate(s)),
		string s when kind == "guid" => FormatGuid(ToGuid(s)),
		string s => s,
		long l => l.ToString(Inv),
		double x => FloatText(x),
		byte[] b => Convert.ToHexString(b),
		_ => Convert.ToString(v, Inv),
	};

	// style 0: "Jan  1 2004 12:00AM"
	static string DateText(DateTime d) =>
		$"{d.ToString("MMM", Inv)} {d.Day,2} {d.Year} {(d.Hour % 12 == 0 ? 12 : d.Hour % 12),2}:{d.Minute:00}{(d.Hour < 12 ? "AM" : "PM")}";

	static string FloatText(double x)
	{
		string s = x.ToString("G6", Inv);
		int e = s.IndexOf('E');
		if (e < 0) return s;
		int exp = int.Parse(s[(e + 1)..], Inv);
		return s[..e] + "e" + (exp < 0 ? "-" : "+") + Math.Abs(exp).ToString("000", Inv);
	}

	// The value that a column of the given declared type holds: what SQL Server would store, or its error.
	// Used by the triggers on every table, so dates, GUIDs and char(n) are stored in one form and too
	// long strings are refused.
	public static object Fix(string typeText, object v)
	{
		if (v == null) return null;
		var t = SqlType.Parse(typeText);
		if (t.IsString)
		{
			string s = v as string ?? ToText(v, "");
			if (t.Length > 0 && s.Length > t.Length)
			{
				if (s.TrimEnd(' ').Length > t.Length) throw Error(8152, "String or binary data would be truncated.");
				s = s[..t.Length];
			}
			return t.IsFixedChar && t.Length > 0 ? s.PadRight(t.Length) : s;
		}
		if (t.IsDate) return FormatDate(ToDate(v));
		if (t.IsGuid) return FormatGuid(ToGuid(v));
		if (t.IsInteger) return ToLong(v, t.Name);
		if (t.IsFloat) return ToDouble(v);
		return v;
	}

	// The value handed to the client for a column of the given type.
	public static object ToClient(object v, SqlType t)
	{
		if (v == null || v is DBNull) return null;
		switch (t.Name)
		{
			case "int": return (int)ToLong(v, "int");
			case "bigint": return ToLong(v, "bigint");
			case "smallint": return (short)ToLong(v, "smallint");
			case "tinyint": return (byte)ToLong(v, "tinyint");
			case "bit": return ToLong(v, "bit") != 0;
			case "real": return (float)ToDouble(v);
		}
		// Decimal, numeric, money and smallmoney reach the client as double here; SqlClient hands
		// these types back as decimal.
		if (t.IsFloat) return ToDouble(v);
		if (t.IsDate) return ToDate(v);
		if (t.IsGuid) return ToGuid(v);
		if (t.IsBinary) return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(ToText(v, ""));
		return v as string ?? ToText(v, "");
	}

	// SQL Server's default collation: case-insensitive, trailing spaces ignored.
	public static int CompareText(string a, string b) =>
		string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);

	// ----- functions called from the translated SQL -----

	public static object Divide(object a, object b)
	{
		if (a == null || b == null) return null;
		if (a is string) a = ToDouble(a);
		if (b is string) b = ToDouble(b);
		if (a is long x && b is long y)
		{
			if (y == 0) throw Error(8134, "Divide by zero error encountered.");
			return x / y;
		}
		double d = ToDouble(b);
		if (d == 0) throw Error(8134, "Divide by zero error encountered.");
		return ToDouble(a) / d;
	}

	public static object Round(object a, bool up)
	{
		if (a == null) return null;
		if (a is long) return a;
		double x = ToDouble(a);
		return up ? Math.Ceiling(x) : Math.Floor(x);
	}

	public static object Right(object s, object n)
	{
		if (s == null || n == null) return null;
		string str = s as string ?? ToText(s, "");
		// A negative length gives an empty string here; SQL Server's RIGHT raises an
		// invalid-length error for it.
		int k = (int)Math.Max(0, ToLong(n, "int"));
		return k >= str.Length ? str : str[^k..];
	}

	public static object CastText(object v, long length, string kind, long pad)
	{
		if (v == null) return null;
		string s = ToText(v, kind);
		if (length > 0 && s.Length > length)
		{
			if (v is long || v is double) return "*";   // SQL Server's mark for a number that does not fit
			s = s[..(int)length];
		}
		return pad != 0 && length > 0 ? s.PadRight((int)length) : s;
	}

	/// <summary>
	/// Only these dateparts are known here; quarter, week and the other parts SQL Server accepts
	/// end in error 155.
	/// </summary>
	public static string DatePartName(string part) => part.ToLowerInvariant() switch
	{
		"year" or "yy" or "yyyy" => "year", "month" or "mm" or "m" => "month", "day" or "dd" or "d" => "day",
		"hour" or "hh" => "hour", "minute" or "mi" or "n" => "minute", "second" or "ss" or "s" => "second",
		"millisecond" or "ms" => "millisecond", "weekday" or "dw" => "weekday", "dayofyear" or "dy" or "y" => "dayofyear",
		var p => throw Error(155, $"'{p}' is not a recognized datepart option."),
	};

	public static object DatePart(string part, object d)
	{
		if (d == null) return null;
		var x = ToDate(d);
		// Weekday is fixed with Sunday as 1 here; in SQL Server it follows the session's SET
		// DATEFIRST.
		return (long)(DatePartName(part) switch
		{
			"year" => x.Year, "month" => x.Month, "day" => x.Day, "hour" => x.Hour, "minute" => x.Minute, "second" => x.Second,
			"millisecond" => x.Millisecond, "weekday" => (int)x.DayOfWeek + 1, _ => x.DayOfYear,
		});
	}

	public static object DateAdd(string part, object n, object d)
	{
		if (n == null || d == null) return null;
		var x = ToDate(d);
		double k = ToDouble(n);
		// A fractional number of days is added in full here, so 1.5 adds a day and a half; SQL
		// Server's DATEADD drops the fraction.
		x = DatePartName(part) switch
		{
			"year" => x.AddYears((int)k), "month" => x.AddMonths((int)k), "hour" => x.AddHours((long)k), "minute" => x.AddMinutes((long)k),
			"second" => x.AddSeconds((long)k), "millisecond" => x.AddMilliseconds((long)k), _ => x.AddDays(k),
		};
		return FormatDate(x);
	}

	public static object DateDiff(string part, object a, object b)
	{
		if (a == null || b == null) return null;
		DateTime x = ToDate(a), y = ToDate(b);
		// The result is a long with no range check here; SQL Server's DATEDIFF returns int and
		// raises an overflow error, for example for milliseconds across more than about 24 days.
		return DatePartName(part) switch
		{
			"year" => (long)(y.Year - x.Year),
			"month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
			"hour" => (long)((y.Date - x.Date).TotalHours + y.Hour - x.Hour),
			"minute" => (long)Math.Floor((Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).TotalMinutes),
			"second" => (long)Math.Floor((Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).TotalSeconds),
			"millisecond" => (long)(y - x).TotalMilliseconds,
			_ => (long)(y.Date - x.Date).TotalDays,
		};
	}

	static DateTime Trunc(DateTime d, long unit) => new(d.Ticks - d.Ticks % unit);
}
