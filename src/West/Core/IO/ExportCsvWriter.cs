/*
 * Writes delimited text rows to a Shift_JIS file with CRLF line ends, one field at a time. Open
 * must come first, then WriteFieldAppend for each field and WriteFieldEnd after each row.
 * _isFirstField decides whether a delimiter goes in front of the next field. Dispose closes the
 * stream and can be called more than once.
 */
using System;
using System.IO;
using System.Text;

namespace Norroto.West.Core.IO
{
    /// <summary>
    /// データ出力用のCSVファイル（Shift_JIS）の書込み
    /// </summary>
    public class ExportCsvWriter : IDisposable
    {
        #region プロパティ群

        /// <summary>出力先</summary>
        private StreamWriter _writer;

        /// <summary>行の先頭の項目か</summary>
        private bool _isFirstField = true;

        /// <summary>項目を「"」で囲むか</summary>
        public bool IsEncircle { get; set; }

        /// <summary>項目の区切り文字</summary>
        public string Delimiter { get; set; } = ",";

        #endregion

        #region メソッド

        /// <summary>
        /// ファイルを開きます。
        /// </summary>
        /// <param name="fileName">出力先のファイル</param>
        /// <param name="isAppend">追記する場合はTrue（Falseは上書き）</param>
        public void Open(string fileName, bool isAppend)
        {
            // isAppend false overwrites an existing file; resetting the flag lets the writer start
            // a clean row after it is reopened.
            this._writer = new StreamWriter(fileName, isAppend, Encoding.GetEncoding("shift_jis"));
            this._writer.NewLine = "\r\n";
            this._isFirstField = true;
        }

        /// <summary>
        /// 項目を1つ書き込みます（引数は変更しません）。
        /// </summary>
        public void WriteFieldAppend(ref string field)
        {
            if (!this._isFirstField)
            {
                // The delimiter goes before every field except the first, so a row never ends with
                // a trailing delimiter.
                this._writer.Write(this.Delimiter);
            }
            string value = field ?? "";
            if (this.IsEncircle)
            {
                // Quotes inside the value are doubled, so a"b is written as "a""b"; without
                // IsEncircle the value is written unchanged.
                value = "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            this._writer.Write(value);
            this._isFirstField = false;
        }

        /// <summary>
        /// 行を終えます。
        /// </summary>
        public void WriteFieldEnd()
        {
            this._writer.WriteLine();
            this._isFirstField = true;
        }

        /// <summary>
        /// ファイルを閉じます。
        /// </summary>
        public void Dispose()
        {
            if (this._writer != null)
            {
                this._writer.Dispose();
                // Clearing the field makes a second Dispose do nothing.
                this._writer = null;
            }
        }

        #endregion
    }
}
