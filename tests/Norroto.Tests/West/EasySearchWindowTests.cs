/*
 * Opens EasySearchWindow as a modal dialog over a small Office list. The tests check keyword
 * filtering, choosing a row, cancelling with Esc and the empty-data message. They also check the
 * mode where the search items come from the data's own IEasySearchWindowParamsReader. ShowDialog
 * runs each check from a timer inside the dialog's message loop, and results are read from
 * EasySearchWindowParams after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norroto.West.Core;
using Norroto.West.Core.Forms;
using Norroto.West.Core.Intfs;
using Xunit;

namespace Norroto.Tests.West
{
    public class EasySearchWindowTests
    {
        /// <summary>
        /// Supplies the parameters used when the caller gives only a data source: one keyword
        /// column over Name, with Name as the result.
        /// </summary>
        public class Office : IEasySearchWindowParamsReader
        {
            public string Code { get; set; }
            public string Name { get; set; }

            public EasySearchWindowCallParams ReadEasySearchWindowParams()
            {
                return new EasySearchWindowCallParams
                {
                    DefaultResultMember = "Name",
                    SearchItems = new List<EasySearchWindowParamItems>
                    {
                        new EasySearchWindowParamItems { Text = "名称", DataPropertyName = "Name", IsKeyWordMember = true },
                    },
                };
            }
        }

        /// <summary>
        /// C01 has no Name, so it is listed only while the name box is empty.
        /// </summary>
        private static List<Office> Offices()
        {
            return new List<Office>
            {
                new Office { Code = "A01", Name = "東京本社" },
                new Office { Code = "A02", Name = "ｵｵｻｶ支店" },
                new Office { Code = "B01", Name = "東京支店" },
                new Office { Code = "C01" },
            };
        }

        private static EasySearchWindowParams Manual(object source)
        {
            // Manual mode with two keyword columns in this order; the tests find their boxes as
            // txtAutoCreate0 and txtAutoCreate1. The chosen row's Code is returned.
            var p = new EasySearchWindowParams { SearchDataSource = source, SearchBindMode = EasySearchWindowParams.SearchBindModeList.Manual, ResultMember = "Code" };
            p.SearchItems.Add(new EasySearchWindowParamItems { Text = "コード", DataPropertyName = "Code", IsKeyWordMember = true, Width = 80 });
            p.SearchItems.Add(new EasySearchWindowParamItems { Text = "名称", DataPropertyName = "Name", IsKeyWordMember = true, Width = 200 });
            return p;
        }

        /// <summary>画面をモーダルで開き、表示中に操作します。</summary>
        private static void ShowDialog(EasySearchWindowParams p, Action<EasySearchWindow, DataGridViewExBase> operate)
        {
            using (var win = new EasySearchWindow())
            {
                win.EsParams = p;
                var grid = (DataGridViewExBase)win.Controls["dgvResult"];
                // A Windows Forms timer ticks on the UI thread, so it still fires while ShowDialog
                // blocks. It waits until the window is visible, stops so the operation runs once,
                // and closes the window afterwards if the operation left it open.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (!win.Visible)
                    {
                        return;
                    }
                    timer.Stop();
                    try
                    {
                        operate(win, grid);
                    }
                    finally
                    {
                        if (win.Visible)
                        {
                            win.Close();
                        }
                    }
                };
                timer.Start();
                win.ShowDialog();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Reads the Code of each row's bound Office, showing which rows the filter left.
        /// </summary>
        private static List<string> Codes(DataGridViewExBase grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((Office)r.DataBoundItem).Code).ToList();
        }

        [Fact]
        public void KeyWordsNarrowTheRowsByPartialMatchInEveryBox()
        {
            List<string> all = null, tokyo = null, tokyoB = null, osaka = null, none = null;
            ShowDialog(Manual(Offices()), (win, grid) =>
            {
                TextBox code = (TextBox)win.Controls["txtAutoCreate0"];
                TextBox name = (TextBox)win.Controls["txtAutoCreate1"];
                // Focus starts in the first keyword box.
                Assert.True(code.Focused);
                all = Codes(grid);
                name.Text = "東京";
                tokyo = Codes(grid);
                // Both boxes filter together, and "b" matching B01 shows that case is ignored.
                code.Text = "b";
                tokyoB = Codes(grid);
                code.Text = "";
                // Hiragana input matches the half-width katakana name, so the match ignores kana
                // form and width.
                name.Text = "おおさか";
                osaka = Codes(grid);
                name.Text = "名古屋";
                // Rows are only counted here; no Office is read from them.
                none = grid.Rows.Cast<DataGridViewRow>().Select(r => "?").ToList();
            });

            Assert.Equal(new[] { "A01", "A02", "B01", "C01" }, all);
            Assert.Equal(new[] { "A01", "B01" }, tokyo);
            Assert.Equal(new[] { "B01" }, tokyoB);
            Assert.Equal(new[] { "A02" }, osaka);
            Assert.Empty(none);
        }

        [Fact]
        public void ChoosingARowReturnsItAndCloses()
        {
            EasySearchWindowParams p = Manual(new BindingSource { DataSource = Offices() });
            bool closed = false;
            ShowDialog(p, (win, grid) =>
            {
                // The cancel flag is set while the dialog is open and is cleared only when a row
                // is chosen.
                Assert.True(p.IsSearchCancel);
                // Row 2 is B01, since the unfiltered grid keeps the list order.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                WinFormsTest.Invoke(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Enter));
                closed = !win.Visible;
            });

            Assert.True(closed);
            Assert.False(p.IsSearchCancel);
            Assert.Equal("B01", p.ResultSelectValue);
            // Besides the Code named by ResultMember, the whole bound item is returned.
            Assert.Equal("東京支店", ((Office)p.ResultSelectDataBoundItem).Name);
        }

        [Fact]
        public void EscClosesAsCancelled()
        {
            EasySearchWindowParams p = Manual(Offices());
            bool closed = false;
            ShowDialog(p, (win, grid) =>
            {
                // Esc closes the window but leaves the cancel flag set and returns no value.
                WinFormsTest.Invoke(win, "ProcessDialogKey", Keys.Escape);
                closed = !win.Visible;
            });

            Assert.True(closed);
            Assert.True(p.IsSearchCancel);
            Assert.Null(p.ResultSelectValue);
        }

        [Fact]
        public void NoDataShowsTheMessageAndCloses()
        {
            var shown = WinFormsTest.AnswerMessageBoxes(() =>
            {
                using (var win = new EasySearchWindow())
                {
                    // With an empty list, the window shows the message and closes itself, so
                    // ShowDialog returns without a timer.
                    win.EsParams = Manual(new List<Office>());
                    win.ShowDialog();
                }
            });

            Assert.Equal(new[] { "検索対象データが存在しません。\r\n簡易検索の実行を取消しました。" }, shown);
        }

        [Fact]
        public void DataSourceModeTakesItemsAndResultFromTheFirstRow()
        {
            // No items or ResultMember are set, so both come from
            // Office.ReadEasySearchWindowParams.
            var p = new EasySearchWindowParams { SearchDataSource = Offices() };
            List<string> headers = null;
            ShowDialog(p, (win, grid) =>
            {
                headers = grid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Select(c => c.HeaderText).ToList();
                ((TextBox)win.Controls["txtAutoCreate0"]).Text = "本社";
                // After this filter only A01 remains, at row 0.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                WinFormsTest.Invoke(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            });

            Assert.Equal(new[] { "名称" }, headers);
            Assert.Equal("Name", p.ResultMember);
            Assert.Equal("東京本社", p.ResultSelectValue);
        }
    }
}
