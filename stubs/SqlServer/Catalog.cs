// Part of the stand-in for Microsoft SQL Server: the declared SQL Server type of every column, kept in
// the side table tsql_columns inside each SQLite file (SQLite itself only keeps a storage class), and
// the triggers that make every table store values as SQL Server would (char(n) padded, one form for
// datetime and uniqueidentifier, too long strings refused).
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

// One column of a table as it is declared.
sealed class ColumnDecl
{
	public string Name; public SqlType Type; public bool NotNull; public string DefaultSql;
}

sealed class Catalog
{
	readonly SqliteConnection _conn;
	readonly Dictionary<string, List<OutColumn>> _cache = new(StringComparer.OrdinalIgnoreCase);
	long _schemaVersion = -1;

	public Catalog(SqliteConnection conn)
	{
		_conn = conn;
		Exec("CREATE TABLE IF NOT EXISTS tsql_columns (tbl TEXT NOT NULL COLLATE NOCASE, col TEXT NOT NULL COLLATE NOCASE, ord INT, type TEXT NOT NULL, PRIMARY KEY (tbl, col))");
	}

	void Exec(string sql, params (string, object)[] pars)
	{
		using var cmd = _conn.CreateCommand();
		cmd.CommandText = sql;
		foreach (var (n, v) in pars) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
		cmd.ExecuteNonQuery();
	}

	List<object[]> Rows(string sql, params (string, object)[] pars)
	{
		using var cmd = _conn.CreateCommand();
		cmd.CommandText = sql;
		foreach (var (n, v) in pars) cmd.Parameters.AddWithValue(n, v);
		using var rd = cmd.ExecuteReader();
		var list = new List<object[]>();
		while (rd.Read())
		{
			var row = new object[rd.FieldCount];
			rd.GetValues(row);
			list.Add(row);
		}
		return list;
	}

	public void Invalidate() => _cache.Clear();

	// "table", "view" or null.
	public string Kind(string name)
	{
		var rows = Rows("SELECT type FROM sqlite_master WHERE name = @n COLLATE NOCASE AND type IN ('table', 'view')", ("@n", name));
		return rows.Count == 0 ? null : (string)rows[0][0];
	}

	// The exact spelling under which SQLite keeps a name.
	public string StoredName(string name)
	{
		var rows = Rows("SELECT name FROM sqlite_master WHERE name = @n COLLATE NOCASE", ("@n", name));
		return rows.Count == 0 ? name : (string)rows[0][0];
	}

	// Columns of a table or view with their SQL Server types; null for an unknown name.
	public List<OutColumn> Columns(string table)
	{
		long version = (long)Rows("PRAGMA schema_version")[0][0];
		if (version != _schemaVersion) { _cache.Clear(); _schemaVersion = version; }
		if (_cache.TryGetValue(table, out var cached)) return cached;
		var declared = Rows("SELECT col, type FROM tsql_columns WHERE tbl = @t ORDER BY ord", ("@t", table))
			.ToDictionary(r => (string)r[0], r => SqlType.Parse((string)r[1]), StringComparer.OrdinalIgnoreCase);
		List<OutColumn> cols = null;
		try
		{
			var info = Rows($"PRAGMA table_info({Translator.Q(table)})");
			if (info.Count > 0)
				cols = info.Select(r => new OutColumn((string)r[1], declared.TryGetValue((string)r[1], out var t) ? t : FromAffinity(r[2] as string))).ToList();
		}
		catch (SqliteException)
		{
			// a view over a table that is gone: only the recorded names are known
			if (declared.Count > 0) cols = declared.Select(d => new OutColumn(d.Key, d.Value)).ToList();
		}
		_cache[table] = cols;
		return cols;
	}

	static SqlType FromAffinity(string decl) => (decl ?? "").ToUpperInvariant() switch
	{
		"INT" or "INTEGER" => SqlType.Int,
		"BIGINT" => SqlType.BigInt,
		"REAL" => SqlType.Float,
		"BLOB" => SqlType.Image,
		_ => SqlType.NVarCharMax,
	};

	// The full declaration of a table (for rebuilding it), its primary key columns and constraint name.
	public List<ColumnDecl> Declaration(string table, out List<string> primaryKey, out string pkName)
	{
		var types = Columns(table) ?? throw new SqlError(4902, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
		var info = Rows($"PRAGMA table_info({Translator.Q(table)})");
		var decl = new List<ColumnDecl>();
		var pk = new SortedList<long, string>();
		for (int i = 0; i < info.Count; i++)
		{
			decl.Add(new ColumnDecl { Name = (string)info[i][1], Type = types[i].Type, NotNull = (long)info[i][3] != 0, DefaultSql = info[i][4] as string });
			if ((long)info[i][5] > 0) pk.Add((long)info[i][5], (string)info[i][1]);
		}
		primaryKey = pk.Count > 0 ? pk.Values.ToList() : null;
		string sql = (string)Rows("SELECT sql FROM sqlite_master WHERE name = @n COLLATE NOCASE AND type = 'table'", ("@n", table))[0][0];
		var m = System.Text.RegularExpressions.Regex.Match(sql, "CONSTRAINT `((?:[^`]|``)+)` PRIMARY KEY");
		pkName = m.Success ? m.Groups[1].Value.Replace("``", "`") : null;
		return decl;
	}

	// SQLite's CREATE TABLE for a SQL Server declaration.
	public static string CreateSql(string table, List<ColumnDecl> cols, List<string> primaryKey, string pkName, List<List<string>> uniques = null)
	{
		var parts = cols.Select(c => ColumnSql(c, primaryKey?.Contains(c.Name, StringComparer.OrdinalIgnoreCase) ?? false)).ToList();
		if (primaryKey != null)
			parts.Add((pkName != null ? "CONSTRAINT " + Translator.Q(pkName) + " " : "") + "PRIMARY KEY (" + string.Join(", ", primaryKey.Select(Translator.Q)) + ")");
		foreach (var u in uniques ?? new List<List<string>>())
			parts.Add("UNIQUE (" + string.Join(", ", u.Select(Translator.Q)) + ")");
		return $"CREATE TABLE {Translator.Q(table)} ({string.Join(", ", parts)})";
	}

	// Text columns compare as SQL Server's default collation does (case and trailing spaces ignored).
	public static string ColumnSql(ColumnDecl c, bool inPrimaryKey) =>
		Translator.Q(c.Name) + " " + c.Type.Affinity
		+ (c.NotNull || inPrimaryKey ? " NOT NULL" : "")
		+ (c.Type.IsString ? " COLLATE TSQL" : "")
		+ (c.DefaultSql != null ? " DEFAULT " + c.DefaultSql : "");

	public void Save(string table, IEnumerable<(string Name, SqlType Type)> cols)
	{
		Exec("DELETE FROM tsql_columns WHERE tbl = @t", ("@t", table));
		int ord = 0;
		foreach (var (name, type) in cols)
			Exec("INSERT INTO tsql_columns (tbl, col, ord, type) VALUES (@t, @c, @o, @y)", ("@t", table), ("@c", name), ("@o", ord++), ("@y", type.ToString()));
		Invalidate();
	}

	public void Forget(string table)
	{
		Exec("DELETE FROM tsql_columns WHERE tbl = @t", ("@t", table));
		Invalidate();
	}

	public void Rename(string table, string newName)
	{
		Exec("UPDATE tsql_columns SET tbl = @n WHERE tbl = @t", ("@t", table), ("@n", newName));
		Invalidate();
	}

	public void RenameColumn(string table, string column, string newName)
	{
		Exec("UPDATE tsql_columns SET col = @n WHERE tbl = @t AND col = @c", ("@t", table), ("@c", column), ("@n", newName));
		Invalidate();
	}

	// ---------- triggers ----------

	public void DropTriggers(string table)
	{
		Exec($"DROP TRIGGER IF EXISTS {Translator.Q("tsql_ins_" + table)}");
		Exec($"DROP TRIGGER IF EXISTS {Translator.Q("tsql_upd_" + table)}");
	}

	// After every insert and update, each column gets the value SQL Server would store (or the
	// statement fails with SQL Server's error, e.g. 8152 for a too long string).
	public void InstallTriggers(string table)
	{
		DropTriggers(table);
		var cols = Columns(table);
		if (cols == null) return;
		var fixable = cols.Where(c => !c.Type.IsLob && !c.Type.IsBinary && c.Type != SqlType.Null).ToList();
		if (fixable.Count == 0) return;
		string Fix(OutColumn c, string prefix) => $"tsql_fix({Translator.Lit(c.Type.ToString())}, {prefix}{Translator.Q(c.Name)})";
		// BINARY: the column's own collation would take 'x' and 'x   ' for equal
		string when = string.Join(" OR ", fixable.Select(c => $"NEW.{Translator.Q(c.Name)} IS NOT {Fix(c, "NEW.")} COLLATE BINARY"));
		string set = string.Join(", ", fixable.Select(c => $"{Translator.Q(c.Name)} = {Fix(c, "")}"));
		foreach (var (name, evt) in new[] { ("tsql_ins_", "INSERT"), ("tsql_upd_", "UPDATE") })
			Exec($"CREATE TRIGGER {Translator.Q(name + table)} AFTER {evt} ON {Translator.Q(table)} FOR EACH ROW WHEN {when} " +
				$"BEGIN UPDATE {Translator.Q(table)} SET {set} WHERE rowid = NEW.rowid; END");
	}
}
