/*
 * Writes the client's password message: the password bytes as given, after a length field, with a
 * one-byte message type in front for protocol version 3; any other protocol version writes
 * nothing.
 */
using System.IO;
using System.Reflection;
namespace Npgsql
{
	internal sealed class NpgsqlPasswordPacket : ClientMessage
	{
		private readonly byte[] password;

		private readonly ProtocolVersion protocolVersion;

		private static readonly string CLASSNAME = MethodBase.GetCurrentMethod().DeclaringType.Name;

		public NpgsqlPasswordPacket(byte[] password, ProtocolVersion protocolVersion)
		{
			NpgsqlEventLog.LogMethodEnter(LogLevel.Debug, CLASSNAME, CLASSNAME);
			this.password = password;
			this.protocolVersion = protocolVersion;
		}

		public override void WriteToStream(Stream outputStream)
		{
			NpgsqlEventLog.LogMethodEnter(LogLevel.Debug, CLASSNAME, "WriteToStream");
			switch (protocolVersion)
			{
				case ProtocolVersion.Version2:
					// The length counts its own four bytes, the password bytes and one more byte,
					// so a 6-byte password gives 11.
					PGUtil.WriteInt32(outputStream, 4 + password.Length + 1);
					PGUtil.WriteBytes(password, outputStream);
					break;
				case ProtocolVersion.Version3:
					outputStream.WriteByte((byte)112);
					PGUtil.WriteInt32(outputStream, 4 + password.Length + 1);
					PGUtil.WriteBytes(password, outputStream);
					break;
			}
		}
	}
}
