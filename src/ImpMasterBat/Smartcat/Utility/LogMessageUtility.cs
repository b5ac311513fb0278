/*
 * Logs a message at INFO or ERROR level and then shows it in a message box when asked. The log is
 * written first, so a failed write throws before any box appears.
 */
using Norroto.ImpMasterBat.Smartcat.Logger;
using Norroto.West.Core.Forms;

namespace Norroto.ImpMasterBat.Smartcat.Utility
{
    /// <summary>
    /// メッセージのログ出力と表示
    /// </summary>
    public static class LogMessageUtility
    {
        /// <summary>
        /// 情報のログを書き込み、指定があれば情報メッセージを表示します。
        /// </summary>
        public static void InfoMessage(string message, bool isShow)
        {
            // No extra items are passed, so only the message text is logged.
            LogWriterUtility.LogInfo(message, null);
            if (isShow)
            {
                MessageBoxExBase.ShowInformation(message);
            }
        }

        /// <summary>
        /// エラーのログを書き込み、指定があればエラーメッセージを表示します。
        /// </summary>
        public static void ErrorMessage(string message, bool isShow)
        {
            LogWriterUtility.LogError(message, null);
            if (isShow)
            {
                MessageBoxExBase.ShowError(message);
            }
        }
    }
}
