using Norroto.West.Core.DataAccess;

namespace Norroto.West.Core.Manager
{
    /// <summary>
    /// テーブル単位のエンティティ管理の基本クラス（SQLの方言は派生クラスが実装します）
    /// </summary>
    /// <typeparam name="entityType">エンティティの型</typeparam>
    public abstract class DatabaseEntityManagerBase<entityType>
    {
        /// <summary>エンティティを読み込むSQLを、行ロックを含めて返します。</summary>
        protected abstract void ReadEntityBaseSql(object entity, ref SqlBuilder sql, bool isLock, int wait);

        /// <summary>行ロックのSQLを追加します。</summary>
        protected abstract void AppendLockSql(ref SqlBuilder sql, bool isLock, int wait);

        /// <summary>テーブルをロックします。</summary>
        public abstract void TableLock();

        /// <summary>テーブルをロックします（ロック中は指定回数まで待って再試行します）。</summary>
        public abstract void TableLock(int tryNum, int wait);

        /// <summary>テーブルのデータを全行削除します。</summary>
        public abstract void Truncate();

        /// <summary>管理するテーブルの名前を返します。</summary>
        protected abstract string GetMyTableNmae();

        /// <summary>テーブルのあるデータベースの接続を返します。</summary>
        protected abstract DatabaseManagerBase GetDatabaseManager();
    }
}
