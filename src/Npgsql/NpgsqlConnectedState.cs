/*
 * Runs the connected phase of a backend connection: Startup sends a startup packet with the
 * connector's protocol version, database and user, flushes it, then processes the backend's
 * replies, while CancelRequest writes the backend key data as a cancel message.
 */
using System.IO;
namespace Npgsql
{
	internal sealed class NpgsqlConnectedState : NpgsqlState
	{
		public static readonly NpgsqlConnectedState Instance = new NpgsqlConnectedState();

		private NpgsqlConnectedState()
		{
		}

		public override void Startup(NpgsqlConnector context)
		{
			NpgsqlStartupPacket npgsqlStartupPacket = new NpgsqlStartupPacket(296, context.BackendProtocolVersion, context.Database, context.UserName, "", "", "");
			npgsqlStartupPacket.WriteToStream(new BufferedStream(context.Stream));
			context.RequireReadyForQuery = false;
			// The connection timeout becomes the command timeout before the startup replies are
			// read.
			context.Mediator.CommandTimeout = context.ConnectionTimeout;
			context.Stream.Flush();
			ProcessBackendResponses(context);
		}

		public override void CancelRequest(NpgsqlConnector context)
		{
			NpgsqlCancelRequest npgsqlCancelRequest = new NpgsqlCancelRequest(context.BackEndKeyData);
			npgsqlCancelRequest.WriteToStream(context.Stream);
		}
	}
}
