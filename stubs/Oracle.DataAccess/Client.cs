// スタブ: Oracle のクライアント（ODP.NET の Oracle.DataAccess.Client）とサーバーの代替。
// Norroto.West.Oracle が呼ぶメンバーだけを持ち、SQL を Npgsql で PostgreSQL に実行する。
// Data Source は EZConnect の「ホスト:ポート/データベース」形式。Oracle クライアントと同じく文ごとに確定する。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    /// <summary>
    /// 接続（User Id=…;Password=…;Data Source=ホスト:ポート/データベース）
    /// </summary>
    public sealed class OracleConnection : IDisposable
    {
        /// <summary>EZConnect の既定のポート</summary>
        private const int DEFAULT_PORT = 1521;

        /// <summary>実際の接続</summary>
        internal NpgsqlConnection Connection { get; private set; }

        public OracleConnection(string connectionString)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0)
                {
                    values[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
                }
            }

            // Only the host:port/name form is understood. A tnsnames.ora alias, which ODP.NET
            // resolves, becomes the host name here, and the part after the slash is used as the
            // PostgreSQL database rather than as an Oracle service name.
            string source = values.TryGetValue("Data Source", out string ds) ? ds : "";
            int slash = source.IndexOf('/');
            string address = slash < 0 ? source : source.Substring(0, slash);
            int colon = address.IndexOf(':');
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = colon < 0 ? address : address.Substring(0, colon),
                Port = colon < 0 ? DEFAULT_PORT : int.Parse(address.Substring(colon + 1)),
                Database = slash < 0 ? "" : source.Substring(slash + 1),
                Username = values.TryGetValue("User Id", out string user) ? user : "",
                Password = values.TryGetValue("Password", out string password) ? password : "",
            };
            this.Connection = new NpgsqlConnection(builder.ConnectionString);
        }

        /// <summary>接続します。</summary>
        public void Open()
        {
            OracleException.Run(() => this.Connection.Open());
        }

        public void Dispose()
        {
            this.Connection.Dispose();
        }
    }

    /// <summary>
    /// SQL の実行
    /// </summary>
    public sealed class OracleCommand : IDisposable
    {
        private readonly NpgsqlCommand _command;

        public OracleCommand(string cmdText, OracleConnection conn)
        {
            this._command = new NpgsqlCommand(cmdText, conn.Connection);
            this.Parameters = new OracleParameterCollection(this._command);
        }

        /// <summary>バインド変数</summary>
        public OracleParameterCollection Parameters { get; }

        /// <summary>バインド変数を名前で結び付けるか（既定の false は SQL に現れる順に結び付けます）</summary>
        public bool BindByName { get; set; }

        /// <summary>更新系の SQL を 1 つのトランザクションで実行し、確定します。</summary>
        public int ExecuteNonQuery()
        {
            this.BindParameters();
            return OracleException.Run(() =>
            {
                using (NpgsqlTransaction tran = this._command.Connection.BeginTransaction())
                {
                    this._command.Transaction = tran;
                    int count = this._command.ExecuteNonQuery();
                    tran.Commit();
                    return count;
                }
            });
        }

        /// <summary>読込みの SQL を実行します。</summary>
        public OracleDataReader ExecuteReader()
        {
            this.BindParameters();
            return new OracleDataReader(OracleException.Run(() => this._command.ExecuteReader()));
        }

        /// <summary>
        /// BindByName が false なら、SQL の n 番目の :名前 に n 番目のバインド変数を渡します（Oracle の位置による結び付け）。
        /// </summary>
        private void BindParameters()
        {
            if (this.BindByName)
            {
                return;
            }
            List<NpgsqlParameter> values = this._command.Parameters.ToList();
            this._command.Parameters.Clear();
            this._command.CommandText = Regex.Replace(this._command.CommandText, @"'[^']*'|(?<!:):\w+", m =>
            {
                int index = this._command.Parameters.Count;
                if (m.Value[0] == '\'' || index >= values.Count)
                {
                    return m.Value;
                }
                this._command.Parameters.AddWithValue("p" + index, values[index].Value);
                return ":p" + index;
            });
        }

        public void Dispose()
        {
            this._command.Dispose();
        }
    }

    /// <summary>
    /// バインド変数（:名前）
    /// </summary>
    public sealed class OracleParameterCollection
    {
        private readonly NpgsqlCommand _command;

        internal OracleParameterCollection(NpgsqlCommand command)
        {
            this._command = command;
        }

        /// <summary>バインド変数を追加します。</summary>
        public void Add(string parameterName, object value)
        {
            this._command.Parameters.AddWithValue(parameterName.TrimStart(':'), value ?? DBNull.Value);
        }
    }

    /// <summary>
    /// 読込み結果
    /// </summary>
    public sealed class OracleDataReader : IDisposable
    {
        private readonly NpgsqlDataReader _reader;

        internal OracleDataReader(NpgsqlDataReader reader)
        {
            this._reader = reader;
        }

        public bool HasRows => this._reader.HasRows;

        public int FieldCount => this._reader.FieldCount;

        public bool Read()
        {
            return this._reader.Read();
        }

        /// <summary>列名（Oracle と同じく大文字）</summary>
        public string GetName(int i)
        {
            // Every name is upper-cased, including aliases that were quoted in lower case. Oracle
            // upper-cases only unquoted identifiers and returns quoted aliases as written.
            return this._reader.GetName(i).ToUpperInvariant();
        }

        public object GetValue(int i)
        {
            return this._reader.GetValue(i);
        }

        public void Dispose()
        {
            this._reader.Dispose();
        }
    }

    /// <summary>
    /// Oracle のエラー（PostgreSQL のエラーを対応する ORA 番号にします）
    /// </summary>
    public sealed class OracleException : Exception
    {
        /// <summary>PostgreSQL の SQLSTATE と ORA 番号</summary>
        private static readonly Dictionary<string, int> NUMBERS = new Dictionary<string, int>
        {
            { "55P03", 54 },    // ORA-00054: リソース使用中（NOWAIT）
            { "28P01", 1017 },  // ORA-01017: ユーザー名/パスワードが無効
            { "42P01", 942 },   // ORA-00942: 表またはビューが存在しない
        };

        private OracleException(int number, string message, Exception inner) : base("ORA-" + number.ToString("00000") + ": " + message, inner)
        {
            this.Number = number;
        }

        /// <summary>ORA 番号</summary>
        public int Number { get; }

        /// <summary>処理を実行し、Npgsql のエラーを OracleException にします。</summary>
        internal static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (PostgresException ex)
            {
                // Any SQLSTATE not in NUMBERS becomes 20000, so other specific ORA numbers never
                // appear. ODP.NET reports the server's actual ORA number.
                throw new OracleException(NUMBERS.TryGetValue(ex.SqlState, out int number) ? number : 20000, ex.MessageText, ex);
            }
            catch (NpgsqlException ex)
            {
                // ORA-12541: リスナーがない（接続できない）
                throw new OracleException(12541, ex.Message, ex);
            }
        }

        internal static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }
    }
}
