/*
 * Tests the grid's row operations: removal with confirmation and events, moving rows, bulk
 * checkbox setting with checked-row lists, row back colours, and typed value getters. Rows3
 * provides the columns no, val and chk, with val holding "10", "2.5" and null, so the getters meet
 * an integer, a decimal and a missing value. Numbers reads the "no" column in display order, which
 * lets each test check row order after moves and deletes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norroto.West.Core.Exceptions;
using Norroto.West.Core.Forms.DataGridViewColumn;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class DataGridViewExBaseRowTests
    {
        private static GridTest Rows3()
        {
            return new GridTest(GridTest.Text("no"), GridTest.Text("val"), new DataGridViewCheckBoxColumnExBase { Name = "chk" })
                .Rows(new object[] { "1", "10", false }, new object[] { "2", "2.5", false }, new object[] { "3", null, false });
        }

        /// <summary>
        /// The string indexer returns "" for null, so the list never holds nulls.
        /// </summary>
        private static List<string> Numbers(GridTest t)
        {
            var list = new List<string>();
            for (int i = 0; i < t.Grid.RowCount; i++)
            {
                list.Add(t.Grid["no", i]);
            }
            return list;
        }

        [Fact]
        public void RowRemoveAsksAndRaisesUserPreDeletingRow()
        {
            using (GridTest t = Rows3())
            {
                bool cancel = true;
                var deleting = new List<DataGridViewRow>();
                // The cancel flag lets the first call be vetoed; all three handlers record e.Row
                // into one list.
                t.Grid.UserPreDeletingRow += (s, e) => { deleting.Add(e.Row); e.Cancel = cancel; };
                t.Grid.UserDeletingRow += (s, e) => deleting.Add(e.Row);
                t.Grid.UserDeletedRow += (s, e) => deleting.Add(e.Row);
                // 現在行ではなく削除する行がイベントに渡る
                DataGridViewRow target = t.Grid.Rows[1];
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[0, 0];

                // The veto in UserPreDeletingRow makes RowRemoveAt return false.
                Assert.False(t.Grid.RowRemoveAt(1, true, true));
                cancel = false;
                bool removed = true;
                var asked = WinFormsTest.AnswerMessageBoxes(() => removed = t.Grid.RowRemoveAt(1, true, true), DialogResult.No);
                Assert.False(removed);
                // Answering No to the confirmation keeps the row.
                Assert.Equal(new[] { "指定された行を削除してもよろしいですか？" }, asked);
                WinFormsTest.AnswerMessageBoxes(() => removed = t.Grid.RowRemoveAt(1, true, true), DialogResult.Yes);
                Assert.True(removed);
                Assert.Equal(new[] { "1", "3" }, Numbers(t));
                Assert.Equal(7, deleting.Count);
                // Every recorded event carries row 1, the row being removed, even though the
                // current cell is on row 0.
                Assert.All(deleting, r => Assert.Same(target, r));

                t.Grid.IsRowDeleteMsg = false;
                // With IsRowDeleteMsg off, no confirmation is shown and the row is removed
                // directly.
                Assert.True(t.Grid.RowRemoveAt(0, true, false));
                // An index past the end returns false instead of throwing.
                Assert.False(t.Grid.RowRemoveAt(5, true, false));
                Assert.Equal(new[] { "3" }, Numbers(t));

                // イベントなしでも、確認で No なら削除しない
                t.Grid.IsRowDeleteMsg = true;
                WinFormsTest.AnswerMessageBoxes(() => removed = t.Grid.RowRemoveAt(0, true, false), DialogResult.No);
                Assert.False(removed);
                Assert.Equal(new[] { "3" }, Numbers(t));
            }
        }

        [Fact]
        public void RowsMoveUpDownAndToTheEnds()
        {
            using (GridTest t = Rows3())
            {
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[0, 0];
                // RowMove(true) moves the current row down one, and the current cell follows it;
                // that is why the next RowMove(false) brings "1" back to the top.
                t.Grid.RowMove(true);
                Assert.Equal(new[] { "2", "1", "3" }, Numbers(t));
                t.Grid.RowMove(false);
                Assert.Equal(new[] { "1", "2", "3" }, Numbers(t));
                t.Grid.RowMove(false);
                // Moving up from the first row changes nothing.
                Assert.Equal(new[] { "1", "2", "3" }, Numbers(t));

                t.Grid.RowMoveMost(true);
                Assert.Equal(new[] { "2", "3", "1" }, Numbers(t));
                // RowMoveMost(true) sends the row to the bottom, and the current cell goes with it
                // to index 2.
                Assert.Equal(2, t.Grid.CurrentCell.RowIndex);
                t.Grid.RowMoveMost(false);
                Assert.Equal(new[] { "1", "2", "3" }, Numbers(t));
            }
        }

        [Fact]
        public void CheckBoxSelectAndCheckedRowLists()
        {
            var plain = new DataGridViewCheckBoxColumn { Name = "plain" };
            using (var t = new GridTest(new DataGridViewCheckBoxColumnExBase { Name = "chk" }, plain).Rows(new object[] { false, false }, new object[] { false, false }))
            {
                // Sets the box in every row; both the name and the index overloads are exercised.
                t.Grid.CheckBoxCellSelect("chk", true);
                Assert.Equal(new[] { 0, 1 }, t.Grid.GetCheckedRowIndexs("chk"));
                ((DataGridView)t.Grid)[0, 1].Value = false;
                Assert.Equal(new[] { 0 }, t.Grid.GetCheckedRowIndexs(0));
                Assert.Equal(new[] { 1 }, t.Grid.GetUnCheckedRowIndexs("chk"));
                t.Grid.CheckBoxCellSelect(0, false);
                Assert.Equal(new[] { 0, 1 }, t.Grid.GetUnCheckedRowIndexs(0));

                // A plain DataGridViewCheckBoxColumn, not the extended one, makes the lookup throw
                // BaseException.
                Assert.Throws<BaseException>(() => t.Grid.GetCheckedRowIndexs("plain"));
            }
        }

        [Fact]
        public void RowStylesSetAndResetTheBackColor()
        {
            using (GridTest t = Rows3())
            {
                t.Grid.SetRowStyleBackColor(1, Color.Pink);
                Assert.Equal(Color.Pink, ((DataGridView)t.Grid)[1, 1].Style.BackColor);

                // 白の列は指定色のまま、それ以外は明るさを調整する
                t.Grid.Columns[1].DefaultCellStyle.BackColor = Color.FromArgb(100, 100, 100);
                // The last argument shifts the colour for non-white columns: (100,120,250) plus 10
                // gives (110,130,255), the blue part capped at 255.
                t.Grid.SetRowStyleBackColor(0, Color.FromArgb(100, 120, 250), 10);
                Assert.Equal(Color.FromArgb(110, 130, 255), ((DataGridView)t.Grid)[1, 0].Style.BackColor);

                // Making a cell read-only applies the grid's read-only back colour.
                t.Grid.set_CellReadOnly("val", 2, true);
                Assert.Equal(t.Grid.MyDefaultCellStyleReadOnly.BackColor, ((DataGridView)t.Grid)[1, 2].Style.BackColor);
                t.Grid.SetRowStyleDefaultBackColor(1);
                // Resetting gives the cells back the row's inherited colour.
                Assert.Equal(t.Grid.Rows[1].InheritedStyle.BackColor, ((DataGridView)t.Grid)[0, 1].Style.BackColor);
            }
        }

        [Fact]
        public void TypedItemGettersConvertOrGiveTheDefault()
        {
            using (GridTest t = Rows3())
            {
                Assert.Equal("10", t.Grid[1, 0]);
                // A null cell comes back as "".
                Assert.Equal("", t.Grid["val", 2]);
                Assert.Equal(10, t.Grid.get_ItemInt("val", 0, -1));
                // Each typed getter parses the text or returns the given default when the cell is
                // null; "2.5" parses as both double and decimal.
                Assert.Equal(-1, t.Grid.get_ItemInt(1, 2, -1));
                Assert.Equal(10L, t.Grid.get_ItemLng(1, 0, 0));
                Assert.Equal(2.5, t.Grid.get_ItemDbl("val", 1, 0));
                Assert.Equal(2.5m, t.Grid.get_ItemDec(1, 1, 0));
                Assert.Equal(7m, t.Grid.get_ItemDec("val", 2, 7m));
            }
        }
    }
}
