// Stand-in for Microsoft SQL Server: reading and writing TDS 7.x messages and tokens.
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>Builds the token stream of one server response.</summary>
	public class TdsWriter
	{
		public const int DoneFinal = 0x00;
		public const int DoneMore = 0x01;
		public const int DoneError = 0x02;
		public const int DoneCount = 0x10;
		public const int DoneAttention = 0x20;
		public const int TokenDone = 0xFD;
		public const int TokenDoneProc = 0xFE;
		public const int TokenDoneInProc = 0xFF;

		// SQL_Latin1_General_CP1_CI_AS
		public static readonly byte[] Collation = new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		private MemoryStream _buffer = new MemoryStream();

		public void Byte(int value)
		{
			_buffer.WriteByte((byte)value);
		}

		public void UShort(int value)
		{
			_buffer.WriteByte((byte)value);
			_buffer.WriteByte((byte)(value >> 8));
		}

		public void Int(int value)
		{
			Bytes(BitConverter.GetBytes(value));
		}

		public void Long(long value)
		{
			Bytes(BitConverter.GetBytes(value));
		}

		public void Bytes(byte[] value)
		{
			_buffer.Write(value, 0, value.Length);
		}

		public void BVarChar(string value)
		{
			Byte(value.Length);
			Bytes(Encoding.Unicode.GetBytes(value));
		}

		public void UsVarChar(string value)
		{
			UShort(value.Length);
			Bytes(Encoding.Unicode.GetBytes(value));
		}

		public int Length
		{
			get { return (int)_buffer.Length; }
		}

		public byte[] ToArray()
		{
			return _buffer.ToArray();
		}

		public void Done(int token, int status, int command, long rowCount)
		{
			Byte(token);
			UShort(status);
			UShort(command);
			Long(rowCount);
		}

		public void Error(int number, int state, int severity, string message, int line)
		{
			TdsWriter body = new TdsWriter();
			body.Int(number);
			body.Byte(state);
			body.Byte(severity);
			body.UsVarChar(message.Length > 4000 ? message.Substring(0, 4000) : message);
			body.BVarChar("127.0.0.1");
			body.BVarChar("");
			body.Int(line);
			Byte(0xAA);
			UShort(body.Length);
			Bytes(body.ToArray());
		}

		public void EnvChange(int type, string newValue, string oldValue)
		{
			TdsWriter body = new TdsWriter();
			body.Byte(type);
			body.BVarChar(newValue);
			body.BVarChar(oldValue);
			Byte(0xE3);
			UShort(body.Length);
			Bytes(body.ToArray());
		}

		public void EnvChangeBinary(int type, byte[] newValue, byte[] oldValue)
		{
			Byte(0xE3);
			UShort(3 + newValue.Length + oldValue.Length);
			Byte(type);
			Byte(newValue.Length);
			Bytes(newValue);
			Byte(oldValue.Length);
			Bytes(oldValue);
		}

		public void LoginAck(byte[] tdsVersion, string programName)
		{
			TdsWriter body = new TdsWriter();
			body.Byte(1);
			body.Bytes(tdsVersion);
			body.BVarChar(programName);
			body.Bytes(new byte[] { 11, 0, 0x08, 0x34 });
			Byte(0xAD);
			UShort(body.Length);
			Bytes(body.ToArray());
		}

		/// <summary>Sends the response as packets of type 4 (tabular result).</summary>
		public void Send(Stream stream, int packetSize)
		{
			byte[] data = ToArray();
			int chunk = packetSize - 8;
			int offset = 0;
			byte packetId = 1;
			do
			{
				int length = Math.Min(chunk, data.Length - offset);
				bool last = offset + length >= data.Length;
				byte[] packet = new byte[length + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((length + 8) >> 8);
				packet[3] = (byte)(length + 8);
				// Bytes 4 and 5 (SPID) and 7 (window) stay 0 in this stub; SQL Server puts the
				// session's process id in the SPID bytes.
				packet[6] = packetId++;
				Array.Copy(data, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				offset += length;
			}
			while (offset < data.Length);
			stream.Flush();
		}
	}

	/// <summary>Reads values from a client message.</summary>
	public class TdsReader
	{
		private byte[] _data;
		public int Position;

		public TdsReader(byte[] data, int position)
		{
			_data = data;
			Position = position;
		}

		public bool AtEnd
		{
			get { return Position >= _data.Length; }
		}

		public int Byte()
		{
			return _data[Position++];
		}

		public int UShort()
		{
			int value = _data[Position] | (_data[Position + 1] << 8);
			Position += 2;
			return value;
		}

		public int Int()
		{
			int value = BitConverter.ToInt32(_data, Position);
			Position += 4;
			return value;
		}

		public long Long()
		{
			long value = BitConverter.ToInt64(_data, Position);
			Position += 8;
			return value;
		}

		public byte[] Bytes(int count)
		{
			byte[] value = new byte[count];
			Array.Copy(_data, Position, value, 0, count);
			Position += count;
			return value;
		}

		public string Unicode(int chars)
		{
			string value = Encoding.Unicode.GetString(_data, Position, chars * 2);
			Position += chars * 2;
			return value;
		}

		public string BVarChar()
		{
			return Unicode(Byte());
		}

		public string UsVarChar()
		{
			return Unicode(UShort());
		}

		/// <summary>Skips the ALL_HEADERS block that starts batch, RPC and transaction requests.</summary>
		public void SkipAllHeaders()
		{
			int total = BitConverter.ToInt32(_data, Position);
			if (total >= 4 && Position + total <= _data.Length)
			{
				Position += total;
			}
		}

		/// <summary>Reads a PLP (max) value; null when the value is NULL.</summary>
		public byte[] Plp()
		{
			ulong total = (ulong)Long();
			if (total == 0xFFFFFFFFFFFFFFFF)
			{
				return null;
			}
			MemoryStream value = new MemoryStream();
			while (true)
			{
				int chunk = Int();
				if (chunk == 0)
				{
					break;
				}
				value.Write(_data, Position, chunk);
				Position += chunk;
			}
			return value.ToArray();
		}
	}
}
