/*
 * Stand-in for SQL Server, which is not to be had here. It speaks as much of the TDS protocol as
 * Mono's System.Data.SqlClient needs for the SQL dialogs and the SQL Server data source, and no
 * more: PRELOGIN (no encryption), LOGIN7 with one SQL login, the RPC request sp_databases and the
 * batch "SELECT * FROM <table>". Every *.xml file of its folder is one database, named after the
 * file, read afresh with DataSet.ReadXml on each request; its tables come back with every column
 * as nvarchar. It listens on the loopback address only and registers its instance in the
 * registry as an installation does.
 *
 * Start: SqlServer.StandIn.exe <folder> <user> <password> [port]   (port 1433 when not given)
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;

namespace SqlServer.StandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("Usage: SqlServer.StandIn.exe <folder> <user> <password> [port]");
				return 2;
			}
			TdsServer.Register();
			var server = new TdsServer(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 1433);
			server.Start();
			Console.WriteLine("Listening on {0}, databases in {1}", server.EndPoint, Path.GetFullPath(args[0]));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}

	/// <summary>
	/// The responder: one thread accepts, one thread serves each client.
	/// </summary>
	public class TdsServer : IDisposable
	{
		private const byte Batch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
		private const ushort DoneFinal = 0x0000, DoneError = 0x0002, DoneCount = 0x0010, DoneAttention = 0x0020;
		private const int PacketSize = 4096;
		// Latin1_General_CI_AS: LCID 0x0409, case-insensitive, accent-sensitive.
		private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x00 };

		private readonly string _folder, _user, _password;
		private readonly TcpListener _listener;

		public TdsServer(string folder, string user, string password, int port)
		{
			_folder = folder;
			_user = user;
			_password = password;
			_listener = new TcpListener(IPAddress.Loopback, port);
		}

		public IPEndPoint EndPoint
		{
			get { return (IPEndPoint)_listener.LocalEndpoint; }
		}

		/// <summary>
		/// Registers the default instance as an installation does.
		/// </summary>
		public static void Register()
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server"))
			{
				key.SetValue("InstalledInstances", new[] { "MSSQLSERVER" }, RegistryValueKind.MultiString);
			}
		}

		public void Start()
		{
			_listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			_listener.Stop();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = _listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void Serve(TcpClient client)
		{
			string database = null;
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					byte type;
					byte[] data;
					while (Receive(stream, out type, out data))
					{
						var reply = new Tokens();
						bool goOn = true;
						switch (type)
						{
							case PreLogin:
								AnswerPreLogin(reply);
								break;
							case Login7:
								goOn = AnswerLogin(data, reply, ref database);
								break;
							case Batch:
								AnswerBatch(Encoding.Unicode.GetString(data, HeadersLength(data), data.Length - HeadersLength(data)), database, reply);
								break;
							case Rpc:
								AnswerRpc(data, reply);
								break;
							case Attention:
								reply.Done(0xFD, DoneAttention, 0, 0);
								break;
							default:
								reply.Error(102, 15, string.Format("The stand-in does not answer TDS message type {0}.", type));
								reply.Done(0xFD, DoneError, 0, 0);
								break;
						}
						Send(stream, reply.ToArray());
						if (!goOn) break;
					}
				}
			}
			catch (IOException) { }
			catch (SocketException) { }
		}

		/// <summary>
		/// Reads one message, which may span several packets.
		/// </summary>
		private static bool Receive(Stream stream, out byte type, out byte[] data)
		{
			var message = new MemoryStream();
			var header = new byte[8];
			type = 0;
			do
			{
				if (!ReadAll(stream, header, 8))
				{
					data = null;
					return false;
				}
				type = header[0];
				var body = new byte[((header[2] << 8) | header[3]) - 8];
				if (!ReadAll(stream, body, body.Length))
				{
					data = null;
					return false;
				}
				message.Write(body, 0, body.Length);
			}
			while ((header[1] & 0x01) == 0);
			data = message.ToArray();
			return true;
		}

		private static bool ReadAll(Stream stream, byte[] buffer, int count)
		{
			for (int done = 0, n; done < count; done += n)
			{
				if ((n = stream.Read(buffer, done, count - done)) == 0) return false;
			}
			return true;
		}

		/// <summary>
		/// Sends a reply as tabular result packets of the default packet size.
		/// </summary>
		private static void Send(Stream stream, byte[] reply)
		{
			int offset = 0;
			byte id = 1;
			do
			{
				int length = Math.Min(PacketSize - 8, reply.Length - offset);
				bool last = offset + length == reply.Length;
				var packet = new byte[length + 8];
				packet[0] = Reply;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)(packet.Length >> 8);
				packet[3] = (byte)packet.Length;
				packet[5] = 51; // SPID
				packet[6] = id++;
				Array.Copy(reply, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				offset += length;
			}
			while (offset < reply.Length);
		}

		/// <summary>
		/// PRELOGIN: version, encryption not supported, instance accepted, no thread ID, no MARS.
		/// </summary>
		private static void AnswerPreLogin(Tokens reply)
		{
			byte[][] options = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[0], new byte[] { 0x00 } };
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				reply.Byte((byte)i).UShortBE(offset).UShortBE(options[i].Length);
				offset += options[i].Length;
			}
			reply.Byte(0xFF);
			foreach (byte[] option in options) reply.Bytes(option);
		}

		/// <summary>
		/// LOGIN7: the user and password must be the server's, the initial database one of its folder.
		/// </summary>
		private bool AnswerLogin(byte[] data, Tokens reply, ref string database)
		{
			string user = LoginText(data, 40), password = LoginPassword(data, 44), initial = LoginText(data, 68);
			if (!string.Equals(user, _user, StringComparison.OrdinalIgnoreCase) || password != _password)
			{
				reply.Error(18456, 14, string.Format("Login failed for user '{0}'.", user));
				reply.Done(0xFD, DoneError, 0, 0);
				return false;
			}
			if (initial.Length == 0)
			{
				initial = "master";
			}
			else if (DatabaseFile(initial) == null)
			{
				reply.Error(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", initial));
				reply.Done(0xFD, DoneError, 0, 0);
				return false;
			}
			database = initial;
			reply.EnvChange(1, initial);
			reply.Byte(0xE3).UShort(3 + Collation.Length).Byte(7).Byte((byte)Collation.Length).Bytes(Collation).Byte(0);
			reply.EnvChange(4, PacketSize.ToString());
			// LOGINACK: T-SQL, TDS 7.4, program name and version 11.0.2100.
			string program = "Microsoft SQL Server";
			reply.Byte(0xAD).UShort(1 + 4 + 1 + program.Length * 2 + 4).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 0x04 })
			     .BText(program).Bytes(new byte[] { 11, 0, 0x08, 0x34 });
			reply.Done(0xFD, DoneFinal, 0, 0);
			return true;
		}

		private static string LoginText(byte[] data, int at)
		{
			int offset = BitConverter.ToUInt16(data, at), length = BitConverter.ToUInt16(data, at + 2);
			return Encoding.Unicode.GetString(data, offset, length * 2);
		}

		/// <summary>
		/// The password of LOGIN7: each byte XOR 0xA5, then its nibbles swapped.
		/// </summary>
		private static string LoginPassword(byte[] data, int at)
		{
			int offset = BitConverter.ToUInt16(data, at), length = BitConverter.ToUInt16(data, at + 2) * 2;
			var bytes = new byte[length];
			for (int i = 0; i < length; i++)
			{
				int b = data[offset + i] ^ 0xA5;
				bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
			}
			return Encoding.Unicode.GetString(bytes);
		}

		/// <summary>
		/// The length of the ALL_HEADERS that open a batch or RPC request.
		/// </summary>
		private static int HeadersLength(byte[] data)
		{
			return BitConverter.ToInt32(data, 0);
		}

		private void AnswerBatch(string text, string database, Tokens reply)
		{
			Match select = Regex.Match(text, @"^\s*SELECT\s+\*\s+FROM\s+(?:\[([^\]]+)\]|(\w+))\s*;?\s*$", RegexOptions.IgnoreCase);
			if (!select.Success)
			{
				reply.Error(102, 15, "The stand-in answers only SELECT * FROM <table>.");
				reply.Done(0xFD, DoneError, 0, 0);
				return;
			}
			string name = select.Groups[1].Success ? select.Groups[1].Value : select.Groups[2].Value;
			string file = DatabaseFile(database);
			var data = new DataSet();
			if (file != null)
			{
				data.ReadXml(file);
			}
			if (!data.Tables.Contains(name))
			{
				reply.Error(208, 16, string.Format("Invalid object name '{0}'.", name));
				reply.Done(0xFD, DoneError, 0, 0);
				return;
			}
			DataTable table = data.Tables[name];
			reply.Byte(0x81).UShort(table.Columns.Count);
			foreach (DataColumn column in table.Columns)
			{
				reply.NVarCharColumn(column.ColumnName);
			}
			foreach (DataRow row in table.Rows)
			{
				reply.Byte(0xD1);
				foreach (DataColumn column in table.Columns)
				{
					reply.NVarChar(row.IsNull(column) ? null : Convert.ToString(row[column]));
				}
			}
			reply.Done(0xFD, DoneCount, 0xC1, table.Rows.Count);
		}

		/// <summary>
		/// sp_databases: DATABASE_NAME, DATABASE_SIZE (KB) and REMARKS of each data file.
		/// </summary>
		private void AnswerRpc(byte[] data, Tokens reply)
		{
			int at = HeadersLength(data);
			int length = BitConverter.ToUInt16(data, at);
			string name = length == 0xFFFF ? "#" + BitConverter.ToUInt16(data, at + 2) : Encoding.Unicode.GetString(data, at + 2, length * 2);
			if (!string.Equals(name, "sp_databases", StringComparison.OrdinalIgnoreCase))
			{
				reply.Error(2812, 16, string.Format("Could not find stored procedure '{0}'.", name));
				reply.Done(0xFE, DoneError, 0, 0);
				return;
			}
			string[] files = Directory.GetFiles(_folder, "*.xml");
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			reply.Byte(0x81).UShort(3);
			reply.NVarCharColumn("DATABASE_NAME");
			reply.UInt(0).UShort(0x0001).Byte(0x26).Byte(4).BText("DATABASE_SIZE");
			reply.NVarCharColumn("REMARKS");
			foreach (string file in files)
			{
				reply.Byte(0xD1).NVarChar(Path.GetFileNameWithoutExtension(file));
				reply.Byte(4).UInt((uint)(new FileInfo(file).Length / 1024));
				reply.NVarChar(null);
			}
			reply.Byte(0x79).UInt(0); // RETURNSTATUS
			reply.Done(0xFE, DoneCount, 0xE0, files.Length);
		}

		/// <summary>
		/// The data file of a database of the folder, or null.
		/// </summary>
		private string DatabaseFile(string database)
		{
			foreach (string file in Directory.GetFiles(_folder, "*.xml"))
			{
				if (string.Equals(Path.GetFileNameWithoutExtension(file), database, StringComparison.OrdinalIgnoreCase))
				{
					return file;
				}
			}
			return null;
		}

		/// <summary>
		/// The token stream of one reply.
		/// </summary>
		private class Tokens
		{
			private readonly MemoryStream _data = new MemoryStream();

			public byte[] ToArray()
			{
				return _data.ToArray();
			}

			public Tokens Byte(byte value)
			{
				_data.WriteByte(value);
				return this;
			}

			public Tokens Bytes(byte[] value)
			{
				_data.Write(value, 0, value.Length);
				return this;
			}

			public Tokens UShort(int value)
			{
				return Bytes(BitConverter.GetBytes((ushort)value));
			}

			public Tokens UShortBE(int value)
			{
				return Byte((byte)(value >> 8)).Byte((byte)value);
			}

			public Tokens UInt(uint value)
			{
				return Bytes(BitConverter.GetBytes(value));
			}

			/// <summary>B_VARCHAR: length in characters as a byte, then UCS-2.</summary>
			public Tokens BText(string value)
			{
				return Byte((byte)value.Length).Bytes(Encoding.Unicode.GetBytes(value));
			}

			/// <summary>US_VARCHAR: length in characters as a ushort, then UCS-2.</summary>
			public Tokens USText(string value)
			{
				return UShort(value.Length).Bytes(Encoding.Unicode.GetBytes(value));
			}

			/// <summary>COLMETADATA entry of a nullable nvarchar(4000) column.</summary>
			public Tokens NVarCharColumn(string name)
			{
				return UInt(0).UShort(0x0001).Byte(0xE7).UShort(8000).Bytes(Collation).BText(name);
			}

			/// <summary>An nvarchar value of a ROW; 0xFFFF is NULL.</summary>
			public Tokens NVarChar(string value)
			{
				if (value == null) return UShort(0xFFFF);
				byte[] bytes = Encoding.Unicode.GetBytes(value);
				return UShort(bytes.Length).Bytes(bytes);
			}

			public Tokens EnvChange(byte type, string value)
			{
				return Byte(0xE3).UShort(1 + 1 + value.Length * 2 + 1).Byte(type).BText(value).Byte(0);
			}

			public Tokens Error(int number, byte severity, string message)
			{
				string server = Environment.MachineName;
				Byte(0xAA).UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
				return UInt((uint)number).Byte(1).Byte(severity).USText(message).BText(server).Byte(0).UInt(1);
			}

			public Tokens Done(byte token, ushort status, ushort command, long rows)
			{
				return Byte(token).UShort(status).UShort(command).Bytes(BitConverter.GetBytes(rows));
			}
		}
	}
}
