/*
 * Event argument types for the input controls. They let handlers stop the move after Enter, stop a
 * clear or learn that it finished, and read which control showed which error text.
 */
using System;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// Enterキー押下時のイベント引数（MoveCancelで次のコントロールへの移動を取りやめます）
    /// </summary>
    public class KeyPressEnterEventArgs : EventArgs
    {
        /// <summary>次のコントロールへの移動を取りやめるか</summary>
        public bool MoveCancel { get; set; }
    }

    /// <summary>
    /// クリア処理直前のイベント引数（Cancelでクリアを取りやめます）
    /// </summary>
    public class ControlClearingEventArgs : EventArgs
    {
        /// <summary>クリアを取りやめるか</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// クリア処理直後のイベント引数
    /// </summary>
    public class ControlClearedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// エラーツールチップ表示後のイベント引数
    /// </summary>
    public class SetErroredEventArgs : EventArgs
    {
        /// <summary>エラー表示後のイベント引数を初期化します。</summary>
        /// <param name="control">エラーを表示したコントロール</param>
        /// <param name="errorText">表示したエラー文字列</param>
        public SetErroredEventArgs(Control control, string errorText)
        {
            // Both values are get-only and fixed when the event is raised, so handlers can only
            // read them.
            this.Control = control;
            this.ErrorText = errorText;
        }

        /// <summary>エラーを表示したコントロール</summary>
        public Control Control { get; }

        /// <summary>表示したエラー文字列</summary>
        public string ErrorText { get; }
    }
}
