// Stand-in for Microsoft SQL Server: one client connection (PRELOGIN, LOGIN7, SQL batches, RPC
// sp_executesql, transaction manager requests, attention), run on a PostgreSQL connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
	public class TdsSession
	{
		private Stream _stream;
		private int _packetSize = 4096;
		private string _user;
		private string _password;
		private string _database;
		private NpgsqlConnection _connection;
		private NpgsqlTransaction _transaction;
		private long _transactionId;
		private TSqlBatch _batch;

		public TdsSession(Stream stream)
		{
			_stream = stream;
		}

		public NpgsqlConnection Connection
		{
			get { return _connection; }
		}

		public NpgsqlTransaction Transaction
		{
			get { return _transaction; }
		}

		public string Database
		{
			get { return _database; }
		}

		public void Run()
		{
			try
			{
				while (true)
				{
					int type;
					int status;
					byte[] message = ReadMessage(out type, out status);
					if (message == null)
					{
						return;
					}
					// A reset keeps the current database in this stub; SQL Server's reset also
					// returns to the login's database.
					if ((status & 0x18) != 0)
					{
						ResetConnection();
					}
					switch (type)
					{
						case 0x12:
							Prelogin();
							break;
						case 0x10:
							if (!Login(message))
							{
								return;
							}
							break;
						case 0x01:
							SqlBatch(message);
							break;
						case 0x03:
							Rpc(message);
							break;
						case 0x0E:
							TransactionRequest(message);
							break;
						case 0x06:
							// This only acknowledges the attention and cancels nothing, unlike SQL
							// Server, which stops the running request.
							TdsWriter attention = new TdsWriter();
							attention.Done(TdsWriter.TokenDone, TdsWriter.DoneAttention, 0, 0);
							attention.Send(_stream, _packetSize);
							break;
						default:
							TdsWriter unknown = new TdsWriter();
							unknown.Error(40000, 1, 16, "Unsupported TDS request type " + type + ".", 0);
							unknown.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
							unknown.Send(_stream, _packetSize);
							break;
					}
				}
			}
			finally
			{
				if (_connection != null)
				{
					_connection.Dispose();
				}
			}
		}

		private byte[] ReadMessage(out int type, out int status)
		{
			MemoryStream message = new MemoryStream();
			type = 0;
			status = 0;
			byte[] header = new byte[8];
			bool first = true;
			while (true)
			{
				if (!ReadFully(header, 8))
				{
					return null;
				}
				if (first)
				{
					type = header[0];
					status = header[1];
					first = false;
				}
				int length = (header[2] << 8) | header[3];
				byte[] body = new byte[length - 8];
				if (!ReadFully(body, body.Length))
				{
					return null;
				}
				message.Write(body, 0, body.Length);
				if ((header[1] & 0x01) != 0)
				{
					return message.ToArray();
				}
			}
		}

		private bool ReadFully(byte[] buffer, int count)
		{
			int offset = 0;
			while (offset < count)
			{
				int read = _stream.Read(buffer, offset, count - offset);
				if (read <= 0)
				{
					return false;
				}
				offset += read;
			}
			return true;
		}

		private void Prelogin()
		{
			// VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
			byte[][] options = new byte[][] {
				new byte[] { 11, 0, 0x08, 0x34, 0, 0 },
				new byte[] { 0x02 },
				new byte[] { 0x00 },
				new byte[] { 0, 0, 0, 0 },
				new byte[] { 0x00 } };
			TdsWriter w = new TdsWriter();
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				w.Byte(i);
				w.Byte(offset >> 8);
				w.Byte(offset);
				w.Byte(0);
				w.Byte(options[i].Length);
				offset += options[i].Length;
			}
			w.Byte(0xFF);
			for (int i = 0; i < options.Length; i++)
			{
				w.Bytes(options[i]);
			}
			w.Send(_stream, _packetSize);
		}

		private bool Login(byte[] message)
		{
			TdsReader r = new TdsReader(message, 4);
			byte[] version = r.Bytes(4);
			int packetSize = r.Int();
			_user = LoginString(message, 40, false);
			_password = LoginString(message, 44, true);
			string database = LoginString(message, 68, false);
			int sspiLength = BitConverter.ToUInt16(message, 80);
			TdsWriter w = new TdsWriter();
			if (sspiLength > 0 || _user.Length == 0)
			{
				return LoginFailed(w, 18452, "Login failed. The login is from an untrusted domain and cannot be used with Windows authentication.");
			}
			if (database.Length == 0)
			{
				database = "master";
			}
			string error = OpenDatabase(database);
			if (error != null)
			{
				if (error.Length == 0)
				{
					return LoginFailed(w, 18456, "Login failed for user '" + _user + "'.");
				}
				return LoginFailed(w, 4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
			}
			if (packetSize >= 512 && packetSize <= 32767)
			{
				_packetSize = packetSize;
			}
			w.EnvChange(1, _database, "master");
			w.EnvChangeBinary(7, TdsWriter.Collation, new byte[0]);
			w.EnvChange(2, "us_english", "");
			w.EnvChange(4, _packetSize.ToString(), "4096");
			// TDS version in network order: the client's request as given
			w.LoginAck(new byte[] { version[3], version[2], version[1], version[0] }, "Microsoft SQL Server");
			w.Done(TdsWriter.TokenDone, TdsWriter.DoneFinal, 0, 0);
			w.Send(_stream, _packetSize);
			_batch = new TSqlBatch(this);
			return true;
		}

		private bool LoginFailed(TdsWriter w, int number, string text)
		{
			w.Error(number, 1, 14, text, 1);
			w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
			w.Send(_stream, _packetSize);
			return false;
		}

		private static string LoginString(byte[] message, int at, bool password)
		{
			int offset = BitConverter.ToUInt16(message, at);
			int length = BitConverter.ToUInt16(message, at + 2) * 2;
			byte[] value = new byte[length];
			Array.Copy(message, offset, value, 0, length);
			if (password)
			{
				for (int i = 0; i < length; i++)
				{
					int b = value[i] ^ 0xA5;
					value[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
				}
			}
			return Encoding.Unicode.GetString(value);
		}

		/// <summary>
		/// Connects to the PostgreSQL database of this name (found case-insensitively; master is postgres)
		/// with the client's login. Returns null on success, "" when the login fails, else the error.
		/// </summary>
		public string OpenDatabase(string name)
		{
			string pgName = name;
			string lower = name.ToLowerInvariant();
			// tempdb, model and msdb all open the postgres database and report as master in this
			// stub, unlike SQL Server, where each is its own database.
			if (lower == "master" || lower == "tempdb" || lower == "model" || lower == "msdb")
			{
				pgName = "postgres";
			}
			NpgsqlConnection connection = null;
			try
			{
				connection = Connect("postgres");
				if (pgName != "postgres")
				{
					NpgsqlCommand find = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower(@name) AND NOT datistemplate", connection);
					find.Parameters.AddWithValue("name", pgName);
					object found = find.ExecuteScalar();
					if (found == null)
					{
						connection.Dispose();
						return "not found";
					}
					connection.Dispose();
					pgName = (string)found;
					connection = Connect(pgName);
				}
			}
			catch (PostgresException e)
			{
				if (connection != null)
				{
					connection.Dispose();
				}
				return e.SqlState.StartsWith("28") ? "" : e.MessageText;
			}
			if (_connection != null)
			{
				_connection.Dispose();
			}
			_connection = connection;
			_transaction = null;
			_database = pgName == "postgres" ? "master" : pgName;
			return null;
		}

		/// <summary>A second connection to the session's database, for catalog look-ups while a result is open.</summary>
		public NpgsqlConnection OpenCatalogConnection()
		{
			return Connect(_connection.Database);
		}

		private NpgsqlConnection Connect(string database)
		{
			NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();
			builder.Host = Program.PostgresHost;
			builder.Port = Program.PostgresPort;
			builder.Username = _user;
			builder.Password = _password;
			builder.Database = database;
			builder.Enlist = false;
			builder.MaxAutoPrepare = 0;
			NpgsqlConnection connection = new NpgsqlConnection(builder.ConnectionString);
			connection.Open();
			return connection;
		}

		private void ResetConnection()
		{
			if (_transaction != null)
			{
				try
				{
					_transaction.Rollback();
				}
				catch (Exception)
				{
				}
				_transaction = null;
			}
			if (_batch != null)
			{
				_batch = new TSqlBatch(this);
			}
		}

		private void SqlBatch(byte[] message)
		{
			TdsReader r = new TdsReader(message, 0);
			r.SkipAllHeaders();
			string sql = Encoding.Unicode.GetString(message, r.Position, message.Length - r.Position);
			TdsWriter w = new TdsWriter();
			bool ok = _batch.Execute(sql, null, w, TdsWriter.TokenDone);
			w.Done(TdsWriter.TokenDone, ok ? TdsWriter.DoneFinal : TdsWriter.DoneError, 0, 0);
			w.Send(_stream, _packetSize);
		}

		private void Rpc(byte[] message)
		{
			TdsReader r = new TdsReader(message, 0);
			r.SkipAllHeaders();
			int nameLength = r.UShort();
			string procedure;
			if (nameLength == 0xFFFF)
			{
				int id = r.UShort();
				procedure = id == 10 ? "sp_executesql" : "#" + id;
			}
			else
			{
				procedure = r.Unicode(nameLength);
			}
			r.UShort();
			TdsWriter w = new TdsWriter();
			bool ok;
			// Only sp_executesql runs in this stub. Any other procedure, including the other
			// numbered system procedures, fails with error 2812, where SQL Server would run it.
			if (procedure.ToLowerInvariant() != "sp_executesql")
			{
				w.Error(2812, 62, 16, "Could not find stored procedure '" + procedure + "'.", 1);
				ok = false;
			}
			else
			{
				List<NpgsqlParameter> parameters = new List<NpgsqlParameter>();
				try
				{
					while (!r.AtEnd)
					{
						string name = r.BVarChar();
						// Status flags are ignored, so output parameters never come back, unlike
						// SQL Server, which returns them.
						r.Byte();
						parameters.Add(RpcParameters.Read(r, name));
					}
				}
				catch (InvalidDataException e)
				{
					w.Error(8016, 1, 16, e.Message, 1);
					parameters = null;
				}
				ok = parameters != null;
				if (ok)
				{
					string sql = parameters.Count > 0 && parameters[0].Value is string ? (string)parameters[0].Value : "";
					ok = _batch.Execute(sql, parameters.Count > 2 ? parameters.GetRange(2, parameters.Count - 2) : null, w, TdsWriter.TokenDoneInProc);
				}
			}
			w.Byte(0x79);
			w.Int(ok ? 0 : -6);
			w.Done(TdsWriter.TokenDoneProc, ok ? TdsWriter.DoneFinal : TdsWriter.DoneError, 0, 0);
			w.Send(_stream, _packetSize);
		}

		private void TransactionRequest(byte[] message)
		{
			TdsReader r = new TdsReader(message, 0);
			r.SkipAllHeaders();
			int request = r.UShort();
			TdsWriter w = new TdsWriter();
			try
			{
				if (request == 5)
				{
					// A begin inside an open transaction only hands out a new descriptor in this
					// stub. The isolation level and name after the request are not read.
					if (_transaction == null)
					{
						_transaction = _connection.BeginTransaction();
					}
					_transactionId++;
					w.EnvChangeBinary(8, BitConverter.GetBytes(_transactionId), new byte[0]);
				}
				else if (request == 7 || request == 8)
				{
					if (_transaction != null)
					{
						if (request == 7)
						{
							_transaction.Commit();
						}
						else
						{
							_transaction.Rollback();
						}
						_transaction = null;
					}
					w.EnvChangeBinary(request == 7 ? 9 : 10, new byte[0], BitConverter.GetBytes(_transactionId));
				}
				else if (request == 9)
				{
					// save point: the stand-in runs each statement of a transaction under its own save point
				}
				w.Done(TdsWriter.TokenDone, TdsWriter.DoneFinal, 0, 0);
			}
			catch (PostgresException e)
			{
				_transaction = null;
				TSqlBatch.WriteError(w, e);
				w.Done(TdsWriter.TokenDone, TdsWriter.DoneError, 0, 0);
			}
			w.Send(_stream, _packetSize);
		}
	}

	/// <summary>Decodes the typed parameters of an RPC request into PostgreSQL parameters.</summary>
	public class RpcParameters
	{
		// varchar and text values come in the code page of the server's collation
		private static readonly Encoding Windows1252 = CodePages();

		private static Encoding CodePages()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			return Encoding.GetEncoding(1252);
		}

		public static NpgsqlParameter Read(TdsReader r, string name)
		{
			NpgsqlParameter p = new NpgsqlParameter();
			p.ParameterName = name.TrimStart('@').ToLowerInvariant();
			int type = r.Byte();
			object value = DBNull.Value;
			NpgsqlDbType dbType = NpgsqlDbType.Unknown;
			int length;
			byte[] bytes;
			switch (type)
			{
				case 0x30: case 0x34: case 0x38: case 0x7F:
					length = type == 0x30 ? 1 : type == 0x34 ? 2 : type == 0x38 ? 4 : 8;
					value = Integer(r.Bytes(length), out dbType);
					break;
				case 0x26:
					Integer(new byte[r.Byte()], out dbType);
					length = r.Byte();
					if (length > 0)
					{
						value = Integer(r.Bytes(length), out dbType);
					}
					break;
				case 0x32: case 0x68:
					if (type == 0x68)
					{
						r.Byte();
					}
					dbType = NpgsqlDbType.Boolean;
					length = type == 0x68 ? r.Byte() : 1;
					if (length > 0)
					{
						value = r.Byte() != 0;
					}
					break;
				case 0x3E: case 0x3B: case 0x6D:
					length = type == 0x3E ? 8 : type == 0x3B ? 4 : -1;
					if (type == 0x6D)
					{
						r.Byte();
						length = r.Byte();
					}
					dbType = NpgsqlDbType.Double;
					if (length == 8)
					{
						value = BitConverter.ToDouble(r.Bytes(8), 0);
					}
					else if (length == 4)
					{
						value = (double)BitConverter.ToSingle(r.Bytes(4), 0);
					}
					break;
				case 0x3D: case 0x3A: case 0x6F:
					length = type == 0x3D ? 8 : type == 0x3A ? 4 : -1;
					if (type == 0x6F)
					{
						r.Byte();
						length = r.Byte();
					}
					dbType = NpgsqlDbType.Timestamp;
					if (length == 8)
					{
						int days = r.Int();
						uint ticks = (uint)r.Int();
						value = new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * 10000000.0 / 300 / 10000) * 10000);
					}
					else if (length == 4)
					{
						int days = r.UShort();
						int minutes = r.UShort();
						value = new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes);
					}
					break;
				case 0x3C: case 0x7A: case 0x6E:
					length = type == 0x3C ? 8 : type == 0x7A ? 4 : -1;
					if (type == 0x6E)
					{
						r.Byte();
						length = r.Byte();
					}
					dbType = NpgsqlDbType.Numeric;
					if (length == 8)
					{
						long hi = (uint)r.Int();
						long lo = (uint)r.Int();
						value = (decimal)((hi << 32) | lo) / 10000m;
					}
					else if (length == 4)
					{
						value = (decimal)r.Int() / 10000m;
					}
					break;
				case 0x6A: case 0x6C:
					r.Byte();
					r.Byte();
					int scale = r.Byte();
					dbType = NpgsqlDbType.Numeric;
					length = r.Byte();
					if (length > 0)
					{
						int sign = r.Byte();
						byte[] magnitude = r.Bytes(length - 1);
						decimal d = 0;
						for (int i = magnitude.Length - 1; i >= 0; i--)
						{
							d = d * 256 + magnitude[i];
						}
						for (int i = 0; i < scale; i++)
						{
							d /= 10;
						}
						value = sign == 1 ? d : -d;
					}
					break;
				case 0x24:
					r.Byte();
					dbType = NpgsqlDbType.Uuid;
					length = r.Byte();
					if (length == 16)
					{
						value = new Guid(r.Bytes(16));
					}
					break;
				case 0xE7: case 0xEF: case 0xA7: case 0xAF:
					int maxLength = r.UShort();
					// The parameter's own collation is skipped, so varchar and text are always
					// read as code page 1252 in this stub; SQL Server decodes them by the
					// collation sent.
					r.Bytes(5);
					bytes = ShortOrPlp(r, maxLength);
					if (bytes != null)
					{
						value = type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Windows1252.GetString(bytes);
					}
					break;
				case 0xA5: case 0xAD:
					dbType = NpgsqlDbType.Bytea;
					bytes = ShortOrPlp(r, r.UShort());
					if (bytes != null)
					{
						value = bytes;
					}
					break;
				case 0x63: case 0x23: case 0x22:
					r.Int();
					if (type != 0x22)
					{
						r.Bytes(5);
					}
					else
					{
						dbType = NpgsqlDbType.Bytea;
					}
					length = r.Int();
					if (length >= 0)
					{
						bytes = r.Bytes(length);
						value = type == 0x63 ? Encoding.Unicode.GetString(bytes) : type == 0x23 ? (object)Windows1252.GetString(bytes) : bytes;
					}
					break;
				default:
					throw new InvalidDataException("Unsupported parameter type 0x" + type.ToString("X2") + " of " + name);
			}
			p.NpgsqlDbType = dbType;
			p.Value = value;
			return p;
		}

		private static byte[] ShortOrPlp(TdsReader r, int maxLength)
		{
			if (maxLength == 0xFFFF)
			{
				return r.Plp();
			}
			int length = r.UShort();
			return length == 0xFFFF ? null : r.Bytes(length);
		}

		private static object Integer(byte[] bytes, out NpgsqlDbType dbType)
		{
			switch (bytes.Length)
			{
				case 1:
					dbType = NpgsqlDbType.Smallint;
					return (short)bytes[0];
				case 2:
					dbType = NpgsqlDbType.Smallint;
					return BitConverter.ToInt16(bytes, 0);
				case 4:
					dbType = NpgsqlDbType.Integer;
					return BitConverter.ToInt32(bytes, 0);
				default:
					dbType = NpgsqlDbType.Bigint;
					return BitConverter.ToInt64(bytes, 0);
			}
		}
	}
}
