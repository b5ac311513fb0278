/*
 * Wraps a database-specific reader behind delegates supplied by a subclass, so callers read rows
 * the same way for every database. Read advances to the next row, and get_ItemStr finds a column
 * by name on the current row and returns its value as text. Dispose releases the wrapped reader.
 */
using System;

namespace Norroto.West.Core.DataAccess
{
    /// <summary>
    /// SQLの読込み結果の基本クラス（各データベースの読込み結果を包みます）
    /// </summary>
    public abstract class DataReaderBase : IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// 読込み結果とその操作を受け取ります。
        /// </summary>
        protected DataReaderBase(IDisposable reader, Func<bool> hasRows, Func<bool> read, Func<int> fieldCount,
                                 Func<int, string> getName, Func<int, object> getValue)
        {
            this._reader = reader;
            this._hasRows = hasRows;
            this._read = read;
            this._fieldCount = fieldCount;
            this._getName = getName;
            this._getValue = getValue;
        }

        #endregion

        #region プロパティ群

        private readonly IDisposable _reader;
        private readonly Func<bool> _hasRows;
        private readonly Func<bool> _read;
        private readonly Func<int> _fieldCount;
        private readonly Func<int, string> _getName;
        private readonly Func<int, object> _getValue;

        /// <summary>行があるか</summary>
        public bool HasRows
        {
            get { return this._hasRows(); }
        }

        #endregion

        #region メソッド

        /// <summary>次の行へ進みます。</summary>
        public bool Read()
        {
            return this._read();
        }

        /// <summary>
        /// 現在の行の列の値を文字列で返します。列名の大文字・小文字は区別せず、NULLは空文字です。
        /// </summary>
        public string get_ItemStr(string name)
        {
            // The columns are searched by name on every call. The first name that matches,
            // ignoring case, wins, so with duplicate names the lower index is used.
            for (int i = 0; i < this._fieldCount(); i++)
            {
                if (string.Equals(this._getName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    object value = this._getValue(i);
                    // NULL and DBNull both become "", so an empty string cannot be told apart from
                    // NULL. Other values go through Convert.ToString, so 12 gives "12".
                    return value == null || value is DBNull ? "" : Convert.ToString(value);
                }
            }
            // An unknown column name throws instead of returning empty text.
            throw new IndexOutOfRangeException("列「" + name + "」は読込み結果にありません。");
        }

        /// <summary>読込みを終えます。</summary>
        public void Dispose()
        {
            this._reader.Dispose();
        }

        #endregion
    }
}
