/*
 * Handles exceptions that reach the UI thread event or the application domain event through one
 * routine. That routine optionally appends a time-stamped FATAL line to a log file and then always
 * shows an error box. Logging happens only when IsExportLog is true and LogFilePath is not empty.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Norroto.West.Core.Forms;

namespace Norroto.ImpMasterBat.Smartcat.Errors
{
    /// <summary>
    /// 未処理の例外の処理（ログファイルへの出力とエラーメッセージの表示）
    /// </summary>
    public class ExceptionHandlerEx
    {
        /// <summary>例外をログファイルに出力するか</summary>
        public bool IsExportLog { get; set; }

        /// <summary>ログファイルのパス（未作成でもよい）</summary>
        public string LogFilePath { get; set; } = "";

        /// <summary>
        /// 画面の処理中の未処理の例外（Application.ThreadException）を処理します。
        /// </summary>
        public void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            this.HandleException(e.Exception);
        }

        /// <summary>
        /// それ以外の未処理の例外（AppDomain.UnhandledException）を処理します。
        /// </summary>
        public void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and may not be an Exception. In that case ex is
            // null, and HandleException then logs and shows an empty detail part.
            this.HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// 例外をログファイルに書き込み、エラーメッセージを表示します。ログを書き込めなくても表示します。
        /// </summary>
        private void HandleException(Exception ex)
        {
            if (this.IsExportLog && !string.IsNullOrEmpty(this.LogFilePath))
            {
                try
                {
                    // The folder is created first so that a path into a new folder still works. A
                    // bare file name has no directory part, so this step is skipped for it.
                    string dir = Path.GetDirectoryName(this.LogFilePath);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // Concatenating ex writes its ToString text, which includes the type, message
                    // and stack trace.
                    File.AppendAllText(this.LogFilePath,
                                       DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " [FATAL] " + ex + "\r\n", Encoding.UTF8);
                }
                catch (Exception)
                {
                    // ログを書き込めなくてもメッセージは表示する
                }
            }
            // The box shows only ex.Message, so the stack trace appears only in the log.
            MessageBoxExBase.ShowError("予期しないエラーが発生しました。\r\n" + (ex == null ? "" : ex.Message));
        }
    }
}
