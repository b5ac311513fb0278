using System;

namespace Norroto.West.Core.Exceptions
{
    /// <summary>
    /// 共通基盤の業務例外クラス
    /// </summary>
    public class BaseException : Exception
    {
        #region コンストラクタ

        /// <summary>
        /// 業務例外を初期化します。
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="isSystemError">システムエラーかどうか（呼出し元はすべて False）</param>
        public BaseException(string message, bool isSystemError) : base(message)
        {
        }

        #endregion
    }
}
