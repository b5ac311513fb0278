/*
 * Collects SQL text line by line together with named bind values, and skips any condition whose
 * value is null. ToSql returns the finished text and Binds returns the name and value pairs, which
 * DatabaseManagerBase.AddBindInfo copies before execution. Clear resets both so the builder can be
 * reused.
 */
using System.Collections.Generic;
using System.Text;

namespace Norroto.West.Core.DataAccess
{
    /// <summary>
    /// SQL文とバインド変数を組み立てます。
    /// </summary>
    public class SqlBuilder
    {
        #region プロパティ群

        /// <summary>SQL文の行</summary>
        private readonly StringBuilder _sql = new StringBuilder();

        /// <summary>バインド変数（名前と値）</summary>
        private readonly List<KeyValuePair<string, object>> _binds = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// バインド変数（名前と値）を取得します。DatabaseManagerBase.AddBindInfo が受け取ります。
        /// </summary>
        public IList<KeyValuePair<string, object>> Binds
        {
            // The read-only view means callers can add binds only through AddSqlBind.
            get { return this._binds.AsReadOnly(); }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// SQL文に1行追加します。
        /// </summary>
        public void AddSqlLine(string sql)
        {
            // Every line ends with CRLF, including the last one.
            this._sql.Append(sql).Append("\r\n");
        }

        /// <summary>
        /// 値がある場合だけ、SQL文の行（sqlPart + bindName）とバインド変数を追加します。
        /// </summary>
        public void AddSqlBind(string sqlPart, string bindName, object value)
        {
            // A null value drops both the SQL line and the bind, so AddSqlBind("AND code = ",
            // ":code", null) adds nothing. An empty string is not null and is added.
            if (value == null)
            {
                return;
            }
            this.AddSqlLine(sqlPart + bindName);
            this._binds.Add(new KeyValuePair<string, object>(bindName, value));
        }

        /// <summary>
        /// SQL文を返します。
        /// </summary>
        public string ToSql()
        {
            return this._sql.ToString();
        }

        /// <summary>
        /// SQL文とバインド変数を消去します。
        /// </summary>
        public void Clear()
        {
            this._sql.Clear();
            this._binds.Clear();
        }

        #endregion
    }
}
