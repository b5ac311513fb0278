using System;

namespace Norroto.West.Core.DataAccess
{
    /// <summary>
    /// SQLの読込み結果の基本クラス
    /// </summary>
    public abstract class DataReaderBase : IDisposable
    {
        /// <summary>行があるか</summary>
        public abstract bool HasRows { get; }

        /// <summary>次の行へ進みます。</summary>
        public abstract bool Read();

        /// <summary>列の数</summary>
        protected abstract int FieldCount { get; }

        /// <summary>列の名前</summary>
        protected abstract string GetName(int ordinal);

        /// <summary>列の値</summary>
        protected abstract object GetValue(int ordinal);

        /// <summary>読込みを終えます。</summary>
        public abstract void Dispose();

        /// <summary>
        /// 現在の行の列の値を文字列で返します。列名の大文字・小文字は区別せず、NULLは空文字です。
        /// </summary>
        public string get_ItemStr(string name)
        {
            for (int i = 0; i < this.FieldCount; i++)
            {
                if (string.Equals(this.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    object value = this.GetValue(i);
                    return value == null || value is DBNull ? "" : Convert.ToString(value);
                }
            }
            throw new IndexOutOfRangeException("列「" + name + "」は読込み結果にありません。");
        }
    }
}
