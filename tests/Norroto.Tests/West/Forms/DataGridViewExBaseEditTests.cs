/*
 * Exercises how the extended grid edits cells, with one fresh GridTest fixture per test that is
 * disposed by its using block. The tests cover Enter-key movement for each CellMove mode,
 * must-input and tab-stop checks, auto-formatting, typed-character filtering, text/combo linking,
 * the header search icon, row selection, ControlClear, empty-row deletion and UserModified
 * tracking. Protected grid methods such as ProcessDialogKey and OnColumnHeaderMouseClick are
 * called by name through WinFormsTest.Invoke. The results are read back from CurrentCellAddress,
 * from cell values or from lists that the event handlers fill.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norroto.West.Core.Forms;
using Norroto.West.Core.Forms.DataGridViewColumn;
using Xunit;
using Col = Norroto.West.Core.Forms.DataGridViewColumn.DataGridViewTextBoxColumnExBase;
using Mode = Norroto.West.Core.Forms.DataGridViewExBase.CellMoveModeType;

namespace Norroto.Tests.West.Forms
{
    public class DataGridViewExBaseEditTests
    {
        /// <summary>
        /// Three text columns a, b, c and two rows ("1","2","3" and "4","5","6"), so columns run
        /// 0–2 and rows 0–1; every Enter case below relies on that shape.
        /// </summary>
        private static GridTest ThreeByTwo()
        {
            return new GridTest(GridTest.Text("a"), GridTest.Text("b"), GridTest.Text("c"))
                .Rows(new object[] { "1", "2", "3" }, new object[] { "4", "5", "6" });
        }

        /// <summary>開始セルで Enter を押した後のカレントセル（次のコントロールへ移った場合は null）</summary>
        private static Point? Enter(Mode mode, int col, int row)
        {
            // Each call builds and disposes its own grid, so one case's CellMove or focus never
            // leaks into the next.
            using (GridTest t = ThreeByTwo())
            {
                t.Grid.CellMove = mode;
                t.Grid.Focus();
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[col, row];
                // True means the grid handled Enter itself rather than passing it on.
                Assert.True((bool)WinFormsTest.Invoke(t.Grid, "ProcessDialogKey", Keys.Enter));
                // Pumps pending messages so a focus change caused by Enter has taken effect before
                // Focused is read.
                Application.DoEvents();
                // Null means focus went to the control after the grid; otherwise X is the column
                // and Y the row.
                return t.Next.Focused ? (Point?)null : t.Grid.CurrentCellAddress;
            }
        }

        [Fact]
        public void EnterMovesBetweenCellsByCellMoveMode()
        {
            // EnterRight wraps from the end of row 0, (2,0), to (0,1) but stays on the last cell
            // (2,1); the More variant wraps that cell to (0,0), and NextControl leaves the grid.
            Assert.Equal(new Point(0, 1), Enter(Mode.EnterRight, 2, 0));
            Assert.Equal(new Point(2, 1), Enter(Mode.EnterRight, 2, 1));
            Assert.Equal(new Point(0, 0), Enter(Mode.EnterRightMore, 2, 1));
            Assert.Null(Enter(Mode.EnterRightNextControl, 2, 1));
            // EnterBottom goes down from (1,0) to (1,1) and stays there on the last row, while
            // EnterBottomMore wraps back to the top (1,0).
            Assert.Equal(new Point(1, 1), Enter(Mode.EnterBottom, 1, 0));
            Assert.Equal(new Point(1, 1), Enter(Mode.EnterBottom, 1, 1));
            Assert.Equal(new Point(1, 0), Enter(Mode.EnterBottomMore, 1, 1));
            Assert.Null(Enter(Mode.EnterBottomNextControl, 1, 1));
            // EnterBottomRight moves from the bottom of column 1 to the top of column 2, (2,0),
            // and stays on the last cell unless More or NextControl is set.
            Assert.Equal(new Point(2, 0), Enter(Mode.EnterBottomRight, 1, 1));
            Assert.Equal(new Point(2, 1), Enter(Mode.EnterBottomRight, 2, 1));
            Assert.Equal(new Point(0, 0), Enter(Mode.EnterBottomRightMore, 2, 1));
            Assert.Null(Enter(Mode.EnterBottomRightNextControl, 2, 1));
            // GridDefault moves down as a plain DataGridView does, and NoMove keeps (1,0).
            Assert.Equal(new Point(1, 1), Enter(Mode.GridDefault, 1, 0));
            Assert.Equal(new Point(1, 0), Enter(Mode.NoMove, 1, 0));
        }

        /// <summary>
        /// Column 0 must be filled in and column 1 is no tab stop, so Enter is first blocked by the
        /// empty must-input cell and then jumps over column 1.
        /// </summary>
        [Fact]
        public void EnterStopsOnAnErrorAndSkipsCellsThatAreNotTabStops()
        {
            using (GridTest t = ThreeByTwo())
            {
                // Collects every cell passed to CellUserEditError, so the test can check both the
                // count and which cell failed.
                var errors = new List<DataGridViewCell>();
                t.Grid.CellUserEditError += (s, e) => errors.Add(e.Cell);
                ((Col)t.Grid.Columns[0]).IsMustInput = true;
                ((Col)t.Grid.Columns[1]).CellTabStop = false;
                ((DataGridView)t.Grid)[0, 0].Value = "";
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[0, 0];

                WinFormsTest.Invoke(t.Grid, "ProcessDialogKey", Keys.Enter);
                // The empty must-input cell holds the current cell in place.
                Assert.Equal(new Point(0, 0), t.Grid.CurrentCellAddress);
                // Exactly one error is raised, and it is for that very cell.
                Assert.Same(((DataGridView)t.Grid)[0, 0], Assert.Single(errors));

                ((DataGridView)t.Grid)[0, 0].Value = "x";
                WinFormsTest.Invoke(t.Grid, "ProcessDialogKey", Keys.Enter);
                // With a value present, Enter goes from column 0 straight to column 2 because
                // column 1 has CellTabStop off.
                Assert.Equal(new Point(2, 0), t.Grid.CurrentCellAddress);
            }
        }

        [Fact]
        public void FormatsAreAppliedWhenAnEditEnds()
        {
            // Each column's AutoFormatList picks the format applied when an edit ends; the two
            // length-limited columns also take MaxInputLength into account.
            var columns = new[]
            {
                new Col { Name = "long", IsAutoFormat = Col.AutoFormatList.DateLongF },
                new Col { Name = "short", IsAutoFormat = Col.AutoFormatList.DateShortF },
                new Col { Name = "ymd", IsAutoFormat = Col.AutoFormatList.DateYmdF },
                new Col { Name = "md", IsAutoFormat = Col.AutoFormatList.DateYmF },
                new Col { Name = "num", IsAutoFormat = Col.AutoFormatList.Numeric, MaxInputLength = 6 },
                new Col { Name = "cut", IsAutoFormat = Col.AutoFormatList.CutAfter, MaxInputLength = 4 },
                new Col { Name = "user", IsAutoFormat = Col.AutoFormatList.UserFormat },
            };
            using (var t = new GridTest(columns).Rows(new object[7]))
            {
                // UserFormat leaves the conversion to these handlers: end-edit wraps the value in
                // brackets, begin-edit strips them, so "x" round-trips as "[x]" and back.
                t.Grid.UserFormatCellEndEdit += (s, e) => e.CellValue = "[" + e.CellValue + "]";
                t.Grid.UserFormatCellBeginEdit += (s, e) => e.CellValue = e.CellValue.Trim('[', ']');

                // Date formats insert slashes by pattern, e.g. "20240105" becomes "2024/01/05" and
                // "240105" becomes "24/01/05"; the "md" column turns "0105" into "01/05".
                Assert.Equal("2024/01/05", t.Edit(0, 0, "20240105"));
                Assert.Equal("2024/01", t.Edit(1, 0, "202401"));
                Assert.Equal("24/01/05", t.Edit(2, 0, "240105"));
                Assert.Equal("01/05", t.Edit(3, 0, "0105"));
                // Numeric pads the stored value with zeros to MaxInputLength 6 ("1234" becomes
                // "001234"), while the shown FormattedValue drops the padding and adds a
                // separator, "1,234".
                Assert.Equal("001234", t.Edit(4, 0, "1234"));
                Assert.Equal("1,234", t.Grid.Rows[0].Cells[4].FormattedValue);
                // CutAfter moves the leading spaces to the end within length 4: "  ab" becomes "ab
                // ".
                Assert.Equal("ab  ", t.Edit(5, 0, "  ab"));
                Assert.Equal("[x]", t.Edit(6, 0, "x"));

                // 編集開始で書式を外す
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[0, 0];
                // Starting an edit undoes each column's format, giving back what the user typed.
                t.Grid.BeginEdit(true);
                Assert.Equal("20240105", ((DataGridView)t.Grid)[0, 0].Value);
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[4, 0];
                t.Grid.BeginEdit(true);
                Assert.Equal("1234", ((DataGridView)t.Grid)[4, 0].Value);
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[6, 0];
                t.Grid.BeginEdit(true);
                Assert.Equal("x", ((DataGridView)t.Grid)[6, 0].Value);
            }
        }

        /// <summary>
        /// Each column tests one filter: numeric-only keys, conversion to narrow characters, narrow
        /// plus lower case, and a length limit.
        /// </summary>
        [Fact]
        public void TypedCharactersAreFilteredAndCast()
        {
            var columns = new[]
            {
                new Col { Name = "num", ErrorCheckType = Col.ErrorCheckTypeList.Numeric },
                new Col { Name = "narrow", ErrorCheckType = Col.ErrorCheckTypeList.Narrow, IsAutoCast = true },
                new Col { Name = "lower", ErrorCheckType = Col.ErrorCheckTypeList.NarrowLower, IsAutoCast = true },
                new Col { Name = "sjis", MaxInputLength = 3 },
            };
            using (var t = new GridTest(columns).Rows(new object[4]))
            {
                t.Grid.Focus();
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[0, 0];
                t.Grid.BeginEdit(true);
                // Handled true means the key was rejected; a digit passes the Numeric check.
                Assert.True(WinFormsTest.KeyPress(t.Grid.EditingControl, 'a').Handled);
                Assert.False(WinFormsTest.KeyPress(t.Grid.EditingControl, '1').Handled);
                t.Grid.EndEdit();

                t.Grid.CurrentCell = ((DataGridView)t.Grid)[1, 0];
                t.Grid.BeginEdit(true);
                // With IsAutoCast, a full-width key is swapped for its narrow form in KeyChar
                // rather than rejected.
                Assert.Equal('A', WinFormsTest.KeyPress(t.Grid.EditingControl, 'Ａ').KeyChar);
                t.Grid.EditingControl.Text = "ガイド　ＡＢＣ";
                // Whole text assigned to the editing control is converted too: full-width kana to
                // half-width kana (with separate voicing marks), the full-width space to a space
                // and full-width letters to ASCII.
                Assert.Equal("ｶﾞｲﾄﾞ ABC", t.Grid.EditingControl.Text);
                t.Grid.EndEdit();

                t.Grid.CurrentCell = ((DataGridView)t.Grid)[2, 0];
                t.Grid.BeginEdit(true);
                Assert.Equal('b', WinFormsTest.KeyPress(t.Grid.EditingControl, 'Ｂ').KeyChar);
                // NarrowLower lower-cases the full-width 'Ｂ' to 'b', while 'あ' has no narrow form
                // and is rejected.
                Assert.True(WinFormsTest.KeyPress(t.Grid.EditingControl, 'あ').Handled);
                t.Grid.EndEdit();

                t.Grid.CurrentCell = ((DataGridView)t.Grid)[3, 0];
                t.Grid.BeginEdit(true);
                t.Grid.EditingControl.Text = "aあ";
                // The limit of 3 counts 'あ' as two, so "aあ" is already full and 'b' is rejected.
                Assert.True(WinFormsTest.KeyPress(t.Grid.EditingControl, 'b').Handled);
                t.Grid.EditingControl.Text = "aあい";
                // Text that is set over the limit is cut back to what fits, not rejected as a
                // whole.
                Assert.Equal("aあ", t.Grid.EditingControl.Text);
            }
        }

        /// <summary>
        /// Binding item for the combo columns: Code is a string key and No an int key, so both key
        /// types can be linked to the text column.
        /// </summary>
        private class Area
        {
            public string Code { get; set; }
            public int No { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// The text column "code" links to the combo "name", and both combos link back to "code",
        /// so values flow in both directions.
        /// </summary>
        [Fact]
        public void TextAndComboColumnsAreLinked()
        {
            var code = new Col { Name = "code", LinkComboColumnName = "name" };
            var name = new DataGridViewComboBoxColumnExBase
            {
                Name = "name",
                LinkTextColumnName = "code",
                DataSource = new List<Area> { new Area { Code = "01", No = 1, Name = "東京" }, new Area { Code = "02", No = 2, Name = "大阪" } },
                ValueMember = "Code",
                DisplayMember = "Name",
            };
            // Shares the same list as "name" but keys on the int No, which exercises linking with
            // a non-string value.
            var no = new DataGridViewComboBoxColumnExBase { Name = "no", LinkTextColumnName = "code", DataSource = name.DataSource, ValueMember = "No", DisplayMember = "Name" };
            using (var t = new GridTest(code, name, no).Rows(new object[] { null, null, null }))
            {
                // An empty result means the check passed; the matching Area's Code is set on the
                // linked combo.
                Assert.Equal("", t.Check("02"));
                Assert.Equal("02", ((DataGridView)t.Grid)[1, 0].Value);

                // An unknown code returns the not-found message and clears the combo to null.
                Assert.Equal("該当するデータが存在しません。", t.Check("99"));
                Assert.Null(((DataGridView)t.Grid)[1, 0].Value);

                ((DataGridView)t.Grid)[1, 0].Value = "01";
                // The reverse direction copies the combo's value into the "code" text cell.
                Assert.True(t.Grid.ExcuteCellLinkTextToCombo(1, 0));
                Assert.Equal("01", t.Grid["code", 0]);

                // 数値のキーのコンボも紐づく
                ((DataGridView)t.Grid)[2, 0].Value = 2;
                // Checking the int-keyed combo writes its key into "code" as the string "2".
                Assert.True(t.Grid.ErrorCheckCell(2, 0, false));
                Assert.Equal("2", t.Grid["code", 0]);
            }
        }

        [Fact]
        public void SearchIconClickRunsTheColumnSearch()
        {
            // Width 100 puts the search icon near the right edge of the header, which the click
            // positions below rely on.
            var col = new Col { Name = "code", ControlSearchMode = Norroto.West.Core.EnumType.ControlSearchModeList.UserControlSearch, Width = 100 };
            using (var t = new GridTest(col).Rows(new object[] { null }))
            {
                var events = new List<string>();
                bool cancel = false;
                // The cancel flag lets the later part of the test make ColumnControlSearching stop
                // the search.
                t.Grid.ColumnControlSearching += (s, e) => { events.Add("searching"); e.Cancel = cancel; };
                t.Grid.ColumnUserControlSearch += (s, e) => { events.Add("search"); e.IsSearchCancel = false; e.ResultSelectValue = "A01"; };
                t.Grid.ColumnControlSearched += (s, e) => events.Add("searched:" + e.IsSearchCancel);
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[0, 0];
                // Vertical middle of the header row, so only the X position decides whether the
                // icon was hit.
                int y = t.Grid.ColumnHeadersHeight / 2;

                // アイコン以外のクリックは検索しない
                WinFormsTest.Invoke(t.Grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, y, new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0)));
                // A click at x=5, away from the icon, raises none of the search events.
                Assert.Empty(events);

                WinFormsTest.Invoke(t.Grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 90, y, new MouseEventArgs(MouseButtons.Left, 1, 90, y, 0)));
                // A click at x=90 runs the whole sequence in order, and the handler's
                // ResultSelectValue is written into the current cell.
                Assert.Equal(new[] { "searching", "search", "searched:False" }, events);
                Assert.Equal("A01", t.Grid["code", 0]);

                // With Cancel set in ColumnControlSearching, ControlSearchExcute only adds
                // "searching", giving four entries: ColumnUserControlSearch and
                // ColumnControlSearched are skipped.
                cancel = true;
                col.ControlSearchExcute();
                Assert.Equal(4, events.Count);
            }
        }

        [Fact]
        public void EnterAndDoubleClickSelectTheRow()
        {
            using (GridTest t = ThreeByTwo())
            {
                var selected = new List<DataGridViewRow>();
                // Records the row from each UserRowSelect, so the order of the two triggers can be
                // checked.
                t.Grid.UserRowSelect += (s, e) => selected.Add(e.selectedRow);
                t.Grid.CurrentCell = ((DataGridView)t.Grid)[1, 1];

                WinFormsTest.Invoke(t.Grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Enter));
                WinFormsTest.Invoke(t.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));

                // Enter selects the current row (1), and a double click selects the clicked row
                // (0).
                Assert.Equal(new[] { t.Grid.Rows[1], t.Grid.Rows[0] }, selected);
            }
        }

        [Fact]
        public void ControlClearEmptiesRowsOrBindingWithItsEvents()
        {
            using (GridTest t = ThreeByTwo())
            {
                var events = new List<string>();
                bool cancel = true;
                t.Grid.ControlClearing += (s, e) => { events.Add("clearing"); e.Cancel = cancel; };
                t.Grid.ControlCleared += (s, e) => events.Add("cleared");
                t.Grid.SetCellErrorItem(((DataGridView)t.Grid)[0, 0], "エラー");

                // The first call is cancelled in ControlClearing, so both rows stay and
                // ControlCleared is not raised.
                t.Grid.ControlClear();
                Assert.Equal(2, t.Grid.RowCount);

                cancel = false;
                t.Grid.ControlClear();
                Assert.Equal(0, t.Grid.RowCount);
                // Only the call that was not cancelled is followed by "cleared".
                Assert.Equal(new[] { "clearing", "clearing", "cleared" }, events);
            }

            // Second case: a grid bound through a BindingSource.
            var col = GridTest.Text("Name");
            col.DataPropertyName = "Name";
            using (var t = new GridTest(col).Rows())
            {
                var source = new BindingSource { DataSource = new List<Area> { new Area { Name = "東京" } } };
                t.Grid.DataSource = source;
                Assert.Equal(1, t.Grid.RowCount);

                t.Grid.ControlClear();
                Assert.Equal(0, source.Count);
                // For a bound grid, ControlClear empties the source's list but keeps the same
                // BindingSource attached.
                Assert.Same(source, t.Grid.DataSource);
            }
        }

        [Fact]
        public void EmptyRowsAreDeletedBeforeTheCheck()
        {
            var check = new DataGridViewCheckBoxColumnExBase { Name = "chk" };
            // Rows: normal text, a lone space unchecked, empty text but checked, and all null.
            using (var t = new GridTest(GridTest.Text("a"), check).Rows(
                new object[] { "1", false }, new object[] { " ", false }, new object[] { "", true }, new object[] { null, null }))
            {
                t.Grid.ErrorCheckAll();
                // With the default DeleteEmptyRows, ErrorCheckAll leaves every row in place.
                Assert.Equal(4, t.Grid.RowCount);

                t.Grid.DeleteEmptyRows = DataGridViewExBase.DeleteEmptyRowsType.ForErrorCheckAll;
                Assert.True(t.Grid.ErrorCheckAll());
                // ForErrorCheckAll deletes the space-only row and the null row but keeps the row
                // with the box ticked, so a checked box makes a row count as non-empty.
                Assert.Equal(2, t.Grid.RowCount);
                Assert.Equal("1", t.Grid["a", 0]);
                Assert.Equal(true, ((DataGridView)t.Grid)[1, 1].Value);
            }
        }

        [Fact]
        public void UserModifiedComparesWithTheResetValues()
        {
            using (GridTest t = ThreeByTwo())
            {
                ((DataGridView)t.Grid)[1, 0].Value = null;
                // Records the current values as the baseline that UserModified compares against.
                t.Grid.UserModifiedReset();
                Assert.False(t.Grid.UserModified);

                ((DataGridView)t.Grid)[1, 0].Value = "";
                // Null and "" count as equal, so this change does not mark the grid modified.
                Assert.False(t.Grid.UserModified);
                ((DataGridView)t.Grid)[2, 1].Value = "7";
                Assert.True(t.Grid.UserModified);
                ((DataGridView)t.Grid)[2, 1].Value = "6";
                // Putting the original "6" back clears the modified state; only the difference
                // from the baseline counts, not the history of edits.
                Assert.False(t.Grid.UserModified);

                t.Grid.Rows.RemoveAt(1);
                // Removing a row counts as a change.
                Assert.True(t.Grid.UserModified);
                t.Grid.Columns[2].ReadOnly = true;
                t.Grid.Columns[1].ReadOnly = true;
                t.Grid.Columns[0].ReadOnly = true;
                // Once all three columns are read-only, UserModified is false even though a row
                // was removed.
                Assert.False(t.Grid.UserModified);
            }
        }
    }
}
