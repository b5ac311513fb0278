/*
 * Runs SQL against Oracle for DatabaseManagerBase through one shared connection. Open replaces any
 * held connection with a newly opened one. ExecuteReader and OnExecuteNonQuery both build their
 * commands with CreateCommand, and IsLockError reports ORA-00054 (resource busy) as a lock error.
 * Commands use whatever _connection holds, so Open has to succeed before any SQL is run.
 */
using System;
using System.Collections.Generic;
using Norroto.West.Core.DataAccess;
using Norroto.West.Core.EnumType;
using Oracle.DataAccess.Client;

namespace Norroto.West.Oracle
{
    /// <summary>
    /// Oracleの接続（Oracle.DataAccess）
    /// </summary>
    public class DatabaseManagerOracle : DatabaseManagerBase
    {
        /// <summary>ORA-00054: リソース使用中（NOWAIT）</summary>
        private const int ORA_RESOURCE_BUSY = 54;

        /// <summary>接続</summary>
        private OracleConnection _connection;

        /// <summary>
        /// 接続文字列（User Id=…;Password=…;Data Source=…）で接続します。
        /// </summary>
        public void Open(string connectionString)
        {
            // Closing first keeps a repeated Open from leaving the previous connection undisposed.
            this.Close();
            OracleConnection connection = new OracleConnection(connectionString);
            connection.Open();
            // Assigned only after Open succeeds, so a failed open leaves _connection null, as
            // Close left it.
            this._connection = connection;
        }

        /// <summary>
        /// 読込みのSQLを実行します。
        /// </summary>
        public DataReaderOracle ExecuteReader(string sql, DbExecuteMode mode)
        {
            // The bind list comes from the base class's UseBindInfo for the given mode.
            return new DataReaderOracle(this.CreateCommand(sql, this.UseBindInfo(mode)).ExecuteReader());
        }

        /// <summary>更新系のSQLを実行します（文ごとに確定します）。</summary>
        protected override int OnExecuteNonQuery(string sql, List<KeyValuePair<string, object>> binds)
        {
            using (OracleCommand command = this.CreateCommand(sql, binds))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>ロック待ちのエラーか判定します。</summary>
        protected override bool IsLockError(Exception ex)
        {
            // Any other exception type, or any other ORA number, is not treated as a lock wait.
            return ex is OracleException ora && ora.Number == ORA_RESOURCE_BUSY;
        }

        /// <summary>接続を閉じます。</summary>
        public override void Close()
        {
            if (this._connection != null)
            {
                this._connection.Dispose();
                this._connection = null;
            }
        }

        /// <summary>バインド変数（:名前）を付けたコマンド</summary>
        private OracleCommand CreateCommand(string sql, List<KeyValuePair<string, object>> binds)
        {
            OracleCommand command = new OracleCommand(sql, this._connection) { BindByName = true };
            foreach (KeyValuePair<string, object> bind in binds)
            {
                command.Parameters.Add(bind.Key, bind.Value);
            }
            return command;
        }
    }
}
