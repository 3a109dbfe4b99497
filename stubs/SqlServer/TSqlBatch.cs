// Stand-in for Microsoft SQL Server: runs a T-SQL batch on PostgreSQL. A plain translator, not a
// parser: it splits the batch into statements, keeps the batch's variables itself and rewrites the
// T-SQL constructs the project sends (TOP, CONVERT, DATEADD/DATEDIFF/DATEPART/DATENAME, COLLATE, LIKE,
// @@IDENTITY, IDENTITY columns and SQL Server types in DDL, EXEC of system procedures, CREATE DATABASE)
// into PostgreSQL; functions such as GETDATE and string + are in postgres-helpers.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
	public class TSqlException : Exception
	{
		public int Number;

		public TSqlException(int number, string message) : base(message)
		{
			Number = number;
		}
	}

	public class TSqlBatch
	{
		private TdsSession _session;
		private Dictionary<string, NpgsqlParameter> _variables;
		private object _identity = DBNull.Value;
		private long _rowCount;
		private static Dictionary<string, string> _identityColumns = new Dictionary<string, string>();

		public TSqlBatch(TdsSession session)
		{
			_session = session;
		}

		/// <summary>Runs a batch; writes its results and, on the first error, the error. False on error.</summary>
		public bool Execute(string sql, List<NpgsqlParameter> parameters, TdsWriter w, int doneToken)
		{
			_variables = new Dictionary<string, NpgsqlParameter>();
			if (parameters != null)
			{
				foreach (NpgsqlParameter p in parameters)
				{
					_variables[p.ParameterName] = p;
				}
			}
			try
			{
				// The batch stops at the first failing statement. SQL Server goes on after
				// statement-level errors such as a duplicate key, and aborts the batch only for
				// some errors.
				foreach (List<Token> statement in Split(TSqlLexer.Lex(sql)))
				{
					NpgsqlTransaction transaction = _session.Transaction;
					if (transaction == null)
					{
						Statement(statement, w, doneToken);
						continue;
					}
					// SQL Server undoes a failed statement only, not the transaction
					transaction.Save("tsql_statement");
					try
					{
						Statement(statement, w, doneToken);
						transaction.Release("tsql_statement");
					}
					catch (Exception)
					{
						transaction.Rollback("tsql_statement");
						throw;
					}
				}
				return true;
			}
			catch (PostgresException e)
			{
				WriteError(w, e);
			}
			catch (TSqlException e)
			{
				w.Error(e.Number, 1, 16, e.Message, 1);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				w.Error(50000, 1, 16, e.Message, 1);
			}
			w.Done(doneToken, TdsWriter.DoneError | TdsWriter.DoneMore, 0, 0);
			return false;
		}

		public static void WriteError(TdsWriter w, PostgresException e)
		{
			int number = 50000;
			string text = e.MessageText;
			switch (e.SqlState)
			{
				case "42601":
					number = 102;
					if (text.StartsWith("syntax error at or near "))
					{
						text = "Incorrect syntax near '" + text.Substring(24).Trim('"') + "'.";
					}
					break;
				case "42P01":
					number = 208;
					text = NamedError(text, "relation \"", "Invalid object name '");
					break;
				case "42703":
					number = 207;
					text = NamedError(text, "column \"", "Invalid column name '");
					break;
				case "42883":
					number = text.StartsWith("procedure ") ? 2812 : 195;
					if (number == 2812)
					{
						text = "Could not find stored procedure '" + text.Substring(10, Math.Max(text.IndexOf('(') - 10, 0)) + "'.";
					}
					break;
				case "23505": number = 2627; break;
				case "23503": number = 547; break;
				case "23502": number = 515; break;
				case "22001": number = 8152; break;
				case "22012": number = 8134; break;
				case "3D000": number = 911; break;
				case "42P04": number = 1801; break;
				case "42710": number = 15025; break;
			}
			w.Error(number, 1, 16, text, 1);
		}

		/// <summary>PostgreSQL's 'relation "x" does not exist' in SQL Server's words.</summary>
		private static string NamedError(string text, string prefix, string message)
		{
			int end = text.IndexOf('"', prefix.Length);
			if (!text.StartsWith(prefix) || end < 0)
			{
				return text;
			}
			return message + text.Substring(prefix.Length, end - prefix.Length) + "'.";
		}

		// ---------------------------------------------------------------- statements

		private static List<List<Token>> Split(List<Token> tokens)
		{
			List<List<Token>> statements = new List<List<Token>>();
			List<Token> current = new List<Token>();
			int depth = 0;
			for (int i = 0; i < tokens.Count; i++)
			{
				Token t = tokens[i];
				if (t.Is("("))
				{
					depth++;
				}
				else if (t.Is(")"))
				{
					depth--;
				}
				bool starts = depth == 0 && current.Count > 0 && StartsStatement(current, t, i + 2 < tokens.Count && tokens[i + 1].Kind == TokenKind.Variable && tokens[i + 2].Is("="));
				if (t.Is(";") && depth == 0 || starts)
				{
					if (current.Count > 0)
					{
						statements.Add(current);
					}
					current = new List<Token>();
					if (t.Is(";"))
					{
						continue;
					}
				}
				current.Add(t);
			}
			if (current.Count > 0)
			{
				statements.Add(current);
			}
			return statements;
		}

		/// <summary>
		/// T-SQL needs no ; between statements: whether the word t at the outer level begins a new
		/// statement after the statement read so far.
		/// </summary>
		private static bool StartsStatement(List<Token> current, Token t, bool assignment)
		{
			if (t.Kind != TokenKind.Word)
			{
				return false;
			}
			string first = current[0].Upper;
			string previous = current[current.Count - 1].Upper;
			bool grant = first == "GRANT" || first == "REVOKE" || first == "DENY" || first == "CREATE" && current.Count > 1 && current[1].IsWord("TRIGGER");
			switch (t.Upper)
			{
				case "DECLARE": case "EXEC": case "EXECUTE": case "USE": case "CREATE": case "PRINT":
					return true;
				case "INSERT": case "DELETE": case "UPDATE":
					return previous != "ON" && previous != "FOR" && previous != "," && !grant;
				case "DROP": case "ALTER":
					return first != "ALTER";
				case "SET":
					return first != "UPDATE";
				case "SELECT":
					if (assignment)
					{
						return true;
					}
					if (first == "INSERT")
					{
						foreach (Token token in current)
						{
							if (token.IsWord("VALUES"))
							{
								return true;
							}
						}
						return false;
					}
					return (first == "SELECT" || first == "UPDATE" || first == "DELETE") && previous != "UNION" && previous != "ALL" && previous != "EXCEPT" && previous != "INTERSECT";
				default:
					return false;
			}
		}

		/// <summary>
		/// SET statements are accepted and ignored. After SET NOCOUNT ON the DONE tokens here still
		/// carry row counts, which SQL Server would leave out.
		/// </summary>
		private void Statement(List<Token> t, TdsWriter w, int doneToken)
		{
			string first = t[0].Upper;
			string second = t.Count > 1 ? t[1].Upper : "";
			if (first == "DECLARE")
			{
				Declare(t);
			}
			else if ((first == "SELECT" || first == "SET") && t.Count > 2 && t[1].Kind == TokenKind.Variable && t[2].Is("="))
			{
				Assign(t, w, doneToken);
			}
			else if (first == "SET")
			{
				// session options (NOCOUNT, IDENTITY_INSERT, ANSI_*, ...) have nothing to set here
			}
			else if (first == "USE")
			{
				string old = _session.Database;
				string error = _session.OpenDatabase(Name(t[1]));
				if (error != null)
				{
					throw new TSqlException(911, "Database '" + Name(t[1]) + "' does not exist. Make sure that the name is entered correctly.");
				}
				w.EnvChange(1, _session.Database, old);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
			}
			else if ((first == "CREATE" || first == "DROP") && second == "DATABASE")
			{
				Database(first, Name(t[2]), w, doneToken);
			}
			else if (first == "EXEC" || first == "EXECUTE")
			{
				Run(Exec(Translate(t)), t, w, doneToken);
			}
			else if (first == "INSERT")
			{
				Insert(t, w, doneToken);
			}
			else if ((first == "CREATE" || first == "ALTER") && second == "TABLE")
			{
				Run(TSqlLexer.Join(Translate(Ddl(t))), t, w, doneToken);
			}
			else
			{
				Run(TSqlLexer.Join(Translate(ClusteredOrder(t))), t, w, doneToken);
			}
		}

		/// <summary>
		/// SELECT columns FROM table [WHERE ...] with no order of its own: SQL Server reads the table's
		/// clustered primary key, here its IDENTITY column, in order, and some code reads the rows by
		/// position; PostgreSQL returns them in the order they were last written.
		/// </summary>
		private List<Token> ClusteredOrder(List<Token> t)
		{
			int from = -1;
			int depth = 0;
			for (int i = 0; i < t.Count; i++)
			{
				depth += t[i].Is("(") ? 1 : t[i].Is(")") ? -1 : 0;
				if (depth > 0 || t[i].Kind != TokenKind.Word)
				{
					continue;
				}
				switch (t[i].Upper)
				{
					case "FROM":
						from = from < 0 ? i : t.Count;
						break;
					case "ORDER": case "GROUP": case "UNION": case "JOIN": case "DISTINCT": case "TOP": case "INTO": case "COUNT": case "SUM": case "MIN": case "MAX": case "AVG":
						return t;
				}
			}
			if (!t[0].IsWord("SELECT") || from < 0 || from + 1 >= t.Count || t[from + 1].Kind != TokenKind.Word || from + 2 < t.Count && !t[from + 2].IsWord("WHERE"))
			{
				return t;
			}
			string column = IdentityColumn(t[from + 1].Text);
			if (column != null)
			{
				t.AddRange(TSqlLexer.Lex("ORDER BY \"" + column + "\""));
			}
			return t;
		}

		private static string Name(Token t)
		{
			return t.Kind == TokenKind.String ? t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'") : t.Text.Trim('"');
		}

		private void Declare(List<Token> t)
		{
			for (int i = 1; i < t.Count; i++)
			{
				if (t[i].Kind != TokenKind.Variable || i + 1 >= t.Count)
				{
					continue;
				}
				int at = t[i + 1].IsWord("AS") ? i + 2 : i + 1;
				NpgsqlParameter p = new NpgsqlParameter();
				p.ParameterName = t[i].Text.Substring(1).ToLowerInvariant();
				p.NpgsqlDbType = ParameterType(t[at].Upper);
				p.Value = DBNull.Value;
				_variables[p.ParameterName] = p;
			}
		}

		private static NpgsqlDbType ParameterType(string sqlType)
		{
			switch (sqlType)
			{
				case "BIGINT": return NpgsqlDbType.Bigint;
				case "INT": case "INTEGER": return NpgsqlDbType.Integer;
				case "SMALLINT": case "TINYINT": return NpgsqlDbType.Smallint;
				case "BIT": return NpgsqlDbType.Boolean;
				case "DATETIME": case "SMALLDATETIME": return NpgsqlDbType.Timestamp;
				case "FLOAT": case "REAL": return NpgsqlDbType.Double;
				case "DECIMAL": case "NUMERIC": case "MONEY": return NpgsqlDbType.Numeric;
				case "IMAGE": case "VARBINARY": return NpgsqlDbType.Bytea;
				default: return NpgsqlDbType.Unknown;
			}
		}

		/// <summary>SELECT @a = x, @b = y ... / SET @a = x: runs the query and keeps the last row's values.</summary>
		private void Assign(List<Token> t, TdsWriter w, int doneToken)
		{
			List<string> targets = new List<string>();
			List<Token> query = new List<Token>();
			query.Add(new Token(TokenKind.Word, "SELECT"));
			int depth = 0;
			for (int i = 1; i < t.Count; i++)
			{
				if (t[i].Is("("))
				{
					depth++;
				}
				else if (t[i].Is(")"))
				{
					depth--;
				}
				if (depth == 0 && t[i].Kind == TokenKind.Variable && i + 1 < t.Count && t[i + 1].Is("=") && (t[i - 1].Is(",") || i == 1))
				{
					targets.Add(t[i].Text.Substring(1).ToLowerInvariant());
					i++;
					continue;
				}
				query.Add(t[i]);
			}
			int rows = 0;
			List<Token> translated = Translate(query);
			using (NpgsqlCommand command = Command(TSqlLexer.Join(translated), translated))
			using (NpgsqlDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					rows++;
					for (int i = 0; i < targets.Count && i < reader.FieldCount; i++)
					{
						NpgsqlParameter target;
						if (!_variables.TryGetValue(targets[i], out target))
						{
							throw new TSqlException(137, "Must declare the scalar variable \"@" + targets[i] + "\".");
						}
						target.Value = Coerce(reader.GetValue(i), target.NpgsqlDbType);
					}
				}
			}
			_rowCount = rows;
			w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, 0xC1, rows);
		}

		private static object Coerce(object value, NpgsqlDbType type)
		{
			if (value is DBNull)
			{
				return value;
			}
			switch (type)
			{
				case NpgsqlDbType.Bigint: return Convert.ToInt64(value);
				case NpgsqlDbType.Integer: return Convert.ToInt32(value);
				case NpgsqlDbType.Smallint: return Convert.ToInt16(value);
				case NpgsqlDbType.Boolean: return Convert.ToBoolean(value);
				case NpgsqlDbType.Double: return Convert.ToDouble(value);
				case NpgsqlDbType.Numeric: return Convert.ToDecimal(value);
				case NpgsqlDbType.Timestamp: return Convert.ToDateTime(value);
				case NpgsqlDbType.Bytea: return value;
				default: return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		private void Database(string verb, string name, TdsWriter w, int doneToken)
		{
			string pgName = name;
			if (verb == "DROP")
			{
				using (NpgsqlCommand find = Command("SELECT datname FROM pg_database WHERE lower(datname) = lower(@mssql_name)"))
				{
					find.Parameters.AddWithValue("mssql_name", name);
					object found = find.ExecuteScalar();
					if (found == null)
					{
						throw new TSqlException(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
					}
					pgName = (string)found;
				}
				NpgsqlConnection.ClearAllPools();
			}
			else
			{
				using (NpgsqlCommand exists = Command("SELECT db_id(@mssql_name)"))
				{
					exists.Parameters.AddWithValue("mssql_name", name);
					if (exists.ExecuteScalar() != DBNull.Value)
					{
						throw new TSqlException(1801, "Database '" + name + "' already exists. Choose a different database name.");
					}
				}
			}
			string identifier = "\"" + pgName.Replace("\"", "\"\"") + "\"";
			// WITH (FORCE) closes other connections to the database; SQL Server refuses to drop a
			// database that is in use.
			using (NpgsqlCommand command = Command(verb + " DATABASE " + identifier + (verb == "DROP" ? " WITH (FORCE)" : "")))
			{
				command.ExecuteNonQuery();
			}
			w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
		}

		/// <summary>EXEC proc a, b, @name = c: the system procedures are PostgreSQL procedures (CALL).</summary>
		private static string Exec(List<Token> t)
		{
			StringBuilder call = new StringBuilder("CALL ");
			call.Append(t[1].Text).Append('(');
			List<Token> argument = new List<Token>();
			bool firstArgument = true;
			for (int i = 2; i <= t.Count; i++)
			{
				if (i < t.Count && !t[i].Is(","))
				{
					argument.Add(t[i]);
					continue;
				}
				if (argument.Count == 0)
				{
					continue;
				}
				if (!firstArgument)
				{
					call.Append(", ");
				}
				firstArgument = false;
				if (argument.Count > 2 && argument[0].Kind == TokenKind.Variable && argument[1].Is("="))
				{
					call.Append(argument[0].Text.Substring(1)).Append(" => ");
					argument.RemoveRange(0, 2);
				}
				if (argument.Count == 1 && argument[0].Kind == TokenKind.Word)
				{
					call.Append('\'').Append(argument[0].Text.Replace("'", "''")).Append('\'');
				}
				else
				{
					call.Append(TSqlLexer.Join(argument));
				}
				argument.Clear();
			}
			return call.Append(')').ToString();
		}

		/// <summary>INSERT: returns the new identity value into @@IDENTITY; explicit identity values move the seed on.</summary>
		private void Insert(List<Token> t, TdsWriter w, int doneToken)
		{
			int at = t.Count > 1 && t[1].IsWord("INTO") ? 2 : 1;
			List<Token> translated = Translate(t);
			string table = translated[at].Text;
			string column = IdentityColumn(table);
			if (column == null)
			{
				Run(TSqlLexer.Join(translated), t, w, doneToken);
				return;
			}
			bool explicitIdentity = false;
			for (int i = at + 1; i < t.Count && !t[i].IsWord("VALUES") && !t[i].IsWord("SELECT"); i++)
			{
				explicitIdentity |= t[i].Kind == TokenKind.Word && t[i].Text.ToLowerInvariant() == column;
			}
			string quoted = "\"" + column.Replace("\"", "\"\"") + "\"";
			long rows = 0;
			using (NpgsqlCommand command = Command(TSqlLexer.Join(translated) + " RETURNING " + quoted, translated))
			using (NpgsqlDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					_identity = reader.GetValue(0);
					rows++;
				}
			}
			if (explicitIdentity)
			{
				string sql = "SELECT setval(pg_get_serial_sequence(@mssql_table, @mssql_column), COALESCE((SELECT MAX(" + quoted + ") FROM " + table + "), 0) + 1, false)";
				using (NpgsqlCommand reseed = Command(sql))
				{
					reseed.Parameters.AddWithValue("mssql_table", table);
					reseed.Parameters.AddWithValue("mssql_column", column);
					reseed.ExecuteNonQuery();
				}
			}
			_rowCount = rows;
			w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, 0xC3, rows);
		}

		private string IdentityColumn(string table)
		{
			string key = _session.Database + "." + table.ToLowerInvariant();
			lock (_identityColumns)
			{
				string cached;
				if (_identityColumns.TryGetValue(key, out cached))
				{
					return cached;
				}
			}
			string column;
			using (NpgsqlCommand command = Command("SELECT attname FROM pg_attribute WHERE attrelid = to_regclass(@mssql_table) AND attnum > 0 AND attidentity <> ''"))
			{
				command.Parameters.AddWithValue("mssql_table", table);
				column = command.ExecuteScalar() as string;
			}
			if (column != null)
			{
				lock (_identityColumns)
				{
					_identityColumns[key] = column;
				}
			}
			return column;
		}

		// ---------------------------------------------------------------- running on PostgreSQL

		private NpgsqlCommand Command(string sql)
		{
			NpgsqlCommand command = new NpgsqlCommand(sql, _session.Connection, _session.Transaction);
			return command;
		}

		/// <summary>A command with the batch's variables that the statement names.</summary>
		private NpgsqlCommand Command(string sql, List<Token> tokens)
		{
			NpgsqlCommand command = Command(sql);
			foreach (Token token in tokens)
			{
				if (token.Kind != TokenKind.Variable)
				{
					continue;
				}
				string name = token.Text.Substring(1).ToLowerInvariant();
				if (command.Parameters.Contains(name))
				{
					continue;
				}
				NpgsqlParameter p;
				if (name == "mssql_identity")
				{
					p = new NpgsqlParameter(name, NpgsqlDbType.Bigint);
					p.Value = _identity is DBNull ? _identity : Convert.ToInt64(_identity);
				}
				else if (name == "mssql_rowcount")
				{
					p = new NpgsqlParameter(name, NpgsqlDbType.Integer);
					p.Value = (int)_rowCount;
				}
				else if (!_variables.TryGetValue(name, out p))
				{
					throw new TSqlException(137, "Must declare the scalar variable \"" + token.Text + "\".");
				}
				else
				{
					p = p.Clone();
				}
				command.Parameters.Add(p);
			}
			return command;
		}

		private void Run(string sql, List<Token> original, TdsWriter w, int doneToken)
		{
			List<Token> tokens = TSqlLexer.Lex(sql);
			using (NpgsqlCommand command = Command(sql, tokens))
			using (NpgsqlDataReader reader = command.ExecuteReader())
			{
				do
				{
					if (reader.FieldCount > 0)
					{
						_rowCount = ResultSet.Write(reader, original, w, doneToken, _session);
					}
					else
					{
						_rowCount = Math.Max(reader.RecordsAffected, 0);
						w.Done(doneToken, TdsWriter.DoneMore | (reader.RecordsAffected >= 0 ? TdsWriter.DoneCount : 0), 0, _rowCount);
					}
				}
				while (reader.NextResult());
			}
		}

		// ---------------------------------------------------------------- translation

		private static readonly string[] NonTypeContext = new string[] { "TABLE", "REFERENCES", "CONSTRAINT", "ON", "INTO", "FROM", "JOIN", "KEY", "COLUMN", "ADD", "ALTER", "DROP", "PRIMARY", "FOREIGN", "NOT", "NULL", "DEFAULT", "UNIQUE", "CHECK", "CASCADE", "ACTION", "NO" };

		/// <summary>CREATE/ALTER TABLE: IDENTITY, SQL Server types, storage options.</summary>
		private static List<Token> Ddl(List<Token> t)
		{
			List<Token> result = new List<Token>();
			for (int i = 0; i < t.Count; i++)
			{
				Token token = t[i];
				string upper = token.Upper;
				if (token.Kind == TokenKind.Word && upper == "IDENTITY")
				{
					result.AddRange(TSqlLexer.Lex("GENERATED BY DEFAULT AS IDENTITY"));
					if (i + 5 < t.Count && t[i + 1].Is("(") && t[i + 3].Is(",") && t[i + 5].Is(")"))
					{
						result.AddRange(TSqlLexer.Lex("(START WITH " + t[i + 2].Text + " INCREMENT BY " + t[i + 4].Text + ")"));
						i += 5;
					}
					continue;
				}
				if (token.Kind == TokenKind.Word && (upper == "CLUSTERED" || upper == "NONCLUSTERED" || upper == "ASC" || upper == "DESC"))
				{
					continue;
				}
				if (token.Kind == TokenKind.Word && (upper == "ON" || upper == "TEXTIMAGE_ON") && i + 1 < t.Count && t[i + 1].IsWord("PRIMARY") && !(i + 2 < t.Count && t[i + 2].IsWord("KEY")))
				{
					i++;
					continue;
				}
				if (token.Kind == TokenKind.Word && i > 0 && t[i - 1].Kind == TokenKind.Word && Array.IndexOf(NonTypeContext, t[i - 1].Upper) < 0)
				{
					int used;
					List<Token> type = MapType(t, i, out used);
					if (type != null)
					{
						result.AddRange(type);
						i += used - 1;
						continue;
					}
				}
				result.Add(token);
			}
			return result;
		}

		/// <summary>A SQL Server type at t[i] (with its length) as PostgreSQL type; null if t[i] is no type.</summary>
		private static List<Token> MapType(List<Token> t, int i, out int used)
		{
			used = 1;
			bool hasLength = i + 1 < t.Count && t[i + 1].Is("(");
			if (hasLength)
			{
				int close = i + 1;
				while (close < t.Count && !t[close].Is(")"))
				{
					close++;
				}
				used = close - i + 1;
			}
			string pg;
			switch (t[i].Upper)
			{
				// The length is dropped, so an over-long string is stored here, where SQL Server
				// refuses it with a truncation error.
				case "NVARCHAR": case "VARCHAR": case "NCHAR": case "CHAR": case "SYSNAME": pg = "citext"; break;
				case "NTEXT": case "TEXT": pg = "text"; break;
				case "BIT": pg = "boolean"; break;
				case "TINYINT": pg = "tinyint"; break;
				case "DATETIME": case "SMALLDATETIME": case "DATETIME2": pg = "timestamp(3)"; break;
				case "IMAGE": case "VARBINARY": case "BINARY": pg = "bytea"; break;
				case "FLOAT": case "REAL": pg = "double precision"; break;
				case "MONEY": case "SMALLMONEY": pg = "numeric(19,4)"; break;
				case "UNIQUEIDENTIFIER": pg = "uuid"; break;
				case "INT": case "INTEGER": case "BIGINT": case "SMALLINT":
					pg = t[i].Text;
					break;
				case "DECIMAL": case "NUMERIC":
					return null;
				default:
					used = 0;
					return null;
			}
			return TSqlLexer.Lex(pg);
		}

		/// <summary>The expression-level rewrites of any statement.</summary>
		private static List<Token> Translate(List<Token> input)
		{
			List<Token> t = new List<Token>();
			// multi-part names: db..table, db.dbo.table, dbo.table; master..sysdatabases, sys.databases
			for (int i = 0; i < input.Count; i++)
			{
				Token token = input[i];
				if (token.Kind == TokenKind.Word && i + 2 < input.Count && input[i + 1].Is(".") && input[i + 2].Is("."))
				{
					i += 2;
					continue;
				}
				if (token.Kind == TokenKind.Word && i + 3 < input.Count && input[i + 1].Is(".") && input[i + 2].IsWord("dbo") && input[i + 3].Is("."))
				{
					i += 3;
					continue;
				}
				if (token.IsWord("dbo") && i + 1 < input.Count && input[i + 1].Is(".") && (t.Count == 0 || !t[t.Count - 1].Is(".")))
				{
					i++;
					continue;
				}
				if (token.IsWord("sys") && i + 2 < input.Count && input[i + 1].Is(".") && input[i + 2].IsWord("databases") || token.IsWord("sysdatabases"))
				{
					i += token.IsWord("sys") ? 2 : 0;
					t.Add(new Token(TokenKind.Word, "mssql_sysdatabases"));
					continue;
				}
				t.Add(token);
			}
			for (int i = 0; i < t.Count; i++)
			{
				Token token = t[i];
				string upper = token.Upper;
				bool call = i + 1 < t.Count && t[i + 1].Is("(");
				if (token.Kind == TokenKind.Global)
				{
					switch (upper)
					{
						case "@@IDENTITY": t[i] = new Token(TokenKind.Variable, "@mssql_identity"); break;
						case "@@ROWCOUNT": t[i] = new Token(TokenKind.Variable, "@mssql_rowcount"); break;
						case "@@VERSION": t[i] = new Token(TokenKind.String, "'Microsoft SQL Server (stand-in on PostgreSQL)'"); break;
						// Every other @@ function reads 0 here, while SQL Server reports real
						// values for ones such as @@ERROR and @@TRANCOUNT.
						default: t[i] = new Token(TokenKind.Number, "0"); break;
					}
				}
				else if (token.Kind == TokenKind.Variable)
				{
					t[i] = new Token(TokenKind.Variable, token.Text.ToLowerInvariant());
				}
				else if (token.Kind != TokenKind.Word)
				{
					continue;
				}
				else if (upper == "COLLATE" && i + 1 < t.Count)
				{
					// A COLLATE clause is dropped, so it changes no comparison here.
					t.RemoveRange(i, 2);
					i--;
				}
				else if (upper == "LIKE")
				{
					// LIKE always ignores case here; in SQL Server that depends on the collation.
					t[i] = new Token(TokenKind.Word, "ILIKE");
				}
				else if (upper == "SCOPE_IDENTITY" && call && i + 2 < t.Count && t[i + 2].Is(")"))
				{
					// SCOPE_IDENTITY() reads the same value as @@IDENTITY here; SQL Server keeps
					// them apart when a trigger inserts into another table with an identity
					// column.
					t.RemoveRange(i, 3);
					t.Insert(i, new Token(TokenKind.Variable, "@mssql_identity"));
				}
				else if (upper == "ISNULL" && call)
				{
					t[i] = new Token(TokenKind.Word, "COALESCE");
				}
				else if (upper == "LEN" && call)
				{
					// PostgreSQL's length counts trailing spaces, which SQL Server's LEN leaves
					// out.
					t[i] = new Token(TokenKind.Word, "length");
				}
				else if ((upper == "DATEADD" || upper == "DATEDIFF" || upper == "DATEPART" || upper == "DATENAME") && call && i + 2 < t.Count && t[i + 2].Kind == TokenKind.Word)
				{
					t[i + 2] = new Token(TokenKind.String, "'" + t[i + 2].Text.ToLowerInvariant() + "'");
				}
				else if (upper == "COUNT" && call)
				{
					t.Insert(Close(t, i + 1) + 1, new Token(TokenKind.Symbol, "::"));
					t.Insert(Close(t, i + 1) + 2, new Token(TokenKind.Word, "int"));
				}
				else if (upper == "CONVERT" && call)
				{
					// CONVERT(type, expression[, style]) -> CAST(expression AS type)
					int close = Close(t, i + 1);
					int comma = i + 2;
					while (comma < close && !t[comma].Is(","))
					{
						comma++;
					}
					int end = comma + 1;
					int depth = 0;
					while (end < close && !(depth == 0 && t[end].Is(",")))
					{
						depth += t[end].Is("(") ? 1 : t[end].Is(")") ? -1 : 0;
						end++;
					}
					List<Token> type = t.GetRange(i + 2, comma - i - 2);
					List<Token> expression = t.GetRange(comma + 1, end - comma - 1);
					List<Token> cast = new List<Token>();
					cast.Add(new Token(TokenKind.Word, "CAST"));
					cast.Add(new Token(TokenKind.Symbol, "("));
					cast.AddRange(expression);
					cast.Add(new Token(TokenKind.Word, "AS"));
					cast.AddRange(type);
					cast.Add(new Token(TokenKind.Symbol, ")"));
					t.RemoveRange(i, close - i + 1);
					t.InsertRange(i, cast);
					i--;
				}
				else if (upper == "AS" && i + 1 < t.Count && t[i + 1].Kind == TokenKind.Word && InCast(t, i))
				{
					int used;
					List<Token> type = MapType(t, i + 1, out used);
					if (type != null)
					{
						t.RemoveRange(i + 1, used);
						t.InsertRange(i + 1, type);
					}
				}
				else if (upper == "TOP" && i > 0 && (t[i - 1].IsWord("SELECT") || t[i - 1].IsWord("DISTINCT") || t[i - 1].IsWord("ALL")))
				{
					int used = t[i + 1].Is("(") ? 4 : 2;
					string count = t[i + 1].Is("(") ? t[i + 2].Text : t[i + 1].Text;
					t.RemoveRange(i, used);
					// LIMIT goes at the end of this SELECT: before the parenthesis that closes it, or at the end
					int depth = 0;
					int end = i;
					while (end < t.Count && depth >= 0)
					{
						depth += t[end].Is("(") ? 1 : t[end].Is(")") ? -1 : 0;
						if (depth >= 0)
						{
							end++;
						}
					}
					t.Insert(end, new Token(TokenKind.Word, "LIMIT"));
					t.Insert(end + 1, new Token(TokenKind.Number, count));
					i--;
				}
			}
			return t;
		}

		private static int Close(List<Token> t, int open)
		{
			int depth = 0;
			for (int i = open; i < t.Count; i++)
			{
				depth += t[i].Is("(") ? 1 : t[i].Is(")") ? -1 : 0;
				if (depth == 0)
				{
					return i;
				}
			}
			return t.Count - 1;
		}

		private static bool InCast(List<Token> t, int at)
		{
			int depth = 0;
			for (int i = at - 1; i >= 1; i--)
			{
				depth += t[i].Is(")") ? 1 : t[i].Is("(") ? -1 : 0;
				if (depth < 0)
				{
					return t[i - 1].IsWord("CAST");
				}
			}
			return false;
		}
	}
}
