/*
 * Checks two logging paths: LogWriterUtility appending formatted lines to a per-day file and
 * deleting old files in LogClean, and ExceptionHandlerEx, attached to Application.ThreadException,
 * writing an exception thrown while painting to its log file and showing one message box. The
 * second test pumps Windows messages itself so that the paint and the handler run before the
 * assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Norroto.ImpMasterBat.Smartcat.Errors;
using Norroto.ImpMasterBat.Smartcat.Logger;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace Norroto.Tests.Smartcat
{
    public class LogTests
    {
        /// <summary>
        /// Daily files are named yyyyMMdd.log in this folder, so today's file is found from the
        /// current date alone.
        /// </summary>
        private static readonly string LogFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        [Fact]
        public void LogWriterWritesDatedLinesAndCleansOldFiles()
        {
            LogWriterUtility.LogInfo("起動処理開始しました。", LogWriterUtility.LogAdd("バージョン", "1.2.3.4"));
            string today = Path.Combine(LogFolder, DateTime.Today.ToString("yyyyMMdd") + ".log");
            string last = File.ReadAllLines(today).Last();
            // The line holds a slash-separated date, a time with milliseconds, the level in
            // brackets and the message, followed by the LogAdd pair as key=value.
            Assert.Matches(@"^\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}\.\d{3} \[INFO\] 起動処理開始しました。 バージョン=1\.2\.3\.4$", last);

            // Files 31 and 30 days old sit on either side of the cleanup limit: the first must be
            // deleted and the second kept.
            string old = Path.Combine(LogFolder, DateTime.Today.AddDays(-31).ToString("yyyyMMdd") + ".log");
            string kept = Path.Combine(LogFolder, DateTime.Today.AddDays(-30).ToString("yyyyMMdd") + ".log");
            File.WriteAllText(old, "");
            File.WriteAllText(kept, "");

            LogWriterUtility.LogClean();

            Assert.False(File.Exists(old));
            Assert.True(File.Exists(kept));
            Assert.True(File.Exists(today));
            File.Delete(kept);
        }

        [Fact]
        public void UnhandledExceptionReachesTheLogFile()
        {
            string log = Path.Combine(Path.GetTempPath(), "exlog-" + Guid.NewGuid().ToString("N"), "Norroto.ImpMasterBat.Smartcat.log");
            var handler = new ExceptionHandlerEx { IsExportLog = true, LogFilePath = log };
            Application.ThreadException += handler.ApplicationThreadException;
            try
            {
                var shown = new System.Collections.Generic.List<string>();
                using (var form = WinFormsTest.Show(new System.Windows.Forms.Form()))
                {
                    // 画面の処理（描画）中の例外
                    bool thrown = false;
                    // The flag makes the handler throw only once, so later paints after the
                    // handler has run do not raise again.
                    form.Paint += (s, e) =>
                    {
                        if (!thrown)
                        {
                            thrown = true;
                            throw new InvalidOperationException("画面処理の例外");
                        }
                    };
                    shown = WinFormsTest.AnswerMessageBoxes(() =>
                    {
                        form.Invalidate();
                        // Runs up to 200 rounds of 10 ms, about two seconds, and stops as soon as
                        // the handler has written the log.
                        for (int i = 0; i < 200 && !File.Exists(log); i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                        }
                    });
                }

                Assert.Contains("InvalidOperationException: 画面処理の例外", File.ReadAllText(log));
                Assert.Equal(new[] { "予期しないエラーが発生しました。\r\n画面処理の例外" }, shown);
            }
            finally
            {
                Application.ThreadException -= handler.ApplicationThreadException;
                if (File.Exists(log))
                {
                    Directory.Delete(Path.GetDirectoryName(log), true);
                }
            }
        }
    }
}
