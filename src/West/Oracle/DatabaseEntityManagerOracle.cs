/*
 * Oracle layer of the entity manager that adds Oracle row-lock clauses to entity reads and issues
 * table-lock and truncate statements against the table named by the base class. Derived classes
 * supply only the entity query through ReadEntitySql. ReadEntityBaseSql then adds the lock clause,
 * so the lock text always ends the statement.
 */
using Norroto.West.Core;
using Norroto.West.Core.DataAccess;
using Norroto.West.Core.Manager;
using EnumType = Norroto.West.Core.EnumType;

namespace Norroto.West.Oracle
{

    /// <summary>
    /// 抽象管理クラス。
    /// </summary>
    public abstract class DatabaseEntityManagerOracle<entityType> : DatabaseEntityManagerBase<entityType>
    {
        /// <summary>
        /// エンティティのSQLを返す。
        /// </summary>
        /// <param name="entity">エンティティ</param>
        /// <param name="sql">エンティティのSQL</param>
        protected abstract void ReadEntitySql(object entity, ref SqlBuilder sql);

        /// <summary>
        /// エンティティのSQLを返す。
        /// </summary>
        /// <param name="entity">エンティティ</param>
        /// <param name="sql">エンティティのSQL</param>
        protected override void ReadEntityBaseSql(object entity, ref SqlBuilder sql, bool isLock, int wait)
        {

            // The derived query must come first because Oracle expects the FOR UPDATE clause at
            // the end of the statement.
            ReadEntitySql(entity, ref sql);

            this.AppendLockSql(ref sql, isLock, wait);
        }

        /// <summary>
        /// 行ロック用のSQLを返す。
        /// </summary>
        protected override void AppendLockSql(ref SqlBuilder sql, bool isLock, int wait)
        {

            // Without isLock nothing is appended. A wait of zero or less asks for NoWait, which
            // fails at once on a locked row; a positive wait is passed to Oracle as the number of
            // seconds to wait.
            if (isLock & wait <= 0)
            {
                sql.AddSqlLine("For Update NoWait");
            }
            else if (isLock & wait > 0)
            {
                sql.AddSqlLine("For Update Wait " + wait);
            }
        }

        /// <summary>
        /// テーブルロック。
        /// </summary>
        public override void TableLock()
        {
            SqlBuilder sql = new SqlBuilder();

            sql.Clear();
            // NoWait makes the exclusive lock fail immediately if another session holds a
            // conflicting lock.
            sql.AddSqlLine("Lock Table " + this.GetMyTableNmae() + " In Exclusive Mode NoWait");

            this.GetDatabaseManager().ExecuteNonQuery(sql.ToSql(), EnumType.DbExecuteMode.NoBindMode);

        }

        /// <summary>
        /// ロックリトライ付きテーブルロック。
        /// </summary>
        public override void TableLock(int tryNum, int wait)
        {
            SqlBuilder sql = new SqlBuilder();

            sql.Clear();
            sql.AddSqlLine("Lock Table " + this.GetMyTableNmae() + " In Exclusive Mode NoWait");

            // Up to tryNum attempts are made; a tryNum of zero or less issues no statement at all.
            for (int no = 1; no <= tryNum; no++)
            {
                // Every attempt but the last goes through ExecuteLockNonQuery, whose false result
                // leads to a retry after a pause of wait milliseconds. The final attempt uses
                // ExecuteNonQuery, and its outcome is left to the caller.
                if (no < tryNum)
                {
                    // ロックリトライ付きでクエリを実行。
                    if (this.GetDatabaseManager().ExecuteLockNonQuery(sql.ToSql(), EnumType.DbExecuteMode.NoBindMode))
                    {
                        break;
                    }
                }
                else
                {
                    // 最後の時は、単なるクエリ実行。
                    this.GetDatabaseManager().ExecuteNonQuery(sql.ToSql(), EnumType.DbExecuteMode.NoBindMode);
                }

                // リトライ待ち
                System.Threading.Thread.Sleep(wait);
            }
        }

        /// <summary>
        /// テーブルのデータを全行削除します。
        /// </summary>
        public override void Truncate()
        {

            SqlBuilder sql = new SqlBuilder();
            sql.Clear();
            // The statement removes every row of the table and has no filter.
            sql.AddSqlLine("Truncate Table " + this.GetMyTableNmae());

            this.GetDatabaseManager().ExecuteNonQuery(sql.ToSql(), EnumType.DbExecuteMode.NoBindMode);
        }

    }
}
