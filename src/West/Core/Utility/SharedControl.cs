/*
 * Key and validation helpers shared by the input controls: detecting a bare Enter press, clicking
 * a button reached with Enter, deciding whether the automatic checks apply, and cancelling
 * keystrokes that would exceed a Shift_JIS byte limit.
 */
using System.Windows.Forms;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Errors;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// コントロール操作の共通処理
    /// </summary>
    public static class SharedControl
    {
        /// <summary>
        /// 修飾キーなしのEnterキーか判定します。
        /// </summary>
        public static bool IsKeyPressEnterOnly(KeyPressEventArgs e)
        {
            // Keys.Enter is 13, the same as the carriage-return KeyChar; a held Shift, Control or
            // Alt disqualifies the press.
            return e.KeyChar == (char)Keys.Enter && Control.ModifierKeys == Keys.None;
        }

        /// <summary>
        /// BackSpaceなどの制御文字か判定します。
        /// </summary>
        public static bool IsKeyPressSystemKey(KeyPressEventArgs e)
        {
            return char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// Enterキーで移動した先がボタンの場合、クリックします。
        /// </summary>
        public static void EnterKeyMoveClick(Form form)
        {
            // A null form or any active control other than an enabled Button leaves nothing
            // clicked.
            if (form != null && form.ActiveControl is Button button && button.Enabled)
            {
                button.PerformClick();
            }
        }

        /// <summary>
        /// 自動のエラーチェックが必要か判定します（チェックなしの設定、使用不可、非表示、読取専用は不要）。
        /// </summary>
        public static bool IsNeedControlAutoCheck(Control control, InputErrorSetting setting, bool readOnly)
        {
            if (setting.RunErrorCheck == ControlErrorCheckMode.NoCheck)
            {
                return false;
            }
            if (!control.Enabled || !control.Visible || readOnly)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 入力後のバイト数（Shift_JIS）が最大桁数を超える文字の入力を取り消します。
        /// </summary>
        /// <returns>取り消した場合はTrue</returns>
        public static bool MaxLengthSJisKeyPress(string text, int maxLength, string selectedText, KeyPressEventArgs e, bool isSJis)
        {
            // Control characters such as Backspace always pass, so the user can still delete text
            // at the limit.
            if (!isSJis || IsKeyPressSystemKey(e))
            {
                return false;
            }
            // The typed character replaces the selection, so the selection's bytes are subtracted.
            // For example, text あいう is 6 bytes: with MaxLength 7, typing a gives 7 and is kept,
            // while typing え gives 8 and is cancelled.
            int byteCount = SharedString.GetByteCount(text) - SharedString.GetByteCount(selectedText)
                            + SharedString.GetByteCount(e.KeyChar.ToString());
            if (byteCount > maxLength)
            {
                e.Handled = true;
                return true;
            }
            return false;
        }
    }
}
