/*
 * Gathers the error messages for one control and joins them for display. The indexer takes the
 * separator, and ErrorTextAll joins the messages with CRLF.
 */
using System.Collections.Generic;

namespace Norroto.West.Core.Errors
{
    /// <summary>
    /// 1つのコントロール（セル・行・グリッド）のエラーメッセージを集めます。
    /// </summary>
    public class InputErrorInfo
    {
        #region コンストラクタ

        /// <summary>エラー情報を初期化します。</summary>
        public InputErrorInfo()
        {
            this._errorList = new List<string>();
        }

        #endregion

        #region プロパティ群

        /// <summary>エラーメッセージ</summary>
        private readonly List<string> _errorList;

        /// <summary>
        /// エラーメッセージの件数を取得します。
        /// </summary>
        public int ErrorCount
        {
            // Zero means no error message has been added.
            get { return this._errorList.Count; }
        }

        /// <summary>
        /// すべてのエラーメッセージを区切り文字でつないで取得します。
        /// </summary>
        /// <param name="separator">区切り文字</param>
        public string this[string separator]
        {
            // With messages "A" and "B", this[", "] gives "A, B". With no messages it gives "".
            get { return string.Join(separator, this._errorList); }
        }

        #endregion

        #region パブリックメソッド群

        /// <summary>
        /// エラーメッセージを追加します。
        /// </summary>
        public void AddError(string message)
        {
            // Messages are kept in the order given, including duplicates.
            this._errorList.Add(message);
        }

        /// <summary>
        /// すべてのエラーメッセージを改行でつないで取得します。
        /// </summary>
        public string ErrorTextAll()
        {
            return this["\r\n"];
        }

        #endregion
    }
}
