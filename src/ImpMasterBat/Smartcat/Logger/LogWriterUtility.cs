/*
 * Writes INFO and ERROR lines to a daily log file in a Log folder beside the program, and deletes
 * old daily files on request. Each line holds the time, the level, the message and any extra
 * key=value items. The folder and the day's file are created on the first write. LogClean removes
 * only files whose names parse as yyyyMMdd dates older than the keep period.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Norroto.ImpMasterBat.Smartcat.Logger
{
    /// <summary>
    /// ログの書込み（プログラムのフォルダの Log フォルダに、日ごとのファイル yyyyMMdd.log）
    /// </summary>
    public static class LogWriterUtility
    {
        /// <summary>ログの保管日数</summary>
        private const int KEEP_DAYS = 30;

        /// <summary>ログのフォルダ</summary>
        private static string LogFolder
        {
            // The base folder is the program's directory as reported by My.MyProject.Application.
            get { return Path.Combine(My.MyProject.Application.Info.DirectoryPath, "Log"); }
        }

        /// <summary>
        /// ログの付加項目を作ります。
        /// </summary>
        public static Hashtable LogAdd(string key, object value)
        {
            // Builds a one-entry table. Callers that need more entries can add them to the
            // returned Hashtable.
            Hashtable items = new Hashtable();
            items.Add(key, value);
            return items;
        }

        /// <summary>
        /// 情報のログを書き込みます。書き込めない場合は例外になります。
        /// </summary>
        public static void LogInfo(string message, Hashtable items)
        {
            Write("INFO", message, items);
        }

        /// <summary>
        /// エラーのログを書き込みます。書き込めない場合は例外になります。
        /// </summary>
        public static void LogError(string message, Hashtable items)
        {
            Write("ERROR", message, items);
        }

        /// <summary>
        /// 保管期限を過ぎたログファイルを削除します。
        /// </summary>
        public static void LogClean()
        {
            if (!Directory.Exists(LogFolder))
            {
                return;
            }
            // A file is deleted only when its name date is before today minus KEEP_DAYS. A file
            // dated exactly 30 days ago stays, one dated 31 days ago goes, and names that do not
            // parse as yyyyMMdd are left alone.
            DateTime limit = DateTime.Today.AddDays(-KEEP_DAYS);
            foreach (string file in Directory.GetFiles(LogFolder, "*.log"))
            {
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime day)
                    && day < limit)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// 日時、種類、メッセージ、付加項目を1件書き込みます。
        /// </summary>
        private static void Write(string level, string message, Hashtable items)
        {
            DateTime now = DateTime.Now;
            StringBuilder line = new StringBuilder();
            line.Append(now.ToString("yyyy/MM/dd HH:mm:ss.fff")).Append(" [").Append(level).Append("] ").Append(message);
            if (items != null)
            {
                // Sorting by the key text gives the items a fixed order on every line, since a
                // Hashtable's own order is not defined. For example, {b=2, a=1} is written as "a=1
                // b=2".
                foreach (DictionaryEntry item in items.Cast<DictionaryEntry>().OrderBy(x => x.Key.ToString()))
                {
                    line.Append(" ").Append(item.Key).Append("=").Append(item.Value);
                }
            }
            Directory.CreateDirectory(LogFolder);
            // The file name uses the same moment as the line's time stamp, so a line stamped just
            // before midnight goes into that day's file.
            File.AppendAllText(Path.Combine(LogFolder, now.ToString("yyyyMMdd") + ".log"), line.Append("\r\n").ToString(), Encoding.UTF8);
        }
    }
}
