/*
 * Event arguments for the start and end of an error check. The first lets a handler cancel the
 * check so the value counts as valid. The second collects extra messages that a handler adds to
 * report errors.
 */
using System;
using System.Collections.Generic;

namespace Norroto.West.Core.Errors
{
    /// <summary>
    /// エラーチェック開始時のイベント引数（Cancelでチェックを行わずに正常とします）
    /// </summary>
    public class ErrorCheckingEventArgs : EventArgs
    {
        /// <summary>チェックを取りやめるか</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// エラーチェック終了時のイベント引数（ErrorMessageに追加するとエラーになります）
    /// </summary>
    public class ErrorCheckedEventArgs : EventArgs
    {
        /// <summary>追加のエラーメッセージ</summary>
        private readonly List<string> _errorMessage = new List<string>();

        /// <summary>追加のエラーメッセージを取得します。</summary>
        public List<string> ErrorMessage
        {
            get { return this._errorMessage; }
        }
    }
}
