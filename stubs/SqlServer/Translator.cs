// Part of the stand-in for Microsoft SQL Server: writes parsed T-SQL as SQLite SQL and works out the
// SQL Server type of every expression (from the declared column types kept in the catalog), since
// the type decides what + means and what type each result column reaches the client with.
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

sealed class OutColumn
{
	public string Name; public SqlType Type;
	public OutColumn(string name, SqlType type) { Name = name; Type = type; }
}

// A table, view or derived table in a FROM clause, under the name it is referred to by.
sealed class Source { public string Alias, Table; public List<OutColumn> Columns; }

sealed class Scope
{
	public Scope Parent;
	public List<Source> Sources = new();
	public List<OutColumn> Output;   // select-list names, visible to ORDER BY
	public Scope(Scope parent = null) { Parent = parent; }
}

sealed class Translator
{
	readonly Catalog _catalog;
	readonly Dictionary<string, SqlType> _params;

	public Translator(Catalog catalog, Dictionary<string, SqlType> parameters)
	{
		_catalog = catalog;
		_params = parameters ?? new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
	}

	// Backquotes: SQLite reads a double-quoted name that is no column as a string, which would hide
	// SQL Server's "Invalid column name".
	public static string Q(string name) => "`" + name.Replace("`", "``") + "`";
	public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
	static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

	// ---------- queries ----------

	// cols is null when the result columns cannot be told before running (an unknown table under *).
	public string Query(Query q, Scope outer, out List<OutColumn> cols)
	{
		var sb = new StringBuilder();
		cols = null;
		Scope lastScope = null;
		bool unknown = false;
		string top = null;
		for (int i = 0; i < q.Terms.Count; i++)
		{
			var term = q.Terms[i];
			string text = SelectTerm(term, outer, out var termCols, out lastScope, out string termTop);
			if (termTop != null)
			{
				if (q.Terms.Count == 1) top = termTop;
				else text = $"SELECT * FROM ({text} LIMIT {termTop})";
			}
			if (i > 0) sb.Append(' ').Append(q.Ops[i - 1]).Append(' ');
			sb.Append(text);
			if (termCols == null) unknown = true;
			else if (cols == null) cols = termCols;
			else if (cols.Count == termCols.Count)
				for (int k = 0; k < cols.Count; k++) cols[k] = new OutColumn(cols[k].Name, SqlType.Higher(cols[k].Type, termCols[k].Type));
		}
		if (unknown) cols = null;
		if (q.OrderBy.Count > 0)
		{
			// SQLite cannot order a compound of grouped SELECTs by a collated term ("no such column"): order the compound as a derived table.
			if (q.Terms.Count > 1) sb.Insert(0, "SELECT * FROM (").Append(')');
			var scope = q.Terms.Count == 1 ? lastScope : new Scope(outer);
			scope.Output = cols;
			sb.Append(" ORDER BY ");
			for (int i = 0; i < q.OrderBy.Count; i++)
			{
				var (e, desc) = q.OrderBy[i];
				if (i > 0) sb.Append(", ");
				string text = OrderTerm(e, scope, q.Terms.Count > 1, out var t);
				sb.Append(text);
				if (t != null && t.IsString) sb.Append(" COLLATE TSQL");
				if (desc) sb.Append(" DESC");
			}
		}
		if (top != null) sb.Append(" LIMIT ").Append(top);
		return sb.ToString();
	}

	string OrderTerm(Expr e, Scope scope, bool compound, out SqlType t)
	{
		if (e is ColumnRef c && (c.Qualifier == null || compound) && scope.Output != null)
		{
			var o = scope.Output.FirstOrDefault(x => Eq(x.Name, c.Name));
			if (o != null) { t = o.Type; return Q(c.Name); }
		}
		return Expr(e, scope, out t);
	}

	string SelectTerm(Select s, Scope outer, out List<OutColumn> cols, out Scope termScope, out string top)
	{
		var scope = termScope = new Scope(outer);
		top = null;
		if (s.Inner != null)
		{
			string inner = Query(s.Inner, outer, out cols);
			return $"SELECT * FROM ({inner})";
		}
		var sb = new StringBuilder("SELECT ");
		if (s.Distinct) sb.Append("DISTINCT ");
		string from = s.From.Count == 0 ? null : string.Join(", ", s.From.Select(f => FromItem(f, scope)));
		cols = new List<OutColumn>();
		for (int i = 0; i < s.Items.Count; i++)
		{
			var (e, alias) = s.Items[i];
			if (i > 0) sb.Append(", ");
			if (e is StarRef star)
			{
				sb.Append(star.Qualifier == null ? "*" : Q(star.Qualifier) + ".*");
				foreach (var src in scope.Sources.Where(x => star.Qualifier == null || Eq(x.Alias, star.Qualifier) || Eq(x.Table, star.Qualifier)))
				{
					if (src.Columns == null || cols == null) cols = null;
					else cols.AddRange(src.Columns);
				}
				continue;
			}
			string text = Expr(e, scope, out var t);
			sb.Append(text);
			if (alias != null) sb.Append(" AS ").Append(Q(alias));
			cols?.Add(new OutColumn(alias ?? (e as ColumnRef)?.Name ?? "", t));
		}
		if (from != null) sb.Append(" FROM ").Append(from);
		if (s.Where != null) sb.Append(" WHERE ").Append(Expr(s.Where, scope, out _));
		if (s.GroupBy.Count > 0)
		{
			sb.Append(" GROUP BY ").Append(string.Join(", ", s.GroupBy.Select(g =>
			{
				string text = Expr(g, scope, out var t);
				return t != null && t.IsString ? text + " COLLATE TSQL" : text;
			})));
		}
		if (s.Having != null) sb.Append(" HAVING ").Append(Expr(s.Having, scope, out _));
		if (s.Top != null) top = s.Top is Literal { Number: not null } n ? n.Number : "(" + Expr(s.Top, new Scope(), out _) + ")";
		return sb.ToString();
	}

	string FromItem(FromItem f, Scope scope)
	{
		switch (f)
		{
			case TableSource t:
				scope.Sources.Add(new Source { Alias = t.Alias ?? t.Name, Table = t.Name, Columns = _catalog.Columns(t.Name) });
				return Q(t.Name) + (t.Alias != null ? " AS " + Q(t.Alias) : "");
			case DerivedSource d:
				{
					string inner = Query(d.Query, scope.Parent, out var cols);
					scope.Sources.Add(new Source { Alias = d.Alias, Columns = cols });
					return "(" + inner + ")" + (d.Alias != null ? " AS " + Q(d.Alias) : "");
				}
			case JoinSource j:
				{
					string left = FromItem(j.Left, scope);
					string right = FromItem(j.Right, scope);
					if (j.Right is JoinSource) right = "(" + right + ")";
					return j.On == null ? $"{left} {j.Kind} {right}" : $"{left} {j.Kind} {right} ON {Expr(j.On, scope, out _)}";
				}
		}
		throw new InvalidOperationException();
	}

	SqlType Resolve(ColumnRef c, Scope scope)
	{
		for (var s = scope; s != null; s = s.Parent)
		{
			if (c.Qualifier != null)
			{
				var src = s.Sources.FirstOrDefault(x => Eq(x.Alias, c.Qualifier)) ?? s.Sources.FirstOrDefault(x => Eq(x.Table, c.Qualifier));
				if (src != null) return src.Columns?.FirstOrDefault(x => Eq(x.Name, c.Name))?.Type;
				continue;
			}
			foreach (var src in s.Sources)
			{
				var col = src.Columns?.FirstOrDefault(x => Eq(x.Name, c.Name));
				if (col != null) return col.Type;
			}
			var o = s.Output?.FirstOrDefault(x => Eq(x.Name, c.Name));
			if (o != null) return o.Type;
		}
		return null;
	}

	// ---------- expressions ----------

	public string Expr(Expr e, Scope scope, out SqlType t)
	{
		switch (e)
		{
			case Literal l:
				if (l.IsNull) { t = SqlType.Null; return "NULL"; }
				if (l.Number != null) return NumberLiteral(l.Number, out t);
				t = new SqlType("varchar", Math.Max(1, l.Text.Length));
				return Lit(l.Text);
			case ColumnRef c:
				t = Resolve(c, scope);
				return c.Qualifier != null ? Q(c.Qualifier) + "." + Q(c.Name) : Q(c.Name);
			case ParamRef p:
				t = _params.TryGetValue(p.Name, out var pt) ? pt : null;
				return p.Name;
			case Unary u:
				{
					string o = Expr(u.Operand, scope, out t);
					if (u.Op == "NOT") { t = SqlType.Bit; return $"(NOT {o})"; }
					return $"({u.Op}{o})";
				}
			case Binary b: return BinaryExpr(b, scope, out t);
			case FuncCall f: return Function(f, scope, out t);
			case CastExpr c: return Cast(c, scope, out t);
			case CaseExpr c:
				{
					var sb = new StringBuilder("CASE");
					t = null;
					if (c.Operand != null) sb.Append(' ').Append(Expr(c.Operand, scope, out _));
					foreach (var (when, then) in c.Whens)
					{
						sb.Append(" WHEN ").Append(Expr(when, scope, out _)).Append(" THEN ").Append(Expr(then, scope, out var tt));
						t = SqlType.Higher(t, tt);
					}
					if (c.Else != null) { sb.Append(" ELSE ").Append(Expr(c.Else, scope, out var et)); t = SqlType.Higher(t, et); }
					return sb.Append(" END").ToString();
				}
			case InExpr i:
				{
					string o = Expr(i.Operand, scope, out var ot);
					string list;
					if (i.Query != null) list = Query(i.Query, new Scope(scope), out _);
					else list = string.Join(", ", i.Values.Select(v => Coerced(v, scope, ot)));
					t = SqlType.Bit;
					return $"({o}{Collate(ot)} {(i.Not ? "NOT IN" : "IN")} ({list}))";
				}
			case BetweenExpr b:
				{
					string o = Expr(b.Operand, scope, out var ot);
					t = SqlType.Bit;
					return $"({o}{Collate(ot)} {(b.Not ? "NOT BETWEEN" : "BETWEEN")} {Coerced(b.Low, scope, ot)} AND {Coerced(b.High, scope, ot)})";
				}
			case LikeExpr l:
				{
					string o = Expr(l.Operand, scope, out _), p = Expr(l.Pattern, scope, out _);
					t = SqlType.Bit;
					// SQLite's LIKE knows only % and _, so a bracket pattern such as '[a-c]%' is
					// matched as literal brackets in this stub, unlike SQL Server, which reads
					// [a-c] as any one character from a to c.
					return $"({o} {(l.Not ? "NOT LIKE" : "LIKE")} {p}{(l.Escape != null ? " ESCAPE " + Expr(l.Escape, scope, out _) : "")})";
				}
			case IsNullExpr n:
				t = SqlType.Bit;
				return $"({Expr(n.Operand, scope, out _)} IS {(n.Not ? "NOT " : "")}NULL)";
			case ExistsExpr x:
				t = SqlType.Bit;
				return $"EXISTS ({Query(x.Query, new Scope(scope), out _)})";
			case SubqueryExpr s:
				{
					string q = Query(s.Query, new Scope(scope), out var cols);
					t = cols != null && cols.Count > 0 ? cols[0].Type : null;
					return "(" + q + ")";
				}
			case StarRef:
				throw new SqlError(102, "Incorrect syntax near '*'.");
		}
		throw new InvalidOperationException(e.GetType().Name);
	}

	static string Collate(SqlType t) => t != null && t.IsString ? " COLLATE TSQL" : "";

	static string NumberLiteral(string text, out SqlType t)
	{
		if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
		{
			t = new SqlType("varbinary", Math.Max(1, (text.Length - 2) / 2));
			return "X'" + (text.Length % 2 == 1 ? "0" : "") + text[2..] + "'";
		}
		// A literal with a decimal point but no exponent, such as 1.5, is typed float in this
		// stub, unlike SQL Server, which types it decimal and keeps float for exponent forms such
		// as 1.5E0.
		if (text.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0)
		{
			t = SqlType.Float;
			return text.StartsWith('.') ? "0" + text : text;
		}
		// An integer literal above 2147483647, such as 3000000000, is typed bigint in this stub,
		// unlike SQL Server, which types an integer constant past the int range as decimal.
		t = long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out long v) && v <= int.MaxValue ? SqlType.Int : SqlType.BigInt;
		return text;
	}

	string BinaryExpr(Binary b, Scope scope, out SqlType t)
	{
		if (b.Op is "=" or "<>" or "<" or ">" or "<=" or ">=")
		{
			t = SqlType.Bit;
			return Comparison(b, scope);
		}
		string l = Expr(b.Left, scope, out var lt), r = Expr(b.Right, scope, out var rt);
		switch (b.Op)
		{
			case "AND":
			case "OR":
				t = SqlType.Bit;
				return $"({l} {b.Op} {r})";
			case "+":
				// + joins strings and adds numbers; which one is decided by the operand types
				if ((IsText(lt) && !IsNumber(rt)) || (IsText(rt) && !IsNumber(lt)))
				{
					// Concatenated strings are typed varchar(max) in this stub whatever their
					// lengths, unlike SQL Server, where joining a varchar(10) and a varchar(5)
					// gives a varchar(15).
					t = SqlType.VarCharMax;
					return $"({l} || {r})";
				}
				if (lt != null && lt.IsDate && IsNumber(rt)) { t = lt; return $"tsql_dateadd('day', {r}, {l})"; }
				if (rt != null && rt.IsDate && IsNumber(lt)) { t = rt; return $"tsql_dateadd('day', {l}, {r})"; }
				t = SqlType.Higher(lt, rt);
				return $"({l} + {r})";
			case "-":
				if (lt != null && lt.IsDate && IsNumber(rt)) { t = lt; return $"tsql_dateadd('day', -({r}), {l})"; }
				t = SqlType.Higher(lt, rt);
				return $"({l} - {r})";
			case "/":
				t = SqlType.Higher(lt, rt);
				return $"tsql_div({l}, {r})";
			case "^":
				t = SqlType.Higher(lt, rt);
				return $"(({l} | {r}) - ({l} & {r}))";
			default:   // * % & |
				t = SqlType.Higher(lt, rt);
				return $"({l} {b.Op} {r})";
		}
	}

	static bool IsText(SqlType t) => t != null && t.IsString;
	static bool IsNumber(SqlType t) => t != null && t.IsNumeric;

	string Comparison(Binary b, Scope scope)
	{
		string l = Expr(b.Left, scope, out var lt), r = Expr(b.Right, scope, out var rt);
		l = Coerced(b.Left, l, lt, rt);
		r = Coerced(b.Right, r, rt, lt);
		bool text = (IsText(lt) || IsText(rt)) && !IsTyped(lt) && !IsTyped(rt);
		return $"({l} {b.Op} {r}{(text ? " COLLATE TSQL" : "")})";
	}

	static bool IsTyped(SqlType t) => t != null && (t.IsDate || t.IsGuid || t.IsNumeric);

	string Coerced(Expr e, Scope scope, SqlType other)
	{
		string text = Expr(e, scope, out var t);
		return Coerced(e, text, t, other);
	}

	// An operand compared with (or listed against) a value of type 'other': a string compared with a
	// datetime or uniqueidentifier is read as one, as SQL Server converts it to the higher type.
	static string Coerced(Expr e, string text, SqlType t, SqlType other)
	{
		if (other == null || !IsText(t)) return text;
		if (other.IsDate)
			return e is Literal { Text: not null } l ? Lit(Values.FormatDate(Values.ToDate(l.Text))) : $"tsql_todate({text})";
		if (other.IsGuid)
			return e is Literal { Text: not null } g ? Lit(Values.FormatGuid(Values.ToGuid(g.Text))) : $"tsql_toguid({text})";
		return text;
	}

	string Function(FuncCall f, Scope scope, out SqlType t)
	{
		string name = f.Name;
		// DATEADD(day, ...) and the like: the first argument is a name, not a column
		if (name is "DATEADD" or "DATEDIFF" or "DATEPART" && f.Args.Count > 0 && f.Args[0] is ColumnRef part)
		{
			string p = Lit(Values.DatePartName(part.Name));
			var rest = f.Args.Skip(1).Select(a => Expr(a, scope, out _)).ToList();
			// DATEADD is always typed datetime in this stub, unlike SQL Server, where DATEADD
			// returns the type of its date argument, so a date or datetime2 input keeps its own
			// type.
			t = name == "DATEADD" ? SqlType.DateTime : SqlType.Int;
			return $"tsql_{name.ToLowerInvariant()}({p}, {string.Join(", ", rest)})";
		}
		var types = new List<SqlType>();
		var args = f.Args.Select(a => { string s = Expr(a, scope, out var at); types.Add(at); return s; }).ToList();
		SqlType t0 = types.Count > 0 ? types[0] : null;
		string a0 = args.Count > 0 ? args[0] : "", distinct = f.Distinct ? "DISTINCT " : "";
		switch (name)
		{
			case "COUNT": t = SqlType.Int; return f.Star ? "count(*)" : $"count({distinct}{a0})";
			case "COUNT_BIG": t = SqlType.BigInt; return f.Star ? "count(*)" : $"count({distinct}{a0})";
			case "SUM":
				// A bit operand is summed and typed int in this stub, unlike SQL Server, which
				// rejects SUM over a bit column with an error that bit is invalid for the sum
				// operator.
				t = t0 != null && t0.Name is "tinyint" or "smallint" or "bit" ? SqlType.Int : t0;
				return $"sum({distinct}{a0})";
			case "MIN":
			case "MAX":
				t = t0;
				return $"{name.ToLowerInvariant()}({distinct}{a0})";
			case "AVG":
				t = t0;
				return t0 != null && t0.IsInteger ? $"CAST(avg({distinct}{a0}) AS INTEGER)" : $"avg({distinct}{a0})";
			case "ISNULL":
				{
					if (args.Count != 2) throw new SqlError(174, "The isnull function requires 2 argument(s).");
					t = t0 == null || t0 == SqlType.Null ? types[1] : t0;
					return $"ifnull({a0}, {Coerced(f.Args[1], args[1], types[1], t0)})";
				}
			case "COALESCE":
				t = types.Aggregate((SqlType)null, SqlType.Higher);
				return $"coalesce({string.Join(", ", args)})";
			case "NULLIF": t = t0; return $"nullif({string.Join(", ", args)})";
			case "RTRIM":
			case "LTRIM":
			case "UPPER":
			case "LOWER":
				// SQLite's built-in upper and lower change only ASCII letters, so an accented
				// letter such as é is left as it is in this stub, unlike SQL Server, which changes
				// case for Unicode letters too.
				t = StringOf(t0);
				return $"{name.ToLowerInvariant()}({a0})";
			case "LEFT": t = StringOf(t0); return $"substr({a0}, 1, {args[1]})";
			case "RIGHT": t = StringOf(t0); return $"tsql_right({a0}, {args[1]})";
			case "SUBSTRING": t = StringOf(t0); return $"substr({a0}, {args[1]}, {args[2]})";
			case "REPLACE": t = StringOf(t0); return $"replace({string.Join(", ", args)})";
			case "LEN": t = SqlType.Int; return $"length(rtrim({a0}))";
			case "DATALENGTH": t = SqlType.Int; return $"length(CAST({a0} AS BLOB))";
			// A third argument is ignored in this stub, so the search always starts at the first
			// character, unlike SQL Server, where CHARINDEX's optional third argument gives the
			// position to start searching from.
			case "CHARINDEX": t = SqlType.Int; return $"instr({args[1]}, {a0})";
			case "ABS": t = t0; return $"abs({a0})";
			// A third argument is ignored in this stub, so the value is always rounded, unlike SQL
			// Server, where a nonzero third argument to ROUND makes it truncate instead.
			case "ROUND": t = t0; return $"round({a0}, {args[1]})";
			case "FLOOR": t = t0; return $"tsql_floor({a0})";
			case "CEILING": t = t0; return $"tsql_ceiling({a0})";
			case "GETDATE": t = SqlType.DateTime; return "tsql_getdate()";
			case "NEWID": t = SqlType.Guid; return "tsql_newid()";
			case "YEAR":
			case "MONTH":
			case "DAY":
				t = SqlType.Int;
				return $"tsql_datepart('{name.ToLowerInvariant()}', {a0})";
		}
		throw new SqlError(195, $"'{name}' is not a recognized built-in function name.");
	}

	static SqlType StringOf(SqlType t) => t != null && t.IsString ? new SqlType("varchar", t.Length) : SqlType.VarCharMax;

	string Cast(CastExpr c, Scope scope, out SqlType t)
	{
		string a = Expr(c.Operand, scope, out var st);
		t = c.Type;
		if (t.IsString)
		{
			string kind = st == null ? "" : st.IsDate ? "date" : st.IsGuid ? "guid" : "";
			return $"tsql_tostr({a}, {Math.Max(0, t.Length)}, '{kind}', {(t.IsFixedChar ? 1 : 0)})";
		}
		if (t.IsInteger) return $"tsql_toint({a}, '{t.Name}')";
		if (t.IsFloat) return $"tsql_tofloat({a})";
		if (t.IsDate) return $"tsql_todate({a})";
		if (t.IsGuid) return $"tsql_toguid({a})";
		if (t.IsBinary) return $"CAST({a} AS BLOB)";
		throw new SqlError(243, $"Type {t.Name} is not a defined system type.");
	}

	// ---------- statements ----------

	public string Condition(Expr e) => $"SELECT CASE WHEN {Expr(e, new Scope(), out _)} THEN 1 ELSE 0 END";

	public string Insert(InsertStmt s)
	{
		var sb = new StringBuilder("INSERT INTO ").Append(Q(s.Table));
		if (s.Columns != null) sb.Append(" (").Append(string.Join(", ", s.Columns.Select(Q))).Append(')');
		if (s.Query != null) return sb.Append(' ').Append(Query(s.Query, null, out _)).ToString();
		if (s.Values.Count == 0) return sb.Append(" DEFAULT VALUES").ToString();
		sb.Append(" VALUES ");
		sb.Append(string.Join(", ", s.Values.Select(row => "(" + string.Join(", ", row.Select(v => Expr(v, new Scope(), out _))) + ")")));
		return sb.ToString();
	}

	public string Update(UpdateStmt s)
	{
		// T-SQL's UPDATE T ... FROM T [JOIN ...]: T in the FROM list is the row being updated, which
		// SQLite's UPDATE ... FROM must not name again; its join conditions move to WHERE.
		var rest = new List<FromItem>();
		var joinConditions = new List<Expr>();
		TableSource targetSource = null;
		foreach (var item in s.From ?? new List<FromItem>())
		{
			if (targetSource == null && TakeTarget(item, s.Table, rest, joinConditions, out targetSource)) continue;
			rest.Add(item);
		}
		string table = targetSource?.Name ?? s.Table, alias = targetSource?.Alias;
		var scope = new Scope();
		scope.Sources.Add(new Source { Alias = alias ?? table, Table = table, Columns = _catalog.Columns(table) });
		var from = rest.Select(f => FromItem(f, scope)).ToList();
		var conditions = joinConditions.Select(on => Expr(on, scope, out _)).ToList();
		var sb = new StringBuilder("UPDATE ").Append(Q(table));
		if (alias != null && !Eq(alias, table)) sb.Append(" AS ").Append(Q(alias));
		sb.Append(" SET ").Append(string.Join(", ", s.Sets.Select(x => Q(x.Column) + " = " + Expr(x.Value, scope, out _))));
		if (from.Count > 0) sb.Append(" FROM ").Append(string.Join(", ", from));
		if (s.Where != null) conditions.Add(Expr(s.Where, scope, out _));
		if (conditions.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", conditions.Select(c => "(" + c + ")")));
		return sb.ToString();
	}

	// If the left-most table of this FROM item (joined by inner joins only) is the UPDATE's target,
	// gives the other tables and the join conditions.
	static bool TakeTarget(FromItem item, string target, List<FromItem> others, List<Expr> ons, out TableSource ts)
	{
		var chain = new List<JoinSource>();
		var f = item;
		while (f is JoinSource j) { chain.Insert(0, j); f = j.Left; }
		ts = f as TableSource;
		if (ts == null || !(Eq(ts.Alias, target) || Eq(ts.Name, target)) || chain.Any(j => j.Kind is not ("JOIN" or "CROSS JOIN")))
		{
			ts = null;
			return false;
		}
		foreach (var j in chain)
		{
			others.Add(j.Right);
			if (j.On != null) ons.Add(j.On);
		}
		return true;
	}

	public string Delete(DeleteStmt s)
	{
		if (s.From == null)
		{
			var scope = new Scope();
			scope.Sources.Add(new Source { Alias = s.Table, Table = s.Table, Columns = _catalog.Columns(s.Table) });
			return "DELETE FROM " + Q(s.Table) + (s.Where != null ? " WHERE " + Expr(s.Where, scope, out _) : "");
		}
		// DELETE T FROM T JOIN ... : the rows of T that the FROM ... WHERE finds
		var inner = new Scope();
		string from = string.Join(", ", s.From.Select(f => FromItem(f, inner)));
		var src = inner.Sources.FirstOrDefault(x => Eq(x.Alias, s.Table)) ?? inner.Sources.FirstOrDefault(x => Eq(x.Table, s.Table));
		string table = src?.Table ?? s.Table, alias = src?.Alias ?? s.Table;
		return $"DELETE FROM {Q(table)} WHERE rowid IN (SELECT {Q(alias)}.rowid FROM {from}{(s.Where != null ? " WHERE " + Expr(s.Where, inner, out _) : "")})";
	}
}
