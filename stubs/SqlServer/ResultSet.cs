// Stand-in for Microsoft SQL Server: writes a PostgreSQL result as TDS COLMETADATA, ROW and DONE
// tokens with SQL Server's types (bigint, int, smallint, bit, float, datetime, nvarchar, ntext, image).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Npgsql;
using Npgsql.Schema;

namespace SqlServerStandIn
{
	public class ResultSet
	{
		private const int BigInt = 1;
		private const int Int = 2;
		private const int SmallInt = 3;
		private const int Bit = 4;
		private const int Float = 5;
		private const int DateTimeType = 6;
		private const int NVarChar = 7;
		private const int NText = 8;
		private const int Image = 9;
		private const int TinyInt = 10;

		private static Dictionary<string, bool> _tinyIntColumns = new Dictionary<string, bool>();

		private static readonly DateTime Base = new DateTime(1900, 1, 1);

		/// <summary>Writes the rows of the reader's current result; returns the row count.</summary>
		public static long Write(NpgsqlDataReader reader, List<Token> statement, TdsWriter w, int doneToken, TdsSession session)
		{
			// PostgreSQL folds names to lower case: give them back as the statement writes them
			Dictionary<string, string> spelling = new Dictionary<string, string>();
			foreach (Token token in statement)
			{
				if (token.Kind == TokenKind.Word && !spelling.ContainsKey(token.Text.ToLowerInvariant()))
				{
					spelling[token.Text.ToLowerInvariant()] = token.Text;
				}
			}
			int count = reader.FieldCount;
			int[] kinds = new int[count];
			w.Byte(0x81);
			w.UShort(count);
			for (int i = 0; i < count; i++)
			{
				kinds[i] = Kind(reader.GetFieldType(i), reader.GetDataTypeName(i));
			}
			TinyIntColumns(reader, kinds, session);
			for (int i = 0; i < count; i++)
			{
				w.Int(0);
				// Every column is flagged nullable here; SQL Server sets the flag from each
				// column's definition.
				w.UShort(0x0001);
				switch (kinds[i])
				{
					case BigInt: w.Byte(0x26); w.Byte(8); break;
					case Int: w.Byte(0x26); w.Byte(4); break;
					case SmallInt: w.Byte(0x26); w.Byte(2); break;
					case TinyInt: w.Byte(0x26); w.Byte(1); break;
					case Bit: w.Byte(0x68); w.Byte(1); break;
					case Float: w.Byte(0x6D); w.Byte(8); break;
					case DateTimeType: w.Byte(0x6F); w.Byte(8); break;
					case NVarChar: w.Byte(0xE7); w.UShort(8000); w.Bytes(TdsWriter.Collation); break;
					case NText: w.Byte(0x63); w.Int(0x7FFFFFFF); w.Bytes(TdsWriter.Collation); w.Byte(1); w.UsVarChar("t"); break;
					case Image: w.Byte(0x22); w.Int(0x7FFFFFFF); w.Byte(1); w.UsVarChar("t"); break;
				}
				string name = reader.GetName(i);
				string written;
				if (name == "?column?")
				{
					name = "";
				}
				else if (spelling.TryGetValue(name, out written))
				{
					name = written;
				}
				w.BVarChar(name);
			}
			long rows = 0;
			while (reader.Read())
			{
				rows++;
				w.Byte(0xD1);
				for (int i = 0; i < count; i++)
				{
					object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
					Value(w, kinds[i], value);
				}
			}
			w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, 0xC1, rows);
			return rows;
		}

		/// <summary>
		/// PostgreSQL has no one-byte integer: tinyint columns are of the domain tinyint over smallint,
		/// which results name only as smallint. The table column behind a smallint result tells.
		/// </summary>
		private static void TinyIntColumns(NpgsqlDataReader reader, int[] kinds, TdsSession session)
		{
			if (Array.IndexOf(kinds, SmallInt) < 0)
			{
				return;
			}
			System.Collections.ObjectModel.ReadOnlyCollection<NpgsqlDbColumn> columns = reader.GetColumnSchema();
			for (int i = 0; i < kinds.Length; i++)
			{
				if (kinds[i] != SmallInt || columns[i].TableOID == 0)
				{
					continue;
				}
				string key = session.Database + "." + columns[i].TableOID + "." + columns[i].ColumnAttributeNumber;
				bool tiny;
				lock (_tinyIntColumns)
				{
					if (!_tinyIntColumns.TryGetValue(key, out tiny))
					{
						using (NpgsqlConnection connection = session.OpenCatalogConnection())
						using (NpgsqlCommand command = new NpgsqlCommand("SELECT t.typname FROM pg_attribute a INNER JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = @table AND a.attnum = @column", connection))
						{
							command.Parameters.AddWithValue("table", NpgsqlTypes.NpgsqlDbType.Oid, columns[i].TableOID);
							command.Parameters.AddWithValue("column", (short)columns[i].ColumnAttributeNumber.Value);
							tiny = (command.ExecuteScalar() as string) == "tinyint";
						}
						_tinyIntColumns[key] = tiny;
					}
				}
				if (tiny)
				{
					kinds[i] = TinyInt;
				}
			}
		}

		private static int Kind(Type type, string pgType)
		{
			if (type == typeof(long)) return BigInt;
			if (type == typeof(int)) return Int;
			if (type == typeof(short) || type == typeof(byte)) return SmallInt;
			if (type == typeof(bool)) return Bit;
			// Decimal values go out as float here, so they can lose digits; SQL Server sends
			// decimal and numeric columns as their own type, with precision and scale.
			if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return Float;
			if (type == typeof(DateTime) || type == typeof(DateTimeOffset)) return DateTimeType;
			if (type == typeof(byte[])) return Image;
			if (type == typeof(string) && pgType == "text") return NText;
			return NVarChar;
		}

		private static void Value(TdsWriter w, int kind, object value)
		{
			switch (kind)
			{
				case BigInt:
				case Int:
				case SmallInt:
				case TinyInt:
					if (value == null)
					{
						w.Byte(0);
					}
					else if (kind == BigInt)
					{
						w.Byte(8);
						w.Long(Convert.ToInt64(value));
					}
					else if (kind == Int)
					{
						w.Byte(4);
						w.Int(Convert.ToInt32(value));
					}
					else if (kind == SmallInt)
					{
						w.Byte(2);
						w.UShort(Convert.ToInt16(value));
					}
					else
					{
						w.Byte(1);
						w.Byte(Convert.ToByte(value));
					}
					break;
				case Bit:
					if (value == null)
					{
						w.Byte(0);
					}
					else
					{
						w.Byte(1);
						w.Byte((bool)value ? 1 : 0);
					}
					break;
				case Float:
					if (value == null)
					{
						w.Byte(0);
					}
					else
					{
						w.Byte(8);
						w.Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
					}
					break;
				case DateTimeType:
					if (value == null)
					{
						w.Byte(0);
					}
					else
					{
						DateTime d = value is DateTimeOffset ? ((DateTimeOffset)value).LocalDateTime : (DateTime)value;
						int days = (d.Date - Base).Days;
						long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
						if (ticks >= 300L * 86400)
						{
							days++;
							ticks = 0;
						}
						w.Byte(8);
						w.Int(days);
						w.Int((int)(uint)ticks);
					}
					break;
				case NVarChar:
					if (value == null)
					{
						w.UShort(0xFFFF);
					}
					else
					{
						string text = Text(value);
						if (text.Length > 32000)
						{
							text = text.Substring(0, 32000);
						}
						byte[] bytes = Encoding.Unicode.GetBytes(text);
						w.UShort(bytes.Length);
						w.Bytes(bytes);
					}
					break;
				case NText:
				case Image:
					if (value == null)
					{
						w.Byte(0);
					}
					else
					{
						byte[] bytes = kind == NText ? Encoding.Unicode.GetBytes((string)value) : (byte[])value;
						w.Byte(16);
						w.Bytes(new byte[16]);
						w.Bytes(new byte[8]);
						w.Int(bytes.Length);
						w.Bytes(bytes);
					}
					break;
			}
		}

		private static string Text(object value)
		{
			if (value is string)
			{
				return (string)value;
			}
			if (value is IFormattable)
			{
				return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			}
			return value.ToString();
		}
	}
}
