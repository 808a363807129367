// Stands in for SQL Server, which these machines lack: the part of the TDS protocol that
// System.Data.SqlClient uses to call stored procedures - pre-login without encryption, login (any
// login is accepted), RPC calls, and begin, commit and rollback of a transaction.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
	public class TdsServer : IDisposable
	{
		private const int PacketSize = 4096;
		private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		private static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

		private readonly Database database;
		private readonly TcpListener listener;
		private long lastTransaction;

		public TdsServer(int port, string schemaFile)
		{
			database = new Database(schemaFile);
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public void Start()
		{
			listener.Start();
			Task.Run(Accept);
		}

		private async Task Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await listener.AcceptTcpClientAsync();
				}
				catch (Exception)
				{
					return;
				}
				Thread session = new Thread(() => Serve(client));
				session.IsBackground = true;
				session.Start();
			}
		}

		#region Session

		private void Serve(TcpClient client)
		{
			SqliteConnection connection = null;
			SqliteTransaction transaction = null;
			byte[] descriptor = null;
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					byte type;
					byte[] message;
					while (ReadMessage(stream, out type, out message))
					{
						MemoryStream reply = new MemoryStream();
						BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
						switch (type)
						{
							case 0x12:
								WritePreLogin(w);
								break;
							case 0x10:
								connection = database.OpenConnection();
								WriteLoginAck(w);
								break;
							case 0x03:
								Call(w, message, connection, transaction);
								break;
							case 0x0E:
								ushort request = BinaryPrimitives.ReadUInt16LittleEndian(message.AsSpan(BitConverter.ToInt32(message, 0)));
								w.Write((byte)0xE3);
								w.Write((ushort)11);
								if (request == 5)
								{
									transaction = connection.BeginTransaction();
									descriptor = BitConverter.GetBytes(Interlocked.Increment(ref lastTransaction));
									w.Write((byte)8);
									w.Write((byte)8);
									w.Write(descriptor);
									w.Write((byte)0);
								}
								else
								{
									// Only commit is told apart from the rest: any request other
									// than begin and commit rolls back, where SQL Server has
									// further kinds such as a save point.
									if (request == 7)
										transaction.Commit();
									else
										transaction.Rollback();
									transaction = null;
									w.Write((byte)(request == 7 ? 9 : 10));
									w.Write((byte)0);
									w.Write((byte)8);
									w.Write(descriptor);
								}
								WriteDone(w, 0xFD, 0, 0, 0);
								break;
							// Each request is answered in full before the next message is read, so
							// this only acknowledges the attention; unlike SQL Server, nothing is
							// left running to cancel.
							case 0x06:
								// Attention: the client gave up on its request.
								WriteDone(w, 0xFD, 0x20, 0, 0);
								break;
							default:
								WriteError(w, 40000, "The SQL Server stand-in does not take TDS messages of type " + type + ".");
								WriteDone(w, 0xFD, 0x02, 0, 0);
								break;
						}
						WriteMessage(stream, reply.ToArray());
					}
				}
			}
			catch (Exception e)
			{
				// The session ends; the server goes on.
				if (!(e is IOException))
					Console.Error.WriteLine("SQL Server stand-in: " + e);
			}
			finally
			{
				if (connection != null)
					connection.Dispose();
			}
		}

		private static bool ReadMessage(Stream stream, out byte type, out byte[] message)
		{
			MemoryStream body = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			message = null;
			do
			{
				if (!ReadFully(stream, header))
					return false;
				type = header[0];
				byte[] payload = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
				if (!ReadFully(stream, payload))
					return false;
				body.Write(payload, 0, payload.Length);
			}
			while ((header[1] & 0x01) == 0);
			message = body.ToArray();
			return true;
		}

		private static bool ReadFully(Stream stream, byte[] buffer)
		{
			int read = 0;
			while (read < buffer.Length)
			{
				int n = stream.Read(buffer, read, buffer.Length - read);
				if (n == 0)
					return false;
				read += n;
			}
			return true;
		}

		private static void WriteMessage(Stream stream, byte[] message)
		{
			int offset = 0;
			byte packetId = 1;
			do
			{
				int length = Math.Min(PacketSize - 8, message.Length - offset);
				byte[] packet = new byte[length + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(offset + length == message.Length ? 0x01 : 0x00);
				BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
				packet[6] = packetId++;
				Array.Copy(message, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				offset += length;
			}
			while (offset < message.Length);
			stream.Flush();
		}

		#endregion

		#region Login

		private static void WritePreLogin(BinaryWriter w)
		{
			// Option tokens (token, offset and length, big-endian), then their data.
			byte[][] options = { new byte[] { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[0], new byte[] { 0x00 } };
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				w.Write((byte)i);
				w.Write(BinaryPrimitives.ReverseEndianness((ushort)offset));
				w.Write(BinaryPrimitives.ReverseEndianness((ushort)options[i].Length));
				offset += options[i].Length;
			}
			w.Write((byte)0xFF);
			foreach (byte[] option in options)
				w.Write(option);
		}

		private static void WriteLoginAck(BinaryWriter w)
		{
			// The database reported is always RENRILIASpecial, whatever the login asked for; SQL
			// Server would switch to the database requested.
			WriteEnvChange(w, 1, "RENRILIASpecial", "master");
			w.Write((byte)0xE3);
			w.Write((ushort)8);
			w.Write((byte)7);
			w.Write((byte)Collation.Length);
			w.Write(Collation);
			w.Write((byte)0);

			string program = "SQL Server stand-in";
			w.Write((byte)0xAD);
			w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
			WriteBVarChar(w, program);
			w.Write(new byte[] { 15, 0, 0, 0 });

			WriteEnvChange(w, 4, PacketSize.ToString(), PacketSize.ToString());
			WriteDone(w, 0xFD, 0, 0, 0);
		}

		private static void WriteEnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(3 + (newValue.Length + oldValue.Length) * 2));
			w.Write(type);
			WriteBVarChar(w, newValue);
			WriteBVarChar(w, oldValue);
		}

		#endregion

		#region RPC

		private void Call(BinaryWriter w, byte[] message, SqliteConnection connection, SqliteTransaction transaction)
		{
			int pos = BitConverter.ToInt32(message, 0);
			int nameLength = BitConverter.ToUInt16(message, pos);
			string name = Encoding.Unicode.GetString(message, pos + 2, nameLength * 2);
			pos += 2 + nameLength * 2 + 2;

			Dictionary<string, object> arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			while (pos < message.Length)
			{
				string parameter = Encoding.Unicode.GetString(message, pos + 1, message[pos] * 2);
				pos += 1 + message[pos] * 2;
				byte status = message[pos++];
				object value = ReadValue(message, ref pos);
				// Status 0x02: the value is the default, that is, not supplied.
				arguments[parameter] = (status & 0x02) != 0 ? null : value;
			}

			StatementResult result;
			try
			{
				result = database.Run(connection, transaction, name, arguments);
			}
			catch (SqlServerError e)
			{
				WriteError(w, e.Number, e.Message);
				WriteDone(w, 0xFE, 0x02, 0, 0);
				return;
			}

			if (result.Columns != null)
				WriteRows(w, result);
			ushort command = result.Command == "INSERT" ? (ushort)0xC3 : result.Command == "DELETE" ? (ushort)0xC4 : result.Command == "UPDATE" ? (ushort)0xC5 : (ushort)0xC1;
			WriteDone(w, 0xFF, 0x10, command, result.Count);
			// The return status is always 0 and no output parameter values are sent, where SQL
			// Server returns the procedure's RETURN value and its output parameters.
			w.Write((byte)0x79);
			w.Write(0);
			WriteDone(w, 0xFE, 0, 0xE0, 0);
		}

		private static object ReadValue(byte[] m, ref int pos)
		{
			byte type = m[pos++];
			int length;
			switch (type)
			{
				case 0xE7:
					pos += 2 + Collation.Length;
					length = BitConverter.ToUInt16(m, pos);
					pos += 2;
					if (length == 0xFFFF)
						return DBNull.Value;
					pos += length;
					return Encoding.Unicode.GetString(m, pos - length, length);
				case 0x6F:
					pos++;
					length = m[pos++];
					pos += length;
					if (length == 4)
						return BaseDate.AddDays(BitConverter.ToUInt16(m, pos - 4)).AddMinutes(BitConverter.ToUInt16(m, pos - 2));
					if (length == 8)
						return BaseDate.AddDays(BitConverter.ToInt32(m, pos - 8)).AddMilliseconds(BitConverter.ToUInt32(m, pos - 4) * 10 / 3.0);
					return DBNull.Value;
				case 0x6C:
				case 0x6A:
					byte precision = m[pos + 1];
					byte scale = m[pos + 2];
					pos += 3;
					length = m[pos++];
					pos += length;
					if (length == 0)
						return DBNull.Value;
					int[] data = new int[4];
					Buffer.BlockCopy(m, pos - length + 1, data, 0, length - 1);
					return new SqlDecimal(precision, scale, m[pos - length] == 1, data).Value;
				case 0x68:
					pos++;
					length = m[pos++];
					pos += length;
					return length == 0 ? DBNull.Value : (object)(m[pos - 1] != 0);
				case 0x22:
					pos += 4;
					length = BitConverter.ToInt32(m, pos);
					pos += 4;
					if (length == -1)
						return DBNull.Value;
					pos += length;
					return m.AsSpan(pos - length, length).ToArray();
				// Parameter types other than these five, such as int or uniqueidentifier, throw
				// here and end the whole session, where SQL Server takes them.
				default:
					throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not taken by the SQL Server stand-in.");
			}
		}

		private static void WriteRows(BinaryWriter w, StatementResult result)
		{
			byte[] kinds = new byte[result.Columns.Count];
			byte[] precisions = new byte[result.Columns.Count];
			byte[] scales = new byte[result.Columns.Count];
			w.Write((byte)0x81);
			w.Write((ushort)result.Columns.Count);
			for (int i = 0; i < kinds.Length; i++)
			{
				string type = result.Columns[i].Value;
				w.Write(0);
				w.Write((ushort)0x0009);
				Match size = Regex.Match(type, @"\((\d+)(?:,\s*(\d+))?\)");
				kinds[i] = type.EndsWith("datetime") ? (byte)0x6F : type.StartsWith("decimal") ? (byte)0x6A : type == "bit" ? (byte)0x68 : type == "image" ? (byte)0x22 : (byte)0xE7;
				switch (kinds[i])
				{
					case 0x6F:
						w.Write(new byte[] { 0x6F, 8 });
						break;
					case 0x6A:
						precisions[i] = byte.Parse(size.Groups[1].Value);
						scales[i] = byte.Parse(size.Groups[2].Value);
						w.Write(new byte[] { 0x6A, 17, precisions[i], scales[i] });
						break;
					case 0x68:
						w.Write(new byte[] { 0x68, 1 });
						break;
					case 0x22:
						w.Write((byte)0x22);
						w.Write(int.MaxValue);
						// The table name, in no parts.
						w.Write((byte)0);
						break;
					default:
						w.Write((byte)0xE7);
						w.Write((ushort)(size.Success ? int.Parse(size.Groups[1].Value) * 2 : 8000));
						w.Write(Collation);
						break;
				}
				WriteBVarChar(w, result.Columns[i].Key);
			}

			foreach (object[] row in result.Rows)
			{
				w.Write((byte)0xD1);
				for (int i = 0; i < row.Length; i++)
					WriteValue(w, kinds[i], precisions[i], scales[i], row[i]);
			}
		}

		/// <summary>
		/// Writes a value that SQLite keeps by storage class as the column's declared type.
		/// </summary>
		private static void WriteValue(BinaryWriter w, byte kind, byte precision, byte scale, object value)
		{
			if (value == DBNull.Value)
			{
				if (kind == 0xE7)
					w.Write((ushort)0xFFFF);
				else
					w.Write((byte)0);
				return;
			}

			switch (kind)
			{
				case 0x6F:
					DateTime date = DateTime.Parse((string)value, CultureInfo.InvariantCulture);
					w.Write((byte)8);
					w.Write((date.Date - BaseDate).Days);
					w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 3 / 10));
					break;
				case 0x6A:
					SqlDecimal number = SqlDecimal.ConvertToPrecScale(Convert.ToDecimal(value, CultureInfo.InvariantCulture), precision, scale);
					w.Write((byte)17);
					w.Write((byte)(number.IsPositive ? 1 : 0));
					foreach (int part in number.Data)
						w.Write(part);
					break;
				case 0x68:
					w.Write((byte)1);
					w.Write(Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0);
					break;
				case 0x22:
					byte[] bytes = (byte[])value;
					w.Write((byte)16);
					w.Write(new byte[16 + 8]);
					w.Write(bytes.Length);
					w.Write(bytes);
					break;
				default:
					byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
					w.Write((ushort)text.Length);
					w.Write(text);
					break;
			}
		}

		#endregion

		#region Tokens

		private static void WriteBVarChar(BinaryWriter w, string text)
		{
			w.Write((byte)text.Length);
			w.Write(Encoding.Unicode.GetBytes(text));
		}

		private static void WriteDone(BinaryWriter w, byte token, ushort status, ushort command, long count)
		{
			w.Write(token);
			w.Write(status);
			w.Write(command);
			w.Write(count);
		}

		private static void WriteError(BinaryWriter w, int number, string message)
		{
			string server = "127.0.0.1";
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
			// Severity, state and line are fixed and the procedure name is empty for every error,
			// whatever SQL Server would report.
			w.Write(number);
			w.Write((byte)1);
			w.Write((byte)16);
			w.Write((ushort)message.Length);
			w.Write(Encoding.Unicode.GetBytes(message));
			WriteBVarChar(w, server);
			w.Write((byte)0);
			w.Write(1);
		}

		#endregion

		public void Dispose()
		{
			listener.Stop();
			database.Dispose();
		}
	}
}
