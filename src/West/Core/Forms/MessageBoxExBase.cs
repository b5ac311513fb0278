/*
 * Wraps MessageBox.Show in static helpers that fix the caption, buttons and icon for each kind of
 * message, so callers pass only the text. The error, warning and information dialogs show a single
 * OK button. The confirmation helpers show Yes and No and return the DialogResult. The enum
 * overloads choose a fixed question or completion text and then call the string overloads.
 */
using System.Windows.Forms;
using Norroto.West.Core.EnumType;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// 定型のメッセージボックス
    /// </summary>
    public class MessageBoxExBase
    {
        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        public static void ShowError(string text)
        {
            MessageBox.Show(text, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 警告メッセージを表示します。
        /// </summary>
        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 情報メッセージを表示します。
        /// </summary>
        public static void ShowInformation(string text)
        {
            MessageBox.Show(text, "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 定型の情報メッセージを詳細と共に表示します。
        /// </summary>
        public static void ShowInformation(MsgEnumInformation information, string detail)
        {
            // The completion text ends with CRLF, so detail always starts on its own second line;
            // an empty detail leaves just the first line and the break.
            ShowInformation("処理が完了しました。\r\n" + detail);
        }

        /// <summary>
        /// 定型の確認メッセージを表示します。
        /// </summary>
        public static DialogResult ShowQues(MsgEnumQuestion question)
        {
            switch (question)
            {
                // Only DataUpdate gets the update wording; every other value falls to the generic
                // prompt, and both keep Yes as the default button.
                case MsgEnumQuestion.DataUpdate:
                    return ShowQues("更新してもよろしいですか？", false);
                default:
                    return ShowQues("実行してもよろしいですか？", false);
            }
        }

        /// <summary>
        /// 確認メッセージを「はい」「いいえ」で表示します。
        /// </summary>
        /// <param name="text">メッセージ</param>
        /// <param name="isDefaultNo">「いいえ」を既定のボタンにする場合はTrue</param>
        public static DialogResult ShowQues(string text, bool isDefaultNo)
        {
            // In a YesNo box Button2 is No, so isDefaultNo true makes a plain Enter answer No.
            return MessageBox.Show(text, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                   isDefaultNo ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
        }
    }
}
