/*
 * Base for database connections. It holds bind variables captured from a SqlBuilder until the next
 * statement, runs update statements through a subclass hook, and turns lock errors into a false
 * result. Bind variables are used once: AddBindInfo must come right before a bind-mode statement,
 * and each execution in either mode clears them. Dispose just calls Close.
 */
using System;
using System.Collections.Generic;
using Norroto.West.Core.EnumType;

namespace Norroto.West.Core.DataAccess
{
    /// <summary>
    /// データベース接続の基本クラス（バインド変数の受け渡し、ロック待ちの判定、切断）
    /// </summary>
    public abstract class DatabaseManagerBase : IDisposable
    {
        #region プロパティ群

        /// <summary>次のSQLで使うバインド変数</summary>
        private List<KeyValuePair<string, object>> _bindInfo = new List<KeyValuePair<string, object>>();

        #endregion

        #region メソッド

        /// <summary>
        /// 次に実行するSQL（BindMode）のバインド変数を受け取ります。
        /// </summary>
        public void AddBindInfo(SqlBuilder sql)
        {
            // The binds are copied, so later changes to the builder do not affect what was
            // captured. A second call replaces the earlier binds rather than adding to them.
            this._bindInfo = new List<KeyValuePair<string, object>>(sql.Binds);
        }

        /// <summary>
        /// 更新系のSQLを実行します。
        /// </summary>
        /// <returns>処理した行数</returns>
        public int ExecuteNonQuery(string sql, DbExecuteMode mode)
        {
            return this.OnExecuteNonQuery(sql, this.UseBindInfo(mode));
        }

        /// <summary>
        /// ロックを取るSQLを実行します。
        /// </summary>
        /// <returns>実行できた場合はTrue、他の接続がロックしている場合はFalse（呼出し元が再試行します）</returns>
        public bool ExecuteLockNonQuery(string sql, DbExecuteMode mode)
        {
            try
            {
                this.ExecuteNonQuery(sql, mode);
                return true;
            }
            catch (Exception ex) when (this.IsLockError(ex))
            {
                return false;
            }
        }

        /// <summary>
        /// BindModeなら受け取ったバインド変数を、NoBindModeなら空を返し、受け取ったものは消去します。
        /// </summary>
        protected List<KeyValuePair<string, object>> UseBindInfo(DbExecuteMode mode)
        {
            // If binds were captured but the statement runs in NoBindMode, an empty list is used
            // and the captured binds are still discarded.
            List<KeyValuePair<string, object>> binds = mode == DbExecuteMode.BindMode ? this._bindInfo : new List<KeyValuePair<string, object>>();
            // Resetting here keeps binds from carrying over to a later statement.
            this._bindInfo = new List<KeyValuePair<string, object>>();
            return binds;
        }

        /// <summary>更新系のSQLをバインド変数と共に実行します。</summary>
        protected abstract int OnExecuteNonQuery(string sql, List<KeyValuePair<string, object>> binds);

        /// <summary>他の接続がロックしているためのエラーか判定します。</summary>
        protected abstract bool IsLockError(Exception ex);

        /// <summary>接続を閉じます。</summary>
        public abstract void Close();

        /// <summary>接続を閉じます。</summary>
        public void Dispose()
        {
            this.Close();
        }

        #endregion
    }
}
