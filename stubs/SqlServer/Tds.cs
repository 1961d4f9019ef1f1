// Part of the stand-in for Microsoft SQL Server: the TDS 7.4 protocol that System.Data.SqlClient speaks
// (login, SQL batches, sp_executesql calls, transactions, result sets, errors). Taken over from the
// working spike; see README.md for the protocol pitfalls met.
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

// Little-endian token/payload builder.
class TdsWriter
{
	public readonly MemoryStream Ms = new MemoryStream();
	public void U8(int v) => Ms.WriteByte((byte)v);
	public void U16(int v) { U8(v); U8(v >> 8); }
	public void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
	public void I32(int v) => U32((uint)v);
	public void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
	public void Bytes(byte[] b) => Ms.Write(b, 0, b.Length);
	public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public byte[] ToArray() => Ms.ToArray();
	public int Length => (int)Ms.Length;
}

// Little-endian payload reader.
class TdsReader
{
	public readonly byte[] B; public int P;
	public TdsReader(byte[] b, int p = 0) { B = b; P = p; }
	public bool Eof => P >= B.Length;
	public byte U8() => B[P++];
	public ushort U16() { var v = BitConverter.ToUInt16(B, P); P += 2; return v; }
	public uint U32() { var v = BitConverter.ToUInt32(B, P); P += 4; return v; }
	public ulong U64() { var v = BitConverter.ToUInt64(B, P); P += 8; return v; }
	public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, P, r, 0, n); P += n; return r; }
	public string Utf16(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
	public string BVarChar() => Utf16(U8());
	public string UsVarChar() => Utf16(U16());
}

// One client connection.
class Session
{
	const byte SQLBATCH = 1, RPC = 3, REPLY = 4, ATTENTION = 6, TRANSMGR = 14, LOGIN7 = 16, PRELOGIN = 18;
	public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
	readonly NetworkStream _ns; readonly string _dataDir; readonly int _id;
	Database _db;
	int _packetSize = 4096;
	byte _packetId;
	ulong _txDescriptor, _nextTx = 1;

	public Session(TcpClient c, string dataDir, int id) { _ns = c.GetStream(); _dataDir = dataDir; _id = id; }

	void Log(string s) { if (Program.Verbose) Console.WriteLine($"[{_id}] {s}"); }

	public void Run()
	{
		Log("connected");
		try
		{
			while (true)
			{
				var (type, status, payload) = ReadMessage();
				if (payload == null) { Log("disconnected"); break; }
				switch (type)
				{
					case PRELOGIN: HandlePrelogin(payload); break;
					case LOGIN7: HandleLogin(payload); break;
					case SQLBATCH: HandleBatch(payload); break;
					case RPC: HandleRpc(payload); break;
					case TRANSMGR: HandleTransMgr(payload); break;
					case ATTENTION:
						{
							// The reply to an attention is a DONE with the attention bit set. Each
							// request here is answered in full before the next is read, so nothing
							// is left to cancel, unlike SQL Server, which stops the running batch.
							var w = new TdsWriter(); Done(w, 0xFD, 0x20, 0, 0); Send(w); break;
						}
					default:
						{
							var e = new TdsWriter(); Error(e, 40000, $"packet type {type} not supported"); Done(e, 0xFD, 0x02, 0, 0); Send(e); break;
						}
				}
			}
		}
		finally { _db?.Dispose(); }
	}

	// ---------- packet layer ----------
	bool ReadExact(byte[] buf, int n)
	{
		int got = 0;
		while (got < n) { int r = _ns.Read(buf, got, n - got); if (r <= 0) return false; got += r; }
		return true;
	}

	(byte, byte, byte[]) ReadMessage()
	{
		var body = new MemoryStream(); var hdr = new byte[8]; byte type = 0, firstStatus = 0; bool first = true;
		while (true)
		{
			if (!ReadExact(hdr, 8)) return (0, 0, null);
			int len = (hdr[2] << 8) | hdr[3];
			var data = new byte[len - 8];
			if (!ReadExact(data, data.Length)) return (0, 0, null);
			if (first) { type = hdr[0]; firstStatus = hdr[1]; first = false; }
			body.Write(data, 0, data.Length);
			if ((hdr[1] & 0x01) != 0) return (type, firstStatus, body.ToArray());
		}
	}

	void Send(TdsWriter w, byte type = REPLY)
	{
		var data = w.ToArray(); int max = _packetSize - 8; int off = 0;
		do
		{
			int n = Math.Min(max, data.Length - off);
			bool last = off + n >= data.Length;
			var pkt = new byte[n + 8];
			pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
			pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
			pkt[4] = 0; pkt[5] = 51; pkt[6] = ++_packetId; pkt[7] = 0;
			Buffer.BlockCopy(data, off, pkt, 8, n);
			_ns.Write(pkt, 0, pkt.Length);
			off += n;
		} while (off < data.Length);
	}

	// ---------- PRELOGIN: no encryption ----------
	void HandlePrelogin(byte[] p)
	{
		// options: VERSION, ENCRYPTION (not supported), INSTOPT, MARS
		var opts = new (byte tok, byte[] val)[] {
			(0, new byte[] { 13, 0, 0x0F, 0xA1, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
		var w = new TdsWriter(); int dataOff = opts.Length * 5 + 1; var data = new TdsWriter();
		foreach (var (tok, val) in opts)
		{
			w.U8(tok); w.U8((dataOff + data.Length) >> 8); w.U8(dataOff + data.Length); w.U8(val.Length >> 8); w.U8(val.Length);
			data.Bytes(val);
		}
		w.U8(0xFF); w.Bytes(data.ToArray());
		Send(w);
	}

	// ---------- LOGIN7: the database named by Initial Catalog ----------
	void HandleLogin(byte[] p)
	{
		uint pktSize = BitConverter.ToUInt32(p, 8);
		string Str(int at) { int off = BitConverter.ToUInt16(p, at), cch = BitConverter.ToUInt16(p, at + 2); return Encoding.Unicode.GetString(p, off, cch * 2); }
		string db = Str(68);
		// An empty Initial Catalog means master here. SQL Server uses the login's default database
		// instead.
		if (db.Length == 0) db = "master";
		// The user name is only logged and no password is read, so any login is accepted as long
		// as the database opens. SQL Server authenticates it.
		Log($"LOGIN7 user={Str(40)} app={Str(48)} db={db}");
		if (pktSize >= 512 && pktSize <= 32767) _packetSize = (int)pktSize;
		var w = new TdsWriter();
		try
		{
			_db = Database.Open(_dataDir, db, false);
		}
		catch (SqlError e)
		{
			Console.WriteLine($"[{_id}] login refused: {e.Message}");
			Error(w, e.Number, e.Message, 11);
			Done(w, 0xFD, 0x02, 0, 0);
			Send(w);
			return;
		}
		EnvChange(w, 1, db, "master");
		EnvChangeBytes(w, 7, Collation, Array.Empty<byte>());
		var la = new TdsWriter();
		la.U8(1); la.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); la.BVarChar("Microsoft SQL Server"); la.Bytes(new byte[] { 13, 0, 0x0F, 0xA1 });
		w.U8(0xAD); w.U16(la.Length); w.Bytes(la.ToArray());
		EnvChange(w, 4, _packetSize.ToString(), _packetSize.ToString());
		Done(w, 0xFD, 0, 0, 0);
		Send(w);
	}

	static void EnvChange(TdsWriter w, int type, string nv, string ov)
	{
		var t = new TdsWriter(); t.U8(type); t.BVarChar(nv); t.BVarChar(ov);
		w.U8(0xE3); w.U16(t.Length); w.Bytes(t.ToArray());
	}
	static void EnvChangeBytes(TdsWriter w, int type, byte[] nv, byte[] ov)
	{
		var t = new TdsWriter(); t.U8(type); t.U8(nv.Length); t.Bytes(nv); t.U8(ov.Length); t.Bytes(ov);
		w.U8(0xE3); w.U16(t.Length); w.Bytes(t.ToArray());
	}
	public static void Done(TdsWriter w, byte token, int status, int curCmd, long rows)
	{
		w.U8(token); w.U16(status); w.U16(curCmd); w.U64((ulong)rows);
	}
	// ERROR token (0xAA), or INFO (0xAB) for class 10 and below.
	public static void Error(TdsWriter w, int number, string msg, byte cls = 16)
	{
		// The state is always 1, the server name is fixed and the line number is always 1. SQL
		// Server reports the real state and the batch line where the error occurred.
		var t = new TdsWriter(); t.I32(number); t.U8(1); t.U8(cls); t.UsVarChar(msg); t.BVarChar("SqlServer stand-in"); t.BVarChar(""); t.I32(1);
		w.U8(cls <= 10 ? 0xAB : 0xAA); w.U16(t.Length); w.Bytes(t.ToArray());
	}

	static void SkipAllHeaders(TdsReader r)
	{
		uint total = BitConverter.ToUInt32(r.B, r.P);
		if (total >= 4 && total <= r.B.Length - r.P) r.P += (int)total; // TDS 7.2+: ALL_HEADERS
	}

	// ---------- SQL batch ----------
	void HandleBatch(byte[] p)
	{
		var r = new TdsReader(p); SkipAllHeaders(r);
		string sql = Encoding.Unicode.GetString(p, r.P, p.Length - r.P);
		Log("SQLBATCH: " + sql);
		var w = new TdsWriter();
		Execute(w, sql, null, false);
		Send(w);
	}

	// ---------- RPC: sp_executesql with parameters ----------
	void HandleRpc(byte[] p)
	{
		var r = new TdsReader(p); SkipAllHeaders(r);
		var w = new TdsWriter();
		while (!r.Eof)
		{
			string proc; ushort nameLen = r.U16();
			// Only procedure id 10 is mapped to sp_executesql. Other numbered procedures that SQL
			// Server serves, such as sp_prepare or sp_execute, get error 2812 below.
			if (nameLen == 0xFFFF) { int pid = r.U16(); proc = pid == 10 ? "sp_executesql" : "procid:" + pid; }
			else proc = r.Utf16(nameLen);
			r.U16(); // option flags
			var pars = new List<(string Name, object Value)>();
			while (!r.Eof && r.B[r.P] != 0x80 && r.B[r.P] != 0xFF && r.B[r.P] != 0xFE)
			{
				string name = r.BVarChar(); r.U8(); // status
				var (val, _) = ReadTypedValue(r);
				pars.Add((name, val));
			}
			Log($"RPC {proc}: " + string.Join(", ", pars.Select(x => $"{x.Name}={Fmt(x.Value)}")));
			if (proc == "sp_executesql" && pars.Count >= 1)
				Execute(w, (string)pars[0].Value, pars.Skip(2).ToList(), true);
			else
			{
				Error(w, 2812, $"Could not find stored procedure '{proc}'.");
				Done(w, 0xFE, 0x02, 0, 0);
			}
			if (!r.Eof) { r.P++; }
		}
		Send(w);
	}

	static string Fmt(object v) => v == null ? "NULL" : v is string s ? "'" + (s.Length > 80 ? s[..80] + "..." : s) + "'" : v is byte[] b ? $"0x({b.Length} bytes)" : v.ToString();

	// Parses TYPE_INFO + value of an RPC parameter. Returns (value, type name).
	static (object, string) ReadTypedValue(TdsReader r)
	{
		byte t = r.U8();
		switch (t)
		{
			case 0x30: return (r.U8(), "tinyint");
			case 0x32: return (r.U8() != 0, "bit");
			case 0x34: return ((short)r.U16(), "smallint");
			case 0x38: return ((int)r.U32(), "int");
			case 0x7F: return ((long)r.U64(), "bigint");
			case 0x3E: return (BitConverter.ToDouble(r.Bytes(8)), "float");
			case 0x3B: return ((double)BitConverter.ToSingle(r.Bytes(4)), "real");
			case 0x3D: return (ReadDateTime8(r), "datetime");
			case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:
				{
					r.U8(); int len = r.U8(); if (len == 0) return (null, "n" + t);
					switch (t)
					{
						case 0x26: return (len == 1 ? r.U8() : len == 2 ? (short)r.U16() : len == 4 ? (int)r.U32() : (object)(long)r.U64(), "intn");
						case 0x68: return (r.U8() != 0, "bitn");
						case 0x6D: return (len == 4 ? BitConverter.ToSingle(r.Bytes(4)) : BitConverter.ToDouble(r.Bytes(8)), "fltn");
						case 0x6F:
							if (len == 8) return (ReadDateTime8(r), "datetimn");
							{ int days = r.U16(), mins = r.U16(); return (new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins), "smalldatetime"); }
						case 0x24: return (new Guid(r.Bytes(16)), "uniqueidentifier");
						case 0x6E:
							if (len == 4) return ((decimal)(int)r.U32() / 10000m, "smallmoney");
							{ long hi = (int)r.U32(), lo = r.U32(); return ((decimal)((hi << 32) | lo) / 10000m, "money"); }
					}
					break;
				}
			case 0x6A: case 0x6C:
				{
					r.U8(); byte prec = r.U8(), scale = r.U8(); int len = r.U8(); if (len == 0) return (null, "decimal");
					byte sign = r.U8(); var mag = r.Bytes(len - 1);
					var bi = new System.Numerics.BigInteger(mag, isUnsigned: true);
					decimal d = (decimal)bi; for (int i = 0; i < scale; i++) d /= 10m;
					return (sign == 1 ? d : -d, $"decimal({prec},{scale})");
				}
			case 0x28: { int len = r.U8(); if (len == 0) return (null, "date"); return (new DateTime(1, 1, 1).AddDays(ReadU24(r)), "date"); }
			case 0x29: case 0x2A: case 0x2B:
				{
					byte scale = r.U8(); int len = r.U8(); if (len == 0) return (null, "time/dt2");
					int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
					var tb = r.Bytes(tlen); ulong ticks = 0; for (int i = tlen - 1; i >= 0; i--) ticks = (ticks << 8) | tb[i];
					for (int i = scale; i < 7; i++) ticks *= 10;
					if (t == 0x29) return (new TimeSpan((long)ticks), "time");
					var dt = new DateTime(1, 1, 1).AddDays(ReadU24(r)).AddTicks((long)ticks);
					if (t == 0x2B) { short off = (short)r.U16(); return (new DateTimeOffset(dt.AddMinutes(off), TimeSpan.FromMinutes(off)), "datetimeoffset"); }
					return (dt, "datetime2");
				}
			case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
				{
					int max = r.U16(); bool isChar = t != 0xA5 && t != 0xAD; if (isChar) r.Bytes(5);
					byte[] data;
					if (max == 0xFFFF) data = ReadPlp(r);
					else { int len = r.U16(); data = len == 0xFFFF ? null : r.Bytes(len); }
					string tn = t switch { 0xE7 => "nvarchar", 0xEF => "nchar", 0xA7 => "varchar", 0xAF => "char", 0xA5 => "varbinary", _ => "binary" } + (max == 0xFFFF ? "(max)" : $"({max})");
					if (data == null) return (null, tn);
					if (t == 0xE7 || t == 0xEF) return (Encoding.Unicode.GetString(data), tn);
					if (isChar) return (Encoding.Latin1.GetString(data), tn);
					return (data, tn);
				}
			case 0x63: case 0x23: case 0x22:
				{
					r.U32(); if (t != 0x22) r.Bytes(5);
					uint len = r.U32(); if (len == 0xFFFFFFFF) return (null, "text");
					var data = r.Bytes((int)len);
					return (t == 0x63 ? Encoding.Unicode.GetString(data) : t == 0x23 ? Encoding.Latin1.GetString(data) : data, t == 0x63 ? "ntext" : t == 0x23 ? "text" : "image");
				}
		}
		throw new SqlError(8016, $"unsupported RPC parameter type 0x{t:X2}");
	}

	static int ReadU24(TdsReader r) { int a = r.U8(), b = r.U8(), c = r.U8(); return a | (b << 8) | (c << 16); }
	static DateTime ReadDateTime8(TdsReader r)
	{
		int days = (int)r.U32(); uint t300 = r.U32();
		return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(t300 * (10_000_000.0 / 300)));
	}
	static byte[] ReadPlp(TdsReader r)
	{
		ulong total = r.U64(); if (total == ulong.MaxValue) return null;
		var ms = new MemoryStream();
		while (true) { uint n = r.U32(); if (n == 0) break; ms.Write(r.B, r.P, (int)n); r.P += (int)n; }
		return ms.ToArray();
	}

	// ---------- transaction manager ----------
	void HandleTransMgr(byte[] p)
	{
		var r = new TdsReader(p); SkipAllHeaders(r);
		int req = r.U16(); var w = new TdsWriter();
		try
		{
			switch (req)
			{
				case 5: // TM_BEGIN_XACT
					r.U8(); r.BVarChar();
					Log("BEGIN TRANSACTION");
					_db.Begin();
					_txDescriptor = _nextTx++;
					EnvChangeBytes(w, 8, BitConverter.GetBytes(_txDescriptor), Array.Empty<byte>());
					break;
				case 7: case 8: // TM_COMMIT_XACT / TM_ROLLBACK_XACT
					{
						// The transaction name is read and ignored, so a rollback always ends the
						// whole transaction here. SQL Server can instead roll back to a named
						// savepoint.
						r.BVarChar(); int flags = r.Eof ? 0 : r.U8();
						Log(req == 7 ? "COMMIT" : "ROLLBACK");
						if (req == 7) _db.Commit(); else _db.Rollback();
						EnvChangeBytes(w, req == 7 ? 9 : 10, Array.Empty<byte>(), BitConverter.GetBytes(_txDescriptor));
						_txDescriptor = 0;
						if ((flags & 1) != 0) // begin a new one straight away
						{
							_db.Begin(); _txDescriptor = _nextTx++;
							EnvChangeBytes(w, 8, BitConverter.GetBytes(_txDescriptor), Array.Empty<byte>());
						}
						break;
					}
				// Only begin, commit and rollback are handled. Savepoint and
				// distributed-transaction requests, which SQL Server serves, end in error 40001
				// here.
				default: throw new SqlError(40001, $"transaction manager request {req} not supported");
			}
			Done(w, 0xFD, 0, 0, 0);
		}
		catch (Exception e)
		{
			var se = Database.Map(e);
			Console.WriteLine($"[{_id}] error {se.Number}: {se.Message}");
			Error(w, se.Number, se.Message); Done(w, 0xFD, 0x02, 0, 0);
		}
		Send(w);
	}

	// ---------- execution ----------
	void Execute(TdsWriter w, string sql, List<(string Name, object Value)> pars, bool rpc)
	{
		var sink = new TdsSink(w, rpc, _db);
		try
		{
			_db.ExecuteBatch(sql, pars, sink);
			sink.Finish();
		}
		catch (Exception e)
		{
			var se = Database.Map(e);
			if (se.Number == 50000 && Program.Verbose) Console.WriteLine(e);
			Console.WriteLine($"[{_id}] error {se.Number}: {se.Message}\n    in: {(sql.Length > 2000 ? sql[..2000] + "..." : sql)}");
			sink.Fail(se);
		}
	}
}

// Writes what a batch produces as TDS tokens.
class TdsSink : IResultSink
{
	enum Kind { Int1, Int2, Int4, Int8, Bit, Flt4, Flt8, DateTime, NVarChar, NVarCharMax, VarBinaryMax, Guid }

	readonly TdsWriter _w; readonly bool _rpc; readonly Database _db;
	Kind[] _kinds;

	public TdsSink(TdsWriter w, bool rpc, Database db) { _w = w; _rpc = rpc; _db = db; }

	byte DoneToken => _rpc ? (byte)0xFF : (byte)0xFD;

	public void Done(byte command, long count, bool hasCount) => Session.Done(_w, DoneToken, 0x01 | (hasCount ? 0x10 : 0), command, count);

	public void Info(int number, string message) => Session.Error(_w, number, message, 10);

	public void Finish()
	{
		if (_rpc) { _w.U8(0x79); _w.I32(0); Session.Done(_w, 0xFE, 0, 0xE0, 0); }
		else Session.Done(_w, 0xFD, 0, 0, 0);
	}

	public void Fail(SqlError e)
	{
		Session.Error(_w, e.Number, e.Message);
		if (_rpc) { Session.Done(_w, 0xFF, 0x02, 0, 0); _w.U8(0x79); _w.I32(0); Session.Done(_w, 0xFE, 0x02, 0, 0); }
		else Session.Done(_w, 0xFD, 0x02, 0, 0);
	}

	static Kind KindOf(SqlType t)
	{
		switch (t.Name)
		{
			case "tinyint": return Kind.Int1;
			case "smallint": return Kind.Int2;
			case "int": return Kind.Int4;
			case "bigint": return Kind.Int8;
			case "bit": return Kind.Bit;
			case "real": return Kind.Flt4;
		}
		if (t.IsFloat) return Kind.Flt8;
		// Every type that IsDate accepts goes out as an 8-byte datetime with 1/300-second steps,
		// and every string type goes out as nvarchar with one fixed collation. SQL Server sends
		// date, datetime2, varchar and the like as their own TDS types.
		if (t.IsDate) return Kind.DateTime;
		if (t.IsGuid) return Kind.Guid;
		if (t.IsBinary) return Kind.VarBinaryMax;
		return t.Length > 0 && t.Length <= 4000 ? Kind.NVarChar : Kind.NVarCharMax;
	}

	public void Columns(OutColumn[] cols, SqliteDataReader rd)
	{
		var w = _w;
		_kinds = cols.Select(c => KindOf(c.Type)).ToArray();
		w.U8(0x81); w.U16(cols.Length);
		for (int i = 0; i < cols.Length; i++)
		{
			// Every column is flagged as nullable whatever the real schema says. SQL Server
			// reports each column's actual nullability.
			w.U32(0); w.U16(0x0001 | 0x0008); // UserType, Flags: nullable, updateable unknown
			switch (_kinds[i])
			{
				case Kind.Int1: w.U8(0x26); w.U8(1); break;
				case Kind.Int2: w.U8(0x26); w.U8(2); break;
				case Kind.Int4: w.U8(0x26); w.U8(4); break;
				case Kind.Int8: w.U8(0x26); w.U8(8); break;
				case Kind.Bit: w.U8(0x68); w.U8(1); break;
				case Kind.Flt4: w.U8(0x6D); w.U8(4); break;
				case Kind.Flt8: w.U8(0x6D); w.U8(8); break;
				case Kind.DateTime: w.U8(0x6F); w.U8(8); break;
				case Kind.Guid: w.U8(0x24); w.U8(16); break;
				case Kind.NVarChar: w.U8(0xE7); w.U16(cols[i].Type.Length * 2); w.Bytes(Session.Collation); break;
				case Kind.NVarCharMax: w.U8(0xE7); w.U16(0xFFFF); w.Bytes(Session.Collation); break;
				case Kind.VarBinaryMax: w.U8(0xA5); w.U16(0xFFFF); break;
			}
			w.BVarChar(cols[i].Name);
		}
		if (_db.Browse) WriteBrowseInfo(w, rd);
	}

	public void Row(OutColumn[] cols, object[] values)
	{
		var w = _w;
		w.U8(0xD1);
		for (int i = 0; i < values.Length; i++)
		{
			object v = values[i];
			switch (_kinds[i])
			{
				case Kind.Int1: if (v == null) w.U8(0); else { w.U8(1); w.U8((byte)v); } break;
				case Kind.Int2: if (v == null) w.U8(0); else { w.U8(2); w.U16((short)v); } break;
				case Kind.Int4: if (v == null) w.U8(0); else { w.U8(4); w.I32((int)v); } break;
				case Kind.Int8: if (v == null) w.U8(0); else { w.U8(8); w.U64((ulong)(long)v); } break;
				case Kind.Bit: if (v == null) w.U8(0); else { w.U8(1); w.U8((bool)v ? 1 : 0); } break;
				case Kind.Flt4: if (v == null) w.U8(0); else { w.U8(4); w.Bytes(BitConverter.GetBytes((float)v)); } break;
				case Kind.Flt8: if (v == null) w.U8(0); else { w.U8(8); w.Bytes(BitConverter.GetBytes((double)v)); } break;
				case Kind.DateTime:
					{
						if (v == null) { w.U8(0); break; }
						var d = (DateTime)v;
						w.U8(8); w.I32((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays);
						w.U32((uint)Math.Round((d - d.Date).Ticks * 300.0 / TimeSpan.TicksPerSecond));
						break;
					}
				case Kind.Guid: if (v == null) w.U8(0); else { w.U8(16); w.Bytes(((Guid)v).ToByteArray()); } break;
				case Kind.NVarChar:
					if (v == null) { w.U16(0xFFFF); break; }
					{
						var b = Encoding.Unicode.GetBytes((string)v);
						if (b.Length > cols[i].Type.Length * 2) b = b[..(cols[i].Type.Length * 2)];
						w.U16(b.Length); w.Bytes(b);
					}
					break;
				case Kind.NVarCharMax: WritePlp(w, v == null ? null : Encoding.Unicode.GetBytes((string)v)); break;
				case Kind.VarBinaryMax: WritePlp(w, (byte[])v); break;
			}
		}
	}

	static void WritePlp(TdsWriter w, byte[] b)
	{
		if (b == null) { w.U64(ulong.MaxValue); return; }
		w.U64((ulong)b.Length);
		if (b.Length > 0) { w.U32((uint)b.Length); w.Bytes(b); }
		w.U32(0);
	}

	// TABNAME + COLINFO tokens (browse mode, used by CommandBehavior.KeyInfo / SqlCommandBuilder).
	static void WriteBrowseInfo(TdsWriter w, SqliteDataReader rd)
	{
		var schema = rd.GetSchemaTable(); var tables = new List<string>(); var ci = new TdsWriter();
		foreach (System.Data.DataRow row in schema.Rows)
		{
			string table = row["BaseTableName"] as string, baseCol = row["BaseColumnName"] as string, name = (string)row["ColumnName"];
			bool expr = string.IsNullOrEmpty(table) || string.IsNullOrEmpty(baseCol);
			bool key = !expr && row["IsKey"] is bool k && k;
			int tnum = 0; if (!expr) { tnum = tables.IndexOf(table) + 1; if (tnum == 0) { tables.Add(table); tnum = tables.Count; } }
			bool diff = !expr && baseCol != name;
			ci.U8((int)row["ColumnOrdinal"] + 1); ci.U8(tnum); ci.U8((expr ? 0x04 : 0) | (key ? 0x08 : 0) | (diff ? 0x20 : 0));
			if (diff) ci.BVarChar(baseCol);
		}
		var tn = new TdsWriter(); foreach (var t in tables) { tn.U8(1); tn.UsVarChar(t); }
		w.U8(0xA4); w.U16(tn.Length); w.Bytes(tn.ToArray());
		w.U8(0xA5); w.U16(ci.Length); w.Bytes(ci.ToArray());
	}

}
