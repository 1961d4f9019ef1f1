// Part of the stand-in for Microsoft SQL Server: reads T-SQL text into statements and expressions
// (tokens, syntax tree, parser). Only the T-SQL forms that this project sends are understood.
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

enum Tok { Word, Name, Number, String, Param, Op, End }

sealed class Token
{
	public Tok Kind;
	public string Text;   // the word, the name without brackets, the string's value, the operator
	public int Pos;
	public bool Is(string word) => Kind == Tok.Word && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
	public bool IsOp(string op) => Kind == Tok.Op && Text == op;
	public override string ToString() => Kind == Tok.String ? "'" + Text + "'" : Kind == Tok.End ? "end of batch" : Text;
}

static class Lexer
{
	public static List<Token> Read(string sql)
	{
		var list = new List<Token>();
		int i = 0;
		while (true)
		{
			while (i < sql.Length)
			{
				if (char.IsWhiteSpace(sql[i])) i++;
				else if (sql[i] == '-' && At(sql, i + 1) == '-') { while (i < sql.Length && sql[i] != '\n') i++; }
				else if (sql[i] == '/' && At(sql, i + 1) == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? sql.Length : e + 2; }
				else break;
			}
			if (i >= sql.Length) { list.Add(new Token { Kind = Tok.End, Text = "", Pos = i }); return list; }
			int start = i; char c = sql[i];
			var t = new Token { Pos = start };
			if (c == '\'' || ((c == 'N' || c == 'n') && At(sql, i + 1) == '\''))
			{
				// The N prefix is dropped, so N'x' and 'x' give the same string token here. SQL
				// Server types the first as nvarchar and the second as varchar.
				if (c != '\'') i++;
				t.Kind = Tok.String; t.Text = Quoted(sql, ref i, '\'', '\'');
			}
			else if (c == '[') { t.Kind = Tok.Name; t.Text = Quoted(sql, ref i, '[', ']'); }
			else if (c == '"') { t.Kind = Tok.Name; t.Text = Quoted(sql, ref i, '"', '"'); }
			else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(sql, i + 1))))
			{
				if (c == '0' && (At(sql, i + 1) == 'x' || At(sql, i + 1) == 'X'))
				{
					i += 2; while (i < sql.Length && Uri.IsHexDigit(sql[i])) i++;
				}
				else
				{
					while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
					if (i < sql.Length && (sql[i] == 'e' || sql[i] == 'E') && (char.IsDigit(At(sql, i + 1)) || ((At(sql, i + 1) == '-' || At(sql, i + 1) == '+') && char.IsDigit(At(sql, i + 2)))))
					{
						i += 2; while (i < sql.Length && char.IsDigit(sql[i])) i++;
					}
				}
				t.Kind = Tok.Number; t.Text = sql[start..i];
			}
			else if (c == '@')
			{
				i++; while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
				t.Kind = Tok.Param; t.Text = sql[start..i];
			}
			else if (char.IsLetter(c) || c == '_' || c == '#')
			{
				while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$' || sql[i] == '@')) i++;
				t.Kind = Tok.Word; t.Text = sql[start..i];
			}
			else
			{
				string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
				t.Kind = Tok.Op;
				t.Text = two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" ? two : c.ToString();
				i += t.Text.Length;
			}
			list.Add(t);
		}
	}

	static char At(string s, int i) => i < s.Length ? s[i] : '\0';

	// Reads a quoted run starting at the opening character; a doubled closing character stands for itself.
	static string Quoted(string sql, ref int i, char open, char close)
	{
		var sb = new StringBuilder();
		i++;
		while (i < sql.Length)
		{
			if (sql[i] == close)
			{
				if (At(sql, i + 1) == close) { sb.Append(close); i += 2; continue; }
				i++;
				return sb.ToString();
			}
			sb.Append(sql[i++]);
		}
		throw new SqlError(105, $"Unclosed quotation mark after the character string '{sb}'.");
	}
}

// ---------- syntax tree ----------

abstract class Expr { }
sealed class Literal : Expr { public string Number; public string Text; public bool IsNull; }   // one of the three
sealed class ColumnRef : Expr { public string Qualifier, Name; }
sealed class StarRef : Expr { public string Qualifier; }
sealed class ParamRef : Expr { public string Name; }
sealed class Unary : Expr { public string Op; public Expr Operand; }
sealed class Binary : Expr { public string Op; public Expr Left, Right; }
sealed class FuncCall : Expr { public string Name; public List<Expr> Args = new(); public bool Distinct, Star; }
sealed class CastExpr : Expr { public Expr Operand; public SqlType Type; }
sealed class CaseExpr : Expr { public Expr Operand, Else; public List<(Expr When, Expr Then)> Whens = new(); }
sealed class InExpr : Expr { public Expr Operand; public bool Not; public List<Expr> Values; public Query Query; }
sealed class BetweenExpr : Expr { public Expr Operand, Low, High; public bool Not; }
sealed class LikeExpr : Expr { public Expr Operand, Pattern, Escape; public bool Not; }
sealed class IsNullExpr : Expr { public Expr Operand; public bool Not; }
sealed class ExistsExpr : Expr { public Query Query; }
sealed class SubqueryExpr : Expr { public Query Query; }

sealed class Query { public List<Select> Terms = new(); public List<string> Ops = new(); public List<(Expr Expr, bool Desc)> OrderBy = new(); }
sealed class Select
{
	public bool Distinct; public Expr Top; public Query Inner;   // Inner: a parenthesised query used as a term
	public List<(Expr Expr, string Alias)> Items = new();
	public List<FromItem> From = new();
	public Expr Where, Having; public List<Expr> GroupBy = new();
}
abstract class FromItem { }
sealed class TableSource : FromItem { public string Name, Alias; }
sealed class DerivedSource : FromItem { public Query Query; public string Alias; }
sealed class JoinSource : FromItem { public FromItem Left, Right; public string Kind; public Expr On; }

abstract class Stmt { }
sealed class QueryStmt : Stmt { public Query Query; }
sealed class InsertStmt : Stmt { public string Table; public List<string> Columns; public List<List<Expr>> Values; public Query Query; }
sealed class UpdateStmt : Stmt { public string Table; public List<(string Column, Expr Value)> Sets = new(); public List<FromItem> From; public Expr Where; }
sealed class DeleteStmt : Stmt { public string Table; public List<FromItem> From; public Expr Where; }
sealed class IfStmt : Stmt { public Expr Condition; public Stmt Then, Else; }
sealed class BlockStmt : Stmt { public List<Stmt> Body = new(); }
sealed class SetStmt : Stmt { public string Option, Value; }
sealed class ColumnDef { public string Name; public SqlType Type; public bool NotNull, PrimaryKey, Unique; public Expr Default; }
sealed class CreateTableStmt : Stmt { public string Table, PkName; public List<ColumnDef> Columns = new(); public List<string> PrimaryKey; public List<List<string>> Uniques = new(); }
sealed class AlterTableStmt : Stmt
{
	public string Table, Action, ConstraintName;   // Action: ADD, ALTER COLUMN, DROP COLUMN, ADD PRIMARY KEY, ADD UNIQUE, DROP CONSTRAINT
	public List<ColumnDef> Columns = new(); public List<string> Names = new();
}
sealed class CreateIndexStmt : Stmt { public string Name, Table; public bool Unique; public List<(string Column, bool Desc)> Columns = new(); }
sealed class CreateViewStmt : Stmt { public string Name; public List<string> Columns; public Query Query; }
sealed class DropStmt : Stmt { public string Kind; public List<string> Names = new(); public string Table; }
sealed class RenameStmt : Stmt { public string OldName, NewName, Kind; }

// ---------- parser ----------

sealed class Parser
{
	// Words that end an expression or a clause, so they are never taken as an alias.
	static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase)
	{
		"ADD", "ALL", "ALTER", "AND", "AS", "ASC", "BEGIN", "BETWEEN", "BY", "CASE", "CHECK", "COLUMN", "COMMIT", "CONSTRAINT",
		"CREATE", "CROSS", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "END", "ESCAPE", "EXCEPT", "EXEC", "EXECUTE",
		"EXISTS", "FOR", "FROM", "FULL", "GO", "GROUP", "HAVING", "IF", "IN", "INDEX", "INNER", "INSERT", "INTERSECT", "INTO",
		"IS", "JOIN", "KEY", "LEFT", "LIKE", "NOT", "NULL", "ON", "OPTION", "OR", "ORDER", "OUTER", "PRIMARY", "PRINT",
		"RETURN", "RIGHT", "ROLLBACK", "SELECT", "SET", "TABLE", "THEN", "TOP", "TRUNCATE", "UNION", "UNIQUE", "UPDATE",
		"VALUES", "VIEW", "WHEN", "WHERE", "WHILE", "WITH",
	};

	readonly List<Token> _t;
	int _p;

	public Parser(string sql) { _t = Lexer.Read(sql); }

	Token Peek(int k = 0) => _t[Math.Min(_p + k, _t.Count - 1)];
	Token Next() => _t[Math.Min(_p++, _t.Count - 1)];
	bool AtEnd => Peek().Kind == Tok.End;
	bool Accept(string wordOrOp)
	{
		var t = Peek();
		if (t.Is(wordOrOp) || t.IsOp(wordOrOp)) { _p++; return true; }
		return false;
	}
	void Expect(string wordOrOp) { if (!Accept(wordOrOp)) throw Syntax(Peek()); }

	public static SqlError Syntax(Token t) =>
		t.Kind == Tok.Word && Reserved.Contains(t.Text) ? new SqlError(156, $"Incorrect syntax near the keyword '{t.Text}'.")
		: new SqlError(102, $"Incorrect syntax near '{t}'.");

	public List<Stmt> ParseBatch()
	{
		var list = new List<Stmt>();
		while (!AtEnd)
		{
			if (Accept(";")) continue;
			list.Add(ParseStatement());
		}
		return list;
	}

	Stmt ParseStatement()
	{
		var t = Peek();
		if (t.Is("IF"))
		{
			Next();
			var s = new IfStmt { Condition = ParseExpr(), Then = ParseStatement() };
			int save = _p;
			while (Accept(";")) { }
			if (Accept("ELSE")) s.Else = ParseStatement(); else _p = save;
			return s;
		}
		if (t.Is("BEGIN"))
		{
			Next();
			var b = new BlockStmt();
			while (!Accept("END"))
			{
				if (AtEnd) throw Syntax(Peek());
				if (Accept(";")) continue;
				b.Body.Add(ParseStatement());
			}
			return b;
		}
		if (t.Is("SELECT") || (t.IsOp("(") && StartsQuery(1))) return new QueryStmt { Query = ParseQuery() };
		if (t.Is("INSERT")) return ParseInsert();
		if (t.Is("UPDATE")) return ParseUpdate();
		if (t.Is("DELETE")) return ParseDelete();
		// TRUNCATE TABLE becomes the same node as a DELETE with no WHERE. In SQL Server it is a
		// separate operation: it resets an identity seed and is refused on a table referenced by a
		// foreign key.
		if (t.Is("TRUNCATE")) { Next(); Expect("TABLE"); return new DeleteStmt { Table = ParseObjectName() }; }
		if (t.Is("CREATE")) return ParseCreate();
		if (t.Is("ALTER")) return ParseAlter();
		if (t.Is("DROP")) return ParseDrop();
		if (t.Is("EXEC") || t.Is("EXECUTE")) return ParseExec();
		if (t.Is("SET")) return ParseSet();
		// Statements that SQL Server accepts, such as DECLARE, WITH for a common table expression,
		// WHILE, PRINT and MERGE, have no branch here and end with a syntax error.
		throw Syntax(t);
	}

	bool StartsQuery(int k)
	{
		while (Peek(k).IsOp("(")) k++;
		return Peek(k).Is("SELECT");
	}

	// ----- queries -----

	public Query ParseQuery()
	{
		var q = new Query();
		q.Terms.Add(ParseQueryTerm());
		while (Peek().Is("UNION") || Peek().Is("EXCEPT") || Peek().Is("INTERSECT"))
		{
			string op = Next().Text.ToUpperInvariant();
			if (op == "UNION" && Accept("ALL")) op = "UNION ALL";
			q.Ops.Add(op);
			q.Terms.Add(ParseQueryTerm());
		}
		// Only ORDER BY is read after the terms. OFFSET ... FETCH, which SQL Server accepts after
		// ORDER BY, is left behind and fails as a syntax error when parsing goes on.
		if (Peek().Is("ORDER") && Peek(1).Is("BY"))
		{
			_p += 2;
			do
			{
				var e = ParseExpr();
				bool desc = Accept("DESC");
				if (!desc) Accept("ASC");
				q.OrderBy.Add((e, desc));
			} while (Accept(","));
		}
		return q;
	}

	Select ParseQueryTerm()
	{
		if (Accept("("))
		{
			var inner = ParseQuery();
			Expect(")");
			return new Select { Inner = inner };
		}
		Expect("SELECT");
		var s = new Select();
		if (Accept("DISTINCT")) s.Distinct = true; else Accept("ALL");
		if (Accept("TOP"))
		{
			if (Accept("(")) { s.Top = ParseExpr(); Expect(")"); }
			else if (Peek().Kind == Tok.Number) s.Top = new Literal { Number = Next().Text };
			else throw Syntax(Peek());
			// SQL Server supports both TOP ... PERCENT and TOP ... WITH TIES. Here either one
			// raises error 40000.
			if (Peek().Is("PERCENT") || Peek().Is("WITH")) throw new SqlError(40000, "TOP ... " + Peek().Text + " is not supported by this stand-in.");
		}
		do s.Items.Add(ParseSelectItem()); while (Accept(","));
		if (Accept("INTO")) throw new SqlError(40000, "SELECT ... INTO is not supported by this stand-in.");
		if (Accept("FROM")) s.From = ParseFromList();
		if (Accept("WHERE")) s.Where = ParseExpr();
		if (Peek().Is("GROUP") && Peek(1).Is("BY"))
		{
			_p += 2;
			do s.GroupBy.Add(ParseExpr()); while (Accept(","));
		}
		if (Accept("HAVING")) s.Having = ParseExpr();
		return s;
	}

	(Expr, string) ParseSelectItem()
	{
		var t = Peek();
		if (t.IsOp("*")) { Next(); return (new StarRef(), null); }
		if ((t.Kind == Tok.Word || t.Kind == Tok.Name) && Peek(1).IsOp(".") && Peek(2).IsOp("*"))
		{
			_p += 3;
			return (new StarRef { Qualifier = t.Text }, null);
		}
		// alias = expression
		if ((t.Kind == Tok.Name || t.Kind == Tok.String || (t.Kind == Tok.Word && !Reserved.Contains(t.Text))) && Peek(1).IsOp("="))
		{
			_p += 2;
			return (ParseExpr(), t.Text);
		}
		var e = ParseExpr();
		return (e, ParseAlias(true));
	}

	string ParseAlias(bool stringAllowed)
	{
		if (Accept("AS"))
		{
			var a = Next();
			if (a.Kind == Tok.Word || a.Kind == Tok.Name || a.Kind == Tok.String) return a.Text;
			throw Syntax(a);
		}
		var t = Peek();
		if (t.Kind == Tok.Name || (t.Kind == Tok.Word && !Reserved.Contains(t.Text)) || (stringAllowed && t.Kind == Tok.String)) { _p++; return t.Text; }
		return null;
	}

	List<FromItem> ParseFromList()
	{
		var list = new List<FromItem>();
		do list.Add(ParseJoinedTable()); while (Accept(","));
		return list;
	}

	FromItem ParseJoinedTable()
	{
		var left = ParseTablePrimary();
		while (true)
		{
			string kind;
			if (Accept("JOIN")) kind = "JOIN";
			else if (Accept("INNER")) { Expect("JOIN"); kind = "JOIN"; }
			else if (Peek().Is("LEFT") || Peek().Is("RIGHT") || Peek().Is("FULL"))
			{
				kind = Next().Text.ToUpperInvariant() + " JOIN";
				Accept("OUTER");
				Expect("JOIN");
			}
			else if (Accept("CROSS")) { Expect("JOIN"); kind = "CROSS JOIN"; }
			else return left;
			var right = ParseTablePrimary();
			Expr on = null;
			if (kind != "CROSS JOIN") { Expect("ON"); on = ParseExpr(); }
			left = new JoinSource { Left = left, Right = right, Kind = kind, On = on };
		}
	}

	FromItem ParseTablePrimary()
	{
		if (Accept("("))
		{
			if (StartsQuery(0))
			{
				var q = ParseQuery();
				Expect(")");
				return new DerivedSource { Query = q, Alias = ParseAlias(false) };
			}
			var inner = ParseJoinedTable();
			Expect(")");
			return inner;
		}
		var ts = new TableSource { Name = ParseObjectName() };
		ts.Alias = ParseAlias(false);
		// The hints inside WITH (...) are passed over token by token and have no effect here. SQL
		// Server applies them to locking and access.
		if (Peek().Is("WITH") && Peek(1).IsOp("("))   // table hints such as WITH (NOLOCK)
		{
			_p += 2;
			while (!Accept(")")) Next();
		}
		return ts;
	}

	// A possibly qualified object name (db.dbo.T); the last part is the name.
	string ParseObjectName()
	{
		string name = ParseIdent();
		while (Peek().IsOp(".") && (Peek(1).Kind == Tok.Word || Peek(1).Kind == Tok.Name)) { _p++; name = ParseIdent(); }
		return name;
	}

	string ParseIdent()
	{
		var t = Next();
		if (t.Kind == Tok.Name || t.Kind == Tok.Word) return t.Text;
		throw Syntax(t);
	}

	// ----- expressions -----

	public Expr ParseExpr() => ParseOr();

	Expr ParseOr()
	{
		var l = ParseAnd();
		while (Accept("OR")) l = new Binary { Op = "OR", Left = l, Right = ParseAnd() };
		return l;
	}

	Expr ParseAnd()
	{
		var l = ParseNot();
		while (Accept("AND")) l = new Binary { Op = "AND", Left = l, Right = ParseNot() };
		return l;
	}

	Expr ParseNot()
	{
		if (Accept("NOT")) return new Unary { Op = "NOT", Operand = ParseNot() };
		return ParsePredicate();
	}

	Expr ParsePredicate()
	{
		var l = ParseAdditive();
		var t = Peek();
		if (t.Kind == Tok.Op && t.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "!<" or "!>")
		{
			Next();
			string op = t.Text switch { "!=" => "<>", "!<" => ">=", "!>" => "<=", _ => t.Text };
			return new Binary { Op = op, Left = l, Right = ParseAdditive() };
		}
		bool not = false;
		if (t.Is("NOT") && (Peek(1).Is("IN") || Peek(1).Is("LIKE") || Peek(1).Is("BETWEEN"))) { Next(); not = true; t = Peek(); }
		if (Accept("IN"))
		{
			Expect("(");
			var e = new InExpr { Operand = l, Not = not };
			if (Peek().Is("SELECT")) e.Query = ParseQuery();
			else { e.Values = new List<Expr>(); do e.Values.Add(ParseExpr()); while (Accept(",")); }
			Expect(")");
			return e;
		}
		if (Accept("LIKE"))
		{
			var e = new LikeExpr { Operand = l, Not = not, Pattern = ParseAdditive() };
			if (Accept("ESCAPE")) e.Escape = ParseAdditive();
			return e;
		}
		if (Accept("BETWEEN"))
		{
			var e = new BetweenExpr { Operand = l, Not = not, Low = ParseAdditive() };
			Expect("AND");
			e.High = ParseAdditive();
			return e;
		}
		if (Accept("IS"))
		{
			bool isNot = Accept("NOT");
			Expect("NULL");
			return new IsNullExpr { Operand = l, Not = isNot };
		}
		return l;
	}

	Expr ParseAdditive()
	{
		var l = ParseMultiplicative();
		while (Peek().Kind == Tok.Op && Peek().Text is "+" or "-" or "&" or "|" or "^")
			l = new Binary { Op = Next().Text, Left = l, Right = ParseMultiplicative() };
		return l;
	}

	Expr ParseMultiplicative()
	{
		var l = ParseUnary();
		while (Peek().Kind == Tok.Op && Peek().Text is "*" or "/" or "%")
			l = new Binary { Op = Next().Text, Left = l, Right = ParseUnary() };
		return l;
	}

	Expr ParseUnary()
	{
		if (Peek().Kind == Tok.Op && Peek().Text is "-" or "+" or "~")
			return new Unary { Op = Next().Text, Operand = ParseUnary() };
		return ParsePrimary();
	}

	Expr ParsePrimary()
	{
		var t = Next();
		switch (t.Kind)
		{
			case Tok.Number: return new Literal { Number = t.Text };
			case Tok.String: return new Literal { Text = t.Text };
			case Tok.Param: return new ParamRef { Name = t.Text };
			case Tok.Op when t.Text == "(":
				{
					if (Peek().Is("SELECT"))
					{
						var q = ParseQuery();
						Expect(")");
						return new SubqueryExpr { Query = q };
					}
					var e = ParseExpr();
					Expect(")");
					return e;
				}
			case Tok.Name: return ParseColumnRef(t);
			case Tok.Word: break;
			default: throw Syntax(t);
		}
		string w = t.Text.ToUpperInvariant();
		switch (w)
		{
			case "NULL": return new Literal { IsNull = true };
			case "EXISTS":
				{
					Expect("(");
					var q = ParseQuery();
					Expect(")");
					return new ExistsExpr { Query = q };
				}
			case "CASE":
				{
					var c = new CaseExpr();
					if (!Peek().Is("WHEN")) c.Operand = ParseExpr();
					while (Accept("WHEN"))
					{
						var when = ParseExpr();
						Expect("THEN");
						c.Whens.Add((when, ParseExpr()));
					}
					if (Accept("ELSE")) c.Else = ParseExpr();
					Expect("END");
					return c;
				}
			case "CAST":
				{
					Expect("(");
					var e = ParseExpr();
					Expect("AS");
					var type = ParseType(true);
					Expect(")");
					return new CastExpr { Operand = e, Type = type };
				}
			case "CONVERT":
				{
					Expect("(");
					var type = ParseType(true);
					Expect(",");
					var e = ParseExpr();
					if (Accept(",")) ParseExpr();   // style: not used by this project
					Expect(")");
					return new CastExpr { Operand = e, Type = type };
				}
			case "CURRENT_TIMESTAMP": return new FuncCall { Name = "GETDATE" };
		}
		if (Reserved.Contains(w) && !(w is "LEFT" or "RIGHT" && Peek().IsOp("("))) throw Syntax(t);
		if (Peek().IsOp("("))
		{
			Next();
			var f = new FuncCall { Name = w };
			if (Accept("*")) f.Star = true;
			else if (!Peek().IsOp(")"))
			{
				if (Accept("DISTINCT")) f.Distinct = true;
				do f.Args.Add(ParseExpr()); while (Accept(","));
			}
			Expect(")");
			return f;
		}
		return ParseColumnRef(t);
	}

	Expr ParseColumnRef(Token first)
	{
		var parts = new List<string> { first.Text };
		while (Peek().IsOp(".") && (Peek(1).Kind == Tok.Word || Peek(1).Kind == Tok.Name))
		{
			_p++;
			parts.Add(Next().Text);
		}
		return new ColumnRef { Name = parts[^1], Qualifier = parts.Count > 1 ? parts[^2] : null };
	}

	// type name with optional (n), (n,m) or (max); a string type without a length is 30 long in CAST, 1 long elsewhere.
	SqlType ParseType(bool inCast)
	{
		string name = ParseIdent();
		if (name.Equals("double", StringComparison.OrdinalIgnoreCase) && Accept("PRECISION")) name = "float";
		int len = 0;
		if (Accept("("))
		{
			if (Accept("MAX")) len = -1;
			else
			{
				var n = Next();
				if (n.Kind != Tok.Number) throw Syntax(n);
				len = int.Parse(n.Text, CultureInfo.InvariantCulture);
				// The scale of a (p,s) type is read and discarded, so only the precision reaches
				// SqlType. SQL Server keeps the scale, so decimal(10,2) holds two decimal places.
				if (Accept(",")) Next();
			}
			Expect(")");
		}
		var t = new SqlType(name, len);
		if (len == 0 && t.IsString && !t.IsLob) t = new SqlType(name, inCast ? 30 : 1);
		return t;
	}

	// ----- data changes -----

	Stmt ParseInsert()
	{
		Next();
		Accept("INTO");
		var s = new InsertStmt { Table = ParseObjectName() };
		if (Peek().IsOp("(") && !StartsQuery(1))
		{
			Next();
			s.Columns = new List<string>();
			do s.Columns.Add(ParseIdent()); while (Accept(","));
			Expect(")");
		}
		if (Accept("VALUES"))
		{
			s.Values = new List<List<Expr>>();
			do
			{
				Expect("(");
				var row = new List<Expr>();
				do row.Add(ParseExpr()); while (Accept(","));
				Expect(")");
				s.Values.Add(row);
			} while (Accept(","));
		}
		else if (Peek().Is("DEFAULT") && Peek(1).Is("VALUES")) { _p += 2; s.Values = new List<List<Expr>>(); }
		else s.Query = ParseQuery();
		return s;
	}

	Stmt ParseUpdate()
	{
		Next();
		var s = new UpdateStmt { Table = ParseObjectName() };
		Expect("SET");
		do
		{
			string col = ParseIdent();
			while (Accept(".")) col = ParseIdent();
			Expect("=");
			s.Sets.Add((col, ParseExpr()));
		} while (Accept(","));
		if (Accept("FROM")) s.From = ParseFromList();
		if (Accept("WHERE")) s.Where = ParseExpr();
		return s;
	}

	Stmt ParseDelete()
	{
		Next();
		Accept("FROM");
		var s = new DeleteStmt { Table = ParseObjectName() };
		if (Accept("FROM")) s.From = ParseFromList();
		if (Accept("WHERE")) s.Where = ParseExpr();
		return s;
	}

	Stmt ParseSet()
	{
		Next();
		// SET @variable = value, which SQL Server accepts, fails here because ParseIdent rejects a
		// parameter token. Only the SET option value form is read.
		var s = new SetStmt { Option = ParseIdent().ToUpperInvariant() };
		var value = new List<string>();
		while (!AtEnd && !Peek().IsOp(";") && (Peek().Kind == Tok.Number || (Peek().Kind == Tok.Word && !IsStatementStart(Peek())) || Peek().IsOp("-")))
			value.Add(Next().Text.ToUpperInvariant());
		s.Value = string.Join(" ", value);
		return s;
	}

	static bool IsStatementStart(Token t) =>
		t.Kind == Tok.Word && t.Text.ToUpperInvariant() is "SELECT" or "INSERT" or "UPDATE" or "DELETE" or "IF" or "BEGIN" or "END"
			or "ELSE" or "CREATE" or "DROP" or "ALTER" or "EXEC" or "EXECUTE" or "SET" or "TRUNCATE" or "COMMIT" or "ROLLBACK";

	// ----- schema -----

	Stmt ParseCreate()
	{
		Next();
		if (Accept("TABLE"))
		{
			var s = new CreateTableStmt { Table = ParseObjectName() };
			Expect("(");
			do
			{
				if (Accept("CONSTRAINT"))
				{
					string cname = ParseIdent();
					if (Peek().Is("PRIMARY")) { s.PkName = cname; s.PrimaryKey = ParseKeyColumns(); }
					else if (Peek().Is("UNIQUE")) { Next(); s.Uniques.Add(ParseNameList()); }
					else throw Syntax(Peek());
				}
				else if (Peek().Is("PRIMARY")) s.PrimaryKey = ParseKeyColumns();
				else if (Peek().Is("UNIQUE") && Peek(1).IsOp("(")) { Next(); s.Uniques.Add(ParseNameList()); }
				else s.Columns.Add(ParseColumnDef());
			} while (Accept(","));
			Expect(")");
			return s;
		}
		if (Peek().Is("VIEW"))
		{
			Next();
			var v = new CreateViewStmt { Name = ParseObjectName() };
			if (Peek().IsOp("(")) v.Columns = ParseNameList();
			Expect("AS");
			v.Query = ParseQuery();
			return v;
		}
		var ix = new CreateIndexStmt { Unique = Accept("UNIQUE") };
		if (!Accept("CLUSTERED")) Accept("NONCLUSTERED");
		Expect("INDEX");
		ix.Name = ParseIdent();
		Expect("ON");
		ix.Table = ParseObjectName();
		Expect("(");
		do
		{
			string c = ParseIdent();
			bool desc = Accept("DESC");
			if (!desc) Accept("ASC");
			ix.Columns.Add((c, desc));
		} while (Accept(","));
		Expect(")");
		return ix;
	}

	List<string> ParseKeyColumns()
	{
		Expect("PRIMARY");
		Expect("KEY");
		if (!Accept("CLUSTERED")) Accept("NONCLUSTERED");
		return ParseNameList();
	}

	List<string> ParseNameList()
	{
		Expect("(");
		var list = new List<string>();
		do
		{
			list.Add(ParseIdent());
			if (!Accept("ASC")) Accept("DESC");
		} while (Accept(","));
		Expect(")");
		return list;
	}

	ColumnDef ParseColumnDef()
	{
		var c = new ColumnDef { Name = ParseIdent(), Type = ParseType(false) };
		while (true)
		{
			// A constraint name is read and dropped. REFERENCES, CHECK, COLLATE or a FOREIGN KEY
			// clause end the column definition, and the statement then fails with a syntax error,
			// although SQL Server accepts all of them.
			if (Accept("NULL")) c.NotNull = false;
			else if (Peek().Is("NOT") && Peek(1).Is("NULL")) { _p += 2; c.NotNull = true; }
			else if (Peek().Is("PRIMARY"))
			{
				Next(); Expect("KEY");
				if (!Accept("CLUSTERED")) Accept("NONCLUSTERED");
				c.PrimaryKey = true;
			}
			else if (Accept("UNIQUE")) c.Unique = true;
			else if (Accept("DEFAULT")) c.Default = ParsePrimary();
			else if (Accept("CONSTRAINT")) ParseIdent();
			else if (Peek().Is("IDENTITY")) throw new SqlError(40000, "IDENTITY columns are not supported by this stand-in.");
			else return c;
		}
	}

	Stmt ParseAlter()
	{
		Next();
		Expect("TABLE");
		var s = new AlterTableStmt { Table = ParseObjectName() };
		if (Accept("ADD"))
		{
			s.Action = "ADD";
			do
			{
				if (Accept("CONSTRAINT"))
				{
					s.ConstraintName = ParseIdent();
					if (Peek().Is("PRIMARY")) { s.Action = "ADD PRIMARY KEY"; s.Names = ParseKeyColumns(); }
					else { Expect("UNIQUE"); s.Action = "ADD UNIQUE"; if (!Accept("CLUSTERED")) Accept("NONCLUSTERED"); s.Names = ParseNameList(); }
				}
				else s.Columns.Add(ParseColumnDef());
			} while (Accept(","));
			if (s.Action != "ADD" && s.Columns.Count > 0) throw new SqlError(40000, "ALTER TABLE ADD of columns and a constraint together is not supported by this stand-in.");
		}
		else if (Accept("ALTER"))
		{
			Expect("COLUMN");
			s.Action = "ALTER COLUMN";
			s.Columns.Add(ParseColumnDef());
		}
		else if (Accept("DROP"))
		{
			if (Accept("CONSTRAINT")) { s.Action = "DROP CONSTRAINT"; s.ConstraintName = ParseIdent(); }
			else
			{
				Accept("COLUMN");
				s.Action = "DROP COLUMN";
				do { Accept("COLUMN"); s.Names.Add(ParseIdent()); } while (Accept(","));
			}
		}
		else throw Syntax(Peek());
		return s;
	}

	Stmt ParseDrop()
	{
		Next();
		var s = new DropStmt();
		var kind = Next();
		if (!(kind.Is("TABLE") || kind.Is("VIEW") || kind.Is("INDEX"))) throw Syntax(kind);
		s.Kind = kind.Text.ToUpperInvariant();
		do
		{
			var parts = new List<string> { ParseIdent() };
			while (Accept(".")) parts.Add(ParseIdent());
			s.Names.Add(parts[^1]);
			if (s.Kind == "INDEX" && parts.Count > 1) s.Table = parts[^2];   // DROP INDEX T.I
			else if (s.Kind == "INDEX" && Accept("ON")) s.Table = ParseObjectName();
		} while (Accept(","));
		return s;
	}

	Stmt ParseExec()
	{
		Next();
		string proc = ParseObjectName();
		var args = new List<string>();
		if (!AtEnd && !Peek().IsOp(";"))
		{
			do
			{
				var a = Next();
				if (a.Kind is Tok.String or Tok.Word or Tok.Name) args.Add(a.Text);
				else throw Syntax(a);
			} while (Accept(","));
		}
		// Only sp_rename is executed, and any other procedure gets error 2812 as if it did not
		// exist. Arguments must be positional strings or names, so @objname = ... forms and
		// variables, which SQL Server accepts, give a syntax error.
		if (!proc.Equals("sp_rename", StringComparison.OrdinalIgnoreCase))
			throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
		if (args.Count < 2) throw new SqlError(201, "Procedure or function 'sp_rename' expects parameter '@newname', which was not supplied.");
		return new RenameStmt { OldName = args[0], NewName = args[1], Kind = args.Count > 2 ? args[2].ToUpperInvariant() : "OBJECT" };
	}
}
