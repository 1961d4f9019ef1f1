// Stand-in for Microsoft SQL Server, which cannot be had here. The project's code talks to SQL Server
// through System.Data.SqlClient (012's CNorleraConnection and friends); this program answers in its
// place: it speaks TDS 7.4 on 127.0.0.1 and keeps each database in a SQLite file DATA/<name>.db
// (Microsoft.Data.Sqlite), translating the T-SQL this code sends. See README.md.
//
//   SqlServer --port N --data DIR [-v]             serve; the database is the login's Initial Catalog
//   SqlServer --data DIR --script DBNAME FILE.sql  run a T-SQL script (batches split by GO lines)
//                                                  into DIR/DBNAME.db, creating it if missing, and exit
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Program
{
	public static bool Verbose;

	static int Main(string[] args)
	{
		int port = 0;
		string data = null, scriptDb = null, scriptFile = null;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--port" when i + 1 < args.Length: port = int.Parse(args[++i]); break;
				case "--data" when i + 1 < args.Length: data = args[++i]; break;
				case "--script" when i + 2 < args.Length: scriptDb = args[++i]; scriptFile = args[++i]; break;
				case "-v": Verbose = true; break;
				default: return Usage();
			}
		}
		if (data == null || (scriptDb == null && port == 0)) return Usage();
		Directory.CreateDirectory(data);
		return scriptDb != null ? RunScript(data, scriptDb, scriptFile) : Serve(port, data);
	}

	static int Usage()
	{
		Console.Error.WriteLine("usage: SqlServer --port N --data DIR [-v]\n       SqlServer --data DIR --script DBNAME FILE.sql");
		return 2;
	}

	static int Serve(int port, string data)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, databases in {Path.GetFullPath(data)}");
		int id = 0;
		while (true)
		{
			var client = listener.AcceptTcpClient();
			client.NoDelay = true;
			int sid = ++id;
			new Thread(() =>
			{
				try { new Session(client, data, sid).Run(); }
				catch (Exception e) { Console.WriteLine($"[{sid}] session ended: {e.GetType().Name}: {e.Message}"); }
				finally { client.Close(); }
			}) { IsBackground = true }.Start();
		}
	}

	// The whole script runs in one transaction: it either all goes in or the database is left as it was.
	static int RunScript(string data, string dbName, string file)
	{
		string text = File.ReadAllText(file);
		var batches = Regex.Split(text, @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
		using var db = Database.Open(data, dbName, true);
		var sink = new ConsoleSink();
		db.Begin();
		int line = 1;
		foreach (var batch in batches)
		{
			try
			{
				if (batch.Trim().Length > 0) db.ExecuteBatch(batch, null, sink);
			}
			catch (Exception e)
			{
				var se = Database.Map(e);
				db.Rollback();
				Console.Error.WriteLine($"Msg {se.Number}: {se.Message}\n  in the batch starting at line {line} of {file}; nothing was written.");
				return 1;
			}
			line += batch.Count(c => c == '\n') + 1;
		}
		db.Commit();
		Console.WriteLine($"{file}: {sink.Statements} statements run into {Path.Combine(data, dbName + ".db")}");
		return 0;
	}
}

// Script mode: result sets are printed, counts tallied.
class ConsoleSink : IResultSink
{
	public int Statements;
	public void Columns(OutColumn[] cols, SqliteDataReader reader) => Console.WriteLine(string.Join("\t", cols.Select(c => c.Name)));
	public void Row(OutColumn[] cols, object[] values) => Console.WriteLine(string.Join("\t", values.Select(v => v is DateTime d ? d.ToString(Values.DateFormat) : v?.ToString() ?? "NULL")));
	public void Done(byte command, long count, bool hasCount) => Statements++;
	public void Info(int number, string message) { }
}
