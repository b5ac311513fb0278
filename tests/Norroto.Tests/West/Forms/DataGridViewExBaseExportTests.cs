/*
 * Tests that export the grid to Shift_JIS CSV, both straight to a given path and through a save
 * dialog that remembers the last file chosen. Each test instance owns a temp folder with a GUID
 * name, which Dispose removes with its contents; xUnit builds a new instance per test, so tests
 * never share files. NewGrid mixes a combo, a link column, a checkbox and a hidden column with a
 * header containing quotes, so one export covers quoting, skipped columns and checkbox text.
 * Message boxes and the save dialog are answered by WinFormsTest helpers, which also capture their
 * texts and contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Norroto.West.Core;
using Norroto.West.Core.Forms.DataGridViewColumn;
using Norroto.West.Core.Utility;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class DataGridViewExBaseExportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Directory.Delete throws on a missing folder, so the check keeps Dispose from
            // failing.
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
        }

        private static GridTest NewGrid()
        {
            var combo = new DataGridViewComboBoxColumnExBase { Name = "pref", HeaderText = "都道府県" };
            combo.Items.AddRange("東京", "大阪");
            var hidden = GridTest.Text("hidden");
            hidden.Visible = false;
            // リンク列はヘッダも行も出力しない
            var link = new System.Windows.Forms.DataGridViewLinkColumn { Name = "link", HeaderText = "リンク" };
            // Only code, pref and chk are expected in the output: the link column and the hidden
            // column are left out.
            var t = new GridTest(GridTest.Text("code"), combo, link, new DataGridViewCheckBoxColumnExBase { Name = "chk", HeaderText = "選択" }, hidden);
            t.Grid.Columns[0].HeaderText = "コード\"1\"";
            // The second row's nulls are expected to export as empty quoted fields.
            return t.Rows(new object[] { "01", "東京", "http://a", true, "x" }, new object[] { null, null, null, false, "y" });
        }

        [Fact]
        public void ExportDirectToCsvWritesHeaderAndRowsInShiftJis()
        {
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "out.csv");
            using (GridTest t = NewGrid())
            {
                bool ok = false;
                // Captures the text of every message box shown while the export runs.
                var shown = WinFormsTest.AnswerMessageBoxes(() => ok = t.Grid.ExportDirectToCsv(true, file));

                Assert.True(ok);
                Assert.Equal(new[] { "処理が完了しました。\r\n出力件数：2件" }, shown);
                // Every field is quoted with embedded quotes doubled, checkbox values become fixed
                // ON/OFF text, and lines end in CRLF.
                Assert.Equal("\"コード\"\"1\"\"\",\"都道府県\",\"選択\"\r\n\"01\",\"東京\",\"チェックＯＮ\"\r\n\"\",\"\",\"チェックＯＦＦ\"\r\n",
                             File.ReadAllText(file, Encoding.GetEncoding("shift_jis")));
                // Quoting is applied only to the output; the column's HeaderText is left
                // unchanged.
                Assert.Equal("コード\"1\"", t.Grid.Columns[0].HeaderText);

                t.Grid.Rows.Clear();
                shown = WinFormsTest.AnswerMessageBoxes(() => ok = t.Grid.ExportDirectToCsv(true, file));
                // With no rows, the export returns false and only shows the no-data message.
                Assert.False(ok);
                Assert.Equal(new[] { "出力対象のデータ(行)が存在しません。" }, shown);
            }
        }

        [Fact]
        public void ExportDialogToCsvRemembersTheChosenFile()
        {
            string first = Path.Combine(_dir, "saved", "明細.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(first));
            using (GridTest t = NewGrid())
            {
                // Gives the export an XML file in which it stores the chosen path under the key
                // formed from the form name plus ".grid.DataExport".
                t.Form.SharedInfo = new SharedInformationBase { ControlValueManagementPath = Path.Combine(_dir, "setting", "value.xml") };
                t.Grid.ViewItemName = "一覧";

                string initialName = null;
                bool ok = false;
                WinFormsTest.AnswerMessageBoxes(() =>
                    WinFormsTest.AnswerSaveDialog(() => ok = t.Grid.ExportDialogToCsv(true), d => initialName = FileName(d), first));
                Assert.True(ok);
                // On the first run the dialog offers ViewItemName as the file name.
                Assert.Equal("一覧", initialName);
                Assert.True(File.Exists(first));
                Assert.Equal(first, SharedIO.SimpleXmlDocumentRead(t.Form.SharedInfo.ControlValueManagementPath, t.Form.Name + ".grid.DataExport", null));

                // 2回目は前回のフォルダとファイル名で開く。取消は出力しない
                string folder = null;
                // Answering null cancels the dialog; the reading handler shows that the previous
                // file name and folder were offered.
                WinFormsTest.AnswerSaveDialog(() => ok = t.Grid.ExportDialogToCsv(true), d => { initialName = FileName(d); folder = Folder(d); }, null);
                Assert.False(ok);
                Assert.Equal("明細.csv", initialName);
                Assert.Equal("saved", folder);
            }
        }

        /// <summary>
        /// Reads the dialog's file-name box, taken as the exact ComboBox type with no items.
        /// </summary>
        private static string FileName(Form dialog)
        {
            return WinFormsTest.Descendants(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Items.Cast<object>().Any()).Text;
        }

        private static string Folder(Form dialog)
        {
            // Reads the folder box, found by its type name DirComboBox.
            return WinFormsTest.Descendants(dialog).First(c => c.GetType().Name == "DirComboBox").Text;
        }
    }
}
