/*
 * Runs SQL against PostgreSQL through a single Npgsql connection held by the instance. Open
 * replaces any existing connection. ExecuteReader and OnExecuteNonQuery both build their commands
 * through CreateCommand, which binds named parameters to that stored connection, so Open must
 * succeed before either is called. IsLockError answers the base class's lock check by inspecting
 * the PostgreSQL SQLSTATE.
 */
using System;
using System.Collections.Generic;
using Norroto.West.Core.DataAccess;
using Norroto.West.Core.EnumType;
using Npgsql;

namespace Norroto.West.Postgres
{
    /// <summary>
    /// PostgreSQLの接続（Npgsql）
    /// </summary>
    public class DatabaseManagerPostgres : DatabaseManagerBase
    {
        /// <summary>PostgreSQLのロック待ちのエラー（lock_not_available）</summary>
        private const string LOCK_NOT_AVAILABLE = "55P03";

        /// <summary>接続</summary>
        private NpgsqlConnection _connection;

        /// <summary>
        /// 接続文字列（Host=…;Port=…;Database=…;Username=…;Password=…）で接続します。
        /// </summary>
        public void Open(string connectionString)
        {
            // Closing first means a repeated Open disposes the previous connection instead of
            // leaving it open.
            this.Close();
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            // Assigned only after Open succeeds, so a failed connect leaves _connection null,
            // because the earlier connection was already closed above.
            this._connection = connection;
        }

        /// <summary>
        /// 読込みのSQLを実行します。
        /// </summary>
        public DataReaderPostgres ExecuteReader(string sql, DbExecuteMode mode)
        {
            // The bind list comes from the base class's UseBindInfo for the given mode. The
            // command is not disposed here, and the Npgsql reader is handed to DataReaderPostgres
            // as is.
            return new DataReaderPostgres(this.CreateCommand(sql, this.UseBindInfo(mode)).ExecuteReader());
        }

        /// <summary>更新系のSQLを実行します。</summary>
        protected override int OnExecuteNonQuery(string sql, List<KeyValuePair<string, object>> binds)
        {
            using (NpgsqlCommand command = this.CreateCommand(sql, binds))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>ロック待ちのエラーか判定します。</summary>
        protected override bool IsLockError(Exception ex)
        {
            // Only a PostgresException whose SQLSTATE is 55P03 counts as a lock wait; any other
            // exception type or state returns false.
            return ex is PostgresException pg && pg.SqlState == LOCK_NOT_AVAILABLE;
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
        private NpgsqlCommand CreateCommand(string sql, List<KeyValuePair<string, object>> binds)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, this._connection);
            foreach (KeyValuePair<string, object> bind in binds)
            {
                // Leading colons are stripped to form the Npgsql parameter name, e.g. ":id"
                // becomes "id". A null value is replaced with DBNull.Value so it is sent as SQL
                // NULL.
                command.Parameters.AddWithValue(bind.Key.TrimStart(':'), bind.Value ?? DBNull.Value);
            }
            return command;
        }
    }
}
