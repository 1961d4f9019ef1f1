// Part of the stand-in for Microsoft SQL Server: one database (one SQLite file) as a client session
// sees it. Runs T-SQL batches: control flow (IF/ELSE, BEGIN...END) and the schema statements here,
// queries and data changes through the translator, results handed to a sink (TDS or the console).
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

interface IResultSink
{
	void Columns(OutColumn[] cols, SqliteDataReader reader);
	void Row(OutColumn[] cols, object[] values);
	void Done(byte command, long count, bool hasCount);   // command: TDS CURCMD (0xC1 select, 0xC3 insert, ...)
	void Info(int number, string message);
}

sealed class Database : IDisposable
{
	public readonly SqliteConnection Conn;
	public readonly string Name;
	readonly Catalog _catalog;
	public bool FmtOnly, Browse, NoCount;

	Database(string file, string name)
	{
		Name = name;
		Conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, DefaultTimeout = 30, Pooling = false }.ToString());
		Conn.Open();
		RegisterFunctions(Conn);
		Exec("PRAGMA journal_mode = WAL");
		Exec("PRAGMA synchronous = NORMAL");
		_catalog = new Catalog(Conn);
	}

	public static string FileFor(string dataDir, string name)
	{
		// Names outside this pattern are refused with the login error 4060. SQL Server accepts
		// other database names when they are written in brackets.
		if (!Regex.IsMatch(name, @"^[A-Za-z0-9_][A-Za-z0-9_ .\-]*$") || name.Contains(".."))
			throw new SqlError(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.");
		return Path.Combine(dataDir, name + ".db");
	}

	// Opens the database of that name; create is for the script mode (a login to a missing database fails).
	public static Database Open(string dataDir, string name, bool create)
	{
		string file = FileFor(dataDir, name);
		if (!create && !File.Exists(file))
			throw new SqlError(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.");
		return new Database(file, name);
	}

	public void Dispose() => Conn.Dispose();

	public void Exec(string sql)
	{
		using var cmd = Conn.CreateCommand();
		cmd.CommandText = sql;
		cmd.ExecuteNonQuery();
	}

	// Errors raised inside these functions reach SQLite as text; "#number#" keeps SQL Server's number.
	static object Guard(Func<object> f)
	{
		try { return f(); }
		catch (SqlError e) { throw new InvalidOperationException("#" + e.Number + "#" + e.Message); }
	}

	static void RegisterFunctions(SqliteConnection c)
	{
		c.CreateCollation("TSQL", Values.CompareText);
		c.CreateFunction("tsql_fix", (string type, object v) => Guard(() => Values.Fix(type, v)), true);
		c.CreateFunction("tsql_right", (object s, object n) => Guard(() => Values.Right(s, n)), true);
		c.CreateFunction("tsql_div", (object a, object b) => Guard(() => Values.Divide(a, b)), true);
		c.CreateFunction("tsql_floor", (object a) => Guard(() => Values.Round(a, false)), true);
		c.CreateFunction("tsql_ceiling", (object a) => Guard(() => Values.Round(a, true)), true);
		c.CreateFunction("tsql_tostr", (object v, long len, string kind, long pad) => Guard(() => Values.CastText(v, len, kind, pad)), true);
		c.CreateFunction("tsql_toint", (object v, string type) => Guard(() => v == null ? null : Values.ToLong(v, type)), true);
		c.CreateFunction("tsql_tofloat", (object v) => Guard(() => v == null ? null : Values.ToDouble(v)), true);
		c.CreateFunction("tsql_todate", (object v) => Guard(() => v == null ? null : Values.FormatDate(Values.ToDate(v))), true);
		c.CreateFunction("tsql_toguid", (object v) => Guard(() => v == null ? null : Values.FormatGuid(Values.ToGuid(v))), true);
		c.CreateFunction("tsql_getdate", () => Values.FormatDate(DateTime.Now), false);
		c.CreateFunction("tsql_newid", () => Values.FormatGuid(Guid.NewGuid()), false);
		c.CreateFunction("tsql_datepart", (string part, object d) => Guard(() => Values.DatePart(part, d)), true);
		c.CreateFunction("tsql_dateadd", (string part, object n, object d) => Guard(() => Values.DateAdd(part, n, d)), true);
		c.CreateFunction("tsql_datediff", (string part, object a, object b) => Guard(() => Values.DateDiff(part, a, b)), true);
	}

	// ---------- transactions (from the TDS transaction manager) ----------

	public void Begin() => Exec("BEGIN IMMEDIATE");
	public void Commit() => Exec("COMMIT");
	public void Rollback() { if (!Conn.AutoCommitMode()) Exec("ROLLBACK"); }

	// ---------- batches ----------

	public void ExecuteBatch(string sql, IList<(string Name, object Value)> pars, IResultSink sink)
	{
		var stmts = new Parser(sql).ParseBatch();
		var types = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
		foreach (var (n, v) in pars ?? Array.Empty<(string, object)>()) types[n] = TypeOf(v);
		var ctx = new Run(this, pars, types, sink);
		foreach (var s in stmts) ctx.Statement(s);
	}

	/// <summary>
	/// Parameter types come from the .NET value alone. A decimal is typed float and bound as a
	/// double, so it loses the exact precision that SQL Server's decimal keeps, and any string is
	/// nvarchar(max) whatever its length.
	/// </summary>
	static SqlType TypeOf(object v) => v switch
	{
		null => SqlType.Null,
		long => SqlType.BigInt,
		int => SqlType.Int,
		short => new SqlType("smallint"),
		byte => new SqlType("tinyint"),
		bool => SqlType.Bit,
		double or decimal => SqlType.Float,
		float => new SqlType("real"),
		DateTime => SqlType.DateTime,
		Guid => SqlType.Guid,
		byte[] => SqlType.Image,
		_ => SqlType.NVarCharMax,
	};

	// A parameter value as SQLite stores it.
	static object ToSqlite(object v) => v switch
	{
		null => DBNull.Value,
		DateTime d => Values.FormatDate(d),
		Guid g => Values.FormatGuid(g),
		decimal m => (double)m,
		bool b => b ? 1L : 0L,
		float f => (double)f,
		_ => v,
	};

	// The state of one batch run.
	sealed class Run
	{
		readonly Database _db;
		readonly IList<(string Name, object Value)> _pars;
		readonly Dictionary<string, SqlType> _types;
		readonly IResultSink _sink;

		public Run(Database db, IList<(string, object)> pars, Dictionary<string, SqlType> types, IResultSink sink)
		{
			_db = db; _pars = pars; _types = types; _sink = sink;
		}

		Translator NewTranslator() => new(_db._catalog, _types);

		SqliteCommand Command(string sql)
		{
			var cmd = _db.Conn.CreateCommand();
			cmd.CommandText = sql;
			if (_pars != null)
				foreach (var (n, v) in _pars)
					if (sql.Contains(n, StringComparison.OrdinalIgnoreCase)) cmd.Parameters.AddWithValue(n, ToSqlite(v));
			return cmd;
		}

		public void Statement(Stmt s)
		{
			switch (s)
			{
				case BlockStmt b:
					foreach (var x in b.Body) Statement(x);
					break;
				case IfStmt i:
					{
						using var cmd = Command(NewTranslator().Condition(i.Condition));
						if (Convert.ToInt64(cmd.ExecuteScalar()) != 0) Statement(i.Then);
						else if (i.Else != null) Statement(i.Else);
						break;
					}
				case QueryStmt q: Query(q.Query); break;
				case InsertStmt ins: Change(NewTranslator().Insert(ins), 0xC3); break;
				case UpdateStmt upd: Change(NewTranslator().Update(upd), 0xC5); break;
				case DeleteStmt del: Change(NewTranslator().Delete(del), 0xC4); break;
				case SetStmt set: Set(set); break;
				default:
					if (_db.FmtOnly) break;
					InSavepoint(() => Schema(s));
					_sink.Done(0, 0, false);
					break;
			}
		}

		/// <summary>
		/// Only FMTONLY, NO_BROWSETABLE and NOCOUNT are stored here. Any other SET option, such as
		/// ANSI_NULLS or XACT_ABORT, is accepted and ignored, where SQL Server applies it.
		/// </summary>
		void Set(SetStmt s)
		{
			bool on = s.Value == "ON";
			switch (s.Option)
			{
				case "FMTONLY": _db.FmtOnly = on; break;
				case "NO_BROWSETABLE": _db.Browse = on; break;
				case "NOCOUNT": _db.NoCount = on; break;
			}
		}

		void Change(string sql, byte command)
		{
			if (_db.FmtOnly) return;
			using var cmd = Command(sql);
			int n = cmd.ExecuteNonQuery();
			_sink.Done(command, n, !_db.NoCount);
		}

		void Query(Query q)
		{
			string sql = NewTranslator().Query(q, null, out var cols);
			using var cmd = Command(sql);
			using var rd = cmd.ExecuteReader();
			bool has = !_db.FmtOnly && rd.Read();
			var outCols = ResultColumns(rd, cols, has);
			_sink.Columns(outCols, rd);
			long n = 0;
			while (has)
			{
				var row = new object[outCols.Length];
				for (int i = 0; i < row.Length; i++) row[i] = Values.ToClient(rd.IsDBNull(i) ? null : rd.GetValue(i), outCols[i].Type);
				_sink.Row(outCols, row);
				n++;
				has = rd.Read();
			}
			_sink.Done(0xC1, n, !_db.NoCount);
		}

		// The columns' names and SQL Server types: from the translator; where it could not tell, from the
		// column the value comes from, else from the first value (as the spike did).
		OutColumn[] ResultColumns(SqliteDataReader rd, List<OutColumn> cols, bool hasRow)
		{
			var result = new OutColumn[rd.FieldCount];
			if (cols == null || cols.Count != rd.FieldCount) cols = null;
			System.Data.DataTable schema = null;
			for (int i = 0; i < result.Length; i++)
			{
				string name = cols?[i].Name ?? rd.GetName(i);
				var type = cols?[i].Type;
				if (type == null)
				{
					schema ??= rd.GetSchemaTable();
					string table = schema.Rows[i]["BaseTableName"] as string, column = schema.Rows[i]["BaseColumnName"] as string;
					if (!string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(column))
						type = _db._catalog.Columns(table)?.FirstOrDefault(c => c.Name.Equals(column, StringComparison.OrdinalIgnoreCase))?.Type;
				}
				// SQL Server fixes a column's type from the query. Here an untyped expression
				// takes its type from the first row's value, so one query can report int for one
				// data set (5) and bigint for another (5000000000), and nvarchar(max) when there
				// is no row.
				if (type == null && hasRow && !rd.IsDBNull(i))
					type = rd.GetValue(i) switch
					{
						long l => l >= int.MinValue && l <= int.MaxValue ? SqlType.Int : SqlType.BigInt,
						double => SqlType.Float,
						byte[] => SqlType.Image,
						_ => SqlType.NVarCharMax,
					};
				if (type == null) type = SqlType.NVarCharMax;
				if (type == SqlType.Null) type = SqlType.Int;
				result[i] = new OutColumn(name, type);
			}
			return result;
		}

		void InSavepoint(Action a)
		{
			_db.Exec("SAVEPOINT tsql_statement");
			try
			{
				a();
				_db.Exec("RELEASE tsql_statement");
			}
			catch
			{
				_db.Exec("ROLLBACK TO tsql_statement");
				_db.Exec("RELEASE tsql_statement");
				_db._catalog.Invalidate();
				throw;
			}
		}

		// ---------- schema statements ----------

		Catalog Cat => _db._catalog;

		void Schema(Stmt s)
		{
			switch (s)
			{
				case CreateTableStmt c: CreateTable(c); break;
				case AlterTableStmt a: AlterTable(a); break;
				case CreateIndexStmt ix:
					{
						RequireTable(ix.Table);
						string cols = string.Join(", ", ix.Columns.Select(c => Translator.Q(c.Column) + (c.Desc ? " DESC" : "")));
						ExecChecked($"CREATE {(ix.Unique ? "UNIQUE " : "")}INDEX {Translator.Q(ix.Name)} ON {Translator.Q(ix.Table)} ({cols})",
							$"The operation failed because an index or statistics with name '{ix.Name}' already exists on table '{ix.Table}'.", 1913);
						break;
					}
				case CreateViewStmt v:
					{
						if (Cat.Kind(v.Name) != null) throw new SqlError(2714, $"There is already an object named '{v.Name}' in the database.");
						string sql = NewTranslator().Query(v.Query, null, out var cols);
						string names = v.Columns != null ? " (" + string.Join(", ", v.Columns.Select(Translator.Q)) + ")" : "";
						_db.Exec($"CREATE VIEW {Translator.Q(v.Name)}{names} AS {sql}");
						if (cols != null)
							Cat.Save(v.Name, cols.Select((c, i) => (v.Columns != null && i < v.Columns.Count ? v.Columns[i] : c.Name, c.Type ?? SqlType.NVarCharMax)));
						break;
					}
				case DropStmt d:
					foreach (var name in d.Names) Drop(d, name);
					break;
				case RenameStmt r: Rename(r); break;
				default: throw new SqlError(40000, "Statement not supported by this stand-in.");
			}
		}

		void ExecChecked(string sql, string existsMessage, int existsNumber)
		{
			try { _db.Exec(sql); }
			catch (SqliteException e) when (e.Message.Contains("already exists")) { throw new SqlError(existsNumber, existsMessage); }
		}

		void RequireTable(string table)
		{
			if (Cat.Kind(table) != "table") throw new SqlError(4902, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
		}

		void CreateTable(CreateTableStmt c)
		{
			if (Cat.Kind(c.Table) != null) throw new SqlError(2714, $"There is already an object named '{c.Table}' in the database.");
			var pk = c.PrimaryKey ?? c.Columns.Where(x => x.PrimaryKey).Select(x => x.Name).ToList();
			if (pk.Count == 0) pk = null;
			var uniques = c.Uniques.Concat(c.Columns.Where(x => x.Unique).Select(x => new List<string> { x.Name })).ToList();
			var decl = c.Columns.Select(x => new ColumnDecl { Name = x.Name, Type = x.Type, NotNull = x.NotNull, DefaultSql = DefaultSql(x) }).ToList();
			_db.Exec(Catalog.CreateSql(c.Table, decl, pk, c.PkName, uniques));
			Cat.Save(c.Table, decl.Select(x => (x.Name, x.Type)));
			Cat.InstallTriggers(c.Table);
		}

		string DefaultSql(ColumnDef c) => c.Default == null ? null : "(" + NewTranslator().Expr(c.Default, new Scope(), out _) + ")";

		void AlterTable(AlterTableStmt a)
		{
			RequireTable(a.Table);
			string table = Cat.StoredName(a.Table);
			var decl = Cat.Declaration(table, out var pk, out var pkName);
			ColumnDecl Find(string name) => decl.FirstOrDefault(d => d.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
				?? throw new SqlError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{name}' does not exist in table '{table}'.");
			switch (a.Action)
			{
				case "ADD":
					{
						foreach (var c in a.Columns)
						{
							if (decl.Any(d => d.Name.Equals(c.Name, StringComparison.OrdinalIgnoreCase)))
								throw new SqlError(2705, $"Column names in each table must be unique. Column name '{c.Name}' in table '{table}' is specified more than once.");
							if (c.PrimaryKey || c.Unique) throw new SqlError(40000, "ALTER TABLE ADD with a key is not supported by this stand-in.");
						}
						var added = a.Columns.Select(c => new ColumnDecl { Name = c.Name, Type = c.Type, NotNull = c.NotNull, DefaultSql = DefaultSql(c) }).ToList();
						if (added.Any(c => c.NotNull && c.DefaultSql == null))
						{
							if (Count(table) > 0)
								throw new SqlError(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified. Column '{added.First(c => c.NotNull).Name}' cannot be added to non-empty table '{table}' because it does not satisfy these conditions.");
							Rebuild(table, decl.Concat(added).ToList(), pk, pkName, decl.Select(d => d.Name).ToList());
							break;
						}
						Cat.DropTriggers(table);
						foreach (var c in added)
							_db.Exec($"ALTER TABLE {Translator.Q(table)} ADD COLUMN {Catalog.ColumnSql(c, false)}");
						Cat.Save(table, decl.Concat(added).Select(d => (d.Name, d.Type)));
						Cat.InstallTriggers(table);
						break;
					}
				case "ALTER COLUMN":
					{
						var c = a.Columns[0];
						var d = Find(c.Name);
						d.Type = c.Type;
						d.NotNull = c.NotNull;
						Rebuild(table, decl, pk, pkName, decl.Select(x => x.Name).ToList());
						break;
					}
				case "DROP COLUMN":
					foreach (var name in a.Names)
					{
						var d = Find(name);
						if (pk != null && pk.Contains(d.Name, StringComparer.OrdinalIgnoreCase))
							throw new SqlError(5074, $"The object '{pkName ?? "PK_" + table}' is dependent on column '{d.Name}'.");
						foreach (var (ixName, _) in Indexes(table))
						{
							using var cmd = Command($"SELECT count(*) FROM pragma_index_info({Translator.Lit(ixName)}) WHERE name = {Translator.Lit(d.Name)} COLLATE NOCASE");
							if ((long)cmd.ExecuteScalar() > 0)
								throw new SqlError(5074, $"The index '{ixName}' is dependent on column '{d.Name}'.");
						}
						decl.Remove(d);
					}
					Rebuild(table, decl, pk, pkName, decl.Select(x => x.Name).ToList());
					break;
				case "ADD PRIMARY KEY":
					if (pk != null) throw new SqlError(1779, $"Table '{table}' already has a primary key defined on it.");
					foreach (var name in a.Names) Find(name).NotNull = true;
					Rebuild(table, decl, a.Names.Select(n => Find(n).Name).ToList(), a.ConstraintName, decl.Select(x => x.Name).ToList());
					break;
				case "ADD UNIQUE":
					// The unique constraint is made as a plain unique index, so DROP INDEX can
					// remove it here. SQL Server refuses an explicit DROP INDEX on an index that
					// enforces a constraint.
					ExecChecked($"CREATE UNIQUE INDEX {Translator.Q(a.ConstraintName)} ON {Translator.Q(table)} ({string.Join(", ", a.Names.Select(Translator.Q))})",
						$"There is already an object named '{a.ConstraintName}' in the database.", 2714);
					break;
				case "DROP CONSTRAINT":
					// Any index of the table is accepted as a constraint name, including one made
					// by CREATE INDEX. SQL Server answers error 3728 for a plain index.
					if (pkName != null && pkName.Equals(a.ConstraintName, StringComparison.OrdinalIgnoreCase))
						Rebuild(table, decl, null, null, decl.Select(x => x.Name).ToList());
					else if (Indexes(table).Any(ix => ix.Name.Equals(a.ConstraintName, StringComparison.OrdinalIgnoreCase)))
						_db.Exec($"DROP INDEX {Translator.Q(a.ConstraintName)}");
					else throw new SqlError(3728, $"'{a.ConstraintName}' is not a constraint.");
					break;
			}
		}

		long Count(string table)
		{
			using var cmd = Command($"SELECT count(*) FROM {Translator.Q(table)}");
			return (long)cmd.ExecuteScalar();
		}

		List<(string Name, string Sql)> Indexes(string table)
		{
			using var cmd = Command("SELECT name, sql FROM sqlite_master WHERE type = 'index' AND tbl_name = @t COLLATE NOCASE AND sql IS NOT NULL");
			cmd.Parameters.AddWithValue("@t", table);
			using var rd = cmd.ExecuteReader();
			var list = new List<(string, string)>();
			while (rd.Read()) list.Add((rd.GetString(0), rd.GetString(1)));
			return list;
		}

		// Makes the table anew with the given declaration and copies the rows over (converted to the
		// new types); SQLite cannot change a column's type or the primary key in place.
		void Rebuild(string table, List<ColumnDecl> decl, List<string> pk, string pkName, List<string> copied)
		{
			var indexes = Indexes(table);
			Cat.DropTriggers(table);
			const string temp = "tsql_rebuild";
			_db.Exec($"DROP TABLE IF EXISTS {temp}");
			_db.Exec(Catalog.CreateSql(temp, decl, pk, pkName));
			var keep = decl.Where(d => copied.Contains(d.Name, StringComparer.OrdinalIgnoreCase)).ToList();
			string target = string.Join(", ", keep.Select(d => Translator.Q(d.Name)));
			string source = string.Join(", ", keep.Select(d => d.Type.IsLob || d.Type.IsBinary ? Translator.Q(d.Name) : $"tsql_fix({Translator.Lit(d.Type.ToString())}, {Translator.Q(d.Name)})"));
			try
			{
				_db.Exec($"INSERT INTO {temp} ({target}) SELECT {source} FROM {Translator.Q(table)}");
			}
			catch (SqliteException e) when (e.Message.Contains("UNIQUE constraint failed"))
			{
				throw new SqlError(1505, $"The CREATE UNIQUE INDEX statement terminated because a duplicate key was found for the object name 'dbo.{table}'.");
			}
			_db.Exec($"DROP TABLE {Translator.Q(table)}");
			RenameTable(temp, table);
			foreach (var (_, sql) in indexes) _db.Exec(sql);
			Cat.Save(table, decl.Select(d => (d.Name, d.Type)));
			Cat.InstallTriggers(table);
		}

		// Views that name a dropped table stay as they are (as in SQL Server), so the rename must not
		// check them: legacy_alter_table leaves views and triggers alone.
		void RenameTable(string from, string to)
		{
			_db.Exec("PRAGMA legacy_alter_table = ON");
			try { _db.Exec($"ALTER TABLE {Translator.Q(from)} RENAME TO {Translator.Q(to)}"); }
			finally { _db.Exec("PRAGMA legacy_alter_table = OFF"); }
		}

		void Drop(DropStmt d, string name)
		{
			string kind = d.Kind.ToLowerInvariant();
			if (d.Kind == "INDEX")
			{
				using var cmd = Command($"SELECT count(*) FROM sqlite_master WHERE type = 'index' AND name = {Translator.Lit(name)} COLLATE NOCASE");
				if ((long)cmd.ExecuteScalar() == 0)
					throw new SqlError(3701, $"Cannot drop the index '{(d.Table != null ? d.Table + "." : "")}{name}', because it does not exist or you do not have permission.");
				_db.Exec($"DROP INDEX {Translator.Q(name)}");
				return;
			}
			if (Cat.Kind(name) != kind)
				throw new SqlError(3701, $"Cannot drop the {kind} '{name}', because it does not exist or you do not have permission.");
			_db.Exec($"DROP {d.Kind} {Translator.Q(name)}");
			Cat.Forget(name);
		}

		void Rename(RenameStmt r)
		{
			if (r.Kind == "COLUMN")
			{
				int dot = r.OldName.LastIndexOf('.');
				string table = dot < 0 ? "" : r.OldName[..dot].Split('.').Last().Trim('[', ']'), column = r.OldName[(dot + 1)..].Trim('[', ']');
				if (Cat.Kind(table) != "table" || Cat.Columns(table).All(c => !c.Name.Equals(column, StringComparison.OrdinalIgnoreCase)))
					throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
				table = Cat.StoredName(table);
				Cat.DropTriggers(table);
				_db.Exec($"ALTER TABLE {Translator.Q(table)} RENAME COLUMN {Translator.Q(column)} TO {Translator.Q(r.NewName)}");
				Cat.RenameColumn(table, column, r.NewName);
				Cat.InstallTriggers(table);
			}
			else
			{
				string old = r.OldName.Split('.').Last().Trim('[', ']');
				string kind = Cat.Kind(old);
				if (kind == null) throw new SqlError(15248, $"Either the parameter @objname is ambiguous or the claimed @objtype ({r.Kind}) is wrong.");
				if (Cat.Kind(r.NewName) != null)
					throw new SqlError(15335, $"Error: The new name '{r.NewName}' is already in use as a OBJECT name and would cause a duplicate that is not permitted.");
				old = Cat.StoredName(old);
				if (kind == "view") throw new SqlError(40000, "Renaming a view is not supported by this stand-in.");
				Cat.DropTriggers(old);
				RenameTable(old, r.NewName);
				Cat.Rename(old, r.NewName);
				Cat.InstallTriggers(r.NewName);
			}
			_sink.Info(15477, "Caution: Changing any part of an object name could break scripts and stored procedures.");
		}
	}

	// ---------- errors ----------

	// SQLite's error as the SQL Server error the client would have seen; anything else as error 50000.
	public static SqlError Map(Exception e)
	{
		if (e is SqlError se) return se;
		Match x;
		if ((x = Regex.Match(e.Message, @"Must add values for the following parameters: (@\w+)")).Success)
			return new SqlError(137, $"Must declare the scalar variable \"{x.Groups[1].Value}\".");
		if (e is not SqliteException sq) return new SqlError(50000, $"{e.GetType().Name}: {e.Message}");
		string m = Regex.Replace(sq.Message, @"^SQLite Error \d+: '(.*)'\.?$", "$1", RegexOptions.Singleline);
		if ((x = Regex.Match(m, @"^#(\d+)#(.*)$", RegexOptions.Singleline)).Success) return new SqlError(int.Parse(x.Groups[1].Value, CultureInfo.InvariantCulture), x.Groups[2].Value);
		if ((x = Regex.Match(m, @"^no such table: (?:main\.)?(.*)$")).Success) return new SqlError(208, $"Invalid object name '{x.Groups[1].Value}'.");
		if ((x = Regex.Match(m, @"^no such column: (.*)$")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value.Split('.').Last()}'.");
		if ((x = Regex.Match(m, @"^ambiguous column name: (.*)$")).Success) return new SqlError(209, $"Ambiguous column name '{x.Groups[1].Value}'.");
		// Every unique violation, from a primary key or a unique index alike, is reported as error
		// 2627 on a primary key named PK_<table>. SQL Server names the real constraint and reports
		// a unique index that is not a constraint as error 2601.
		if ((x = Regex.Match(m, @"^UNIQUE constraint failed: (\w+)\.")).Success)
			return new SqlError(2627, $"Violation of PRIMARY KEY constraint 'PK_{x.Groups[1].Value}'. Cannot insert duplicate key in object 'dbo.{x.Groups[1].Value}'.");
		// The message always ends "INSERT fails.", also when an UPDATE set the NULL. SQL Server
		// names the statement that failed.
		if ((x = Regex.Match(m, @"^NOT NULL constraint failed: (\w+)\.(\w+)")).Success)
			return new SqlError(515, $"Cannot insert the value NULL into column '{x.Groups[2].Value}', table '{x.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
		if ((x = Regex.Match(m, @"^no such function: (\w+)")).Success) return new SqlError(195, $"'{x.Groups[1].Value}' is not a recognized built-in function name.");
		if (m.Contains("database is locked") || m.Contains("database table is locked")) return new SqlError(1222, "Lock request time out period exceeded.");
		if (m.Contains("sub-select returns")) return new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
		if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + m);
		return new SqlError(50000, m);
	}
}

static class SqliteConnectionExtensions
{
	// True when no transaction is open on the connection.
	public static bool AutoCommitMode(this SqliteConnection c) => SQLitePCL.raw.sqlite3_get_autocommit(c.Handle) != 0;
}
