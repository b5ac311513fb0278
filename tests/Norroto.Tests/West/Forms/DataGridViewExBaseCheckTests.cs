/*
 * Checks the input validation of DataGridViewExBase and its column types through GridTest. The
 * tests cover format, length and range rules per column, and duplicates within one column or
 * across key columns. They also cover required combo selections and check boxes, and the events
 * that can cancel a check or add messages at cell, row and grid level. Depending on the rule,
 * error text is read from the cell, the row or the form's error provider; an empty string means no
 * error.
 */
using System.Windows.Forms;
using Norroto.West.Core.Forms;
using Norroto.West.Core.Forms.DataGridViewColumn;
using Xunit;
using Col = Norroto.West.Core.Forms.DataGridViewColumn.DataGridViewTextBoxColumnExBase;

namespace Norroto.Tests.West.Forms
{
    public class DataGridViewExBaseCheckTests
    {
        /// <summary>
        /// The second row gives the uniqueness test another cell to compare against.
        /// </summary>
        private static GridTest Single(Col column)
        {
            column.Name = "c";
            return new GridTest(column).Rows(new object[] { null }, new object[] { null });
        }

        [Fact]
        public void EachErrorCheckTypeGivesItsMessage()
        {
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.Numeric }))
            {
                // Leading zeros pass; any non-digit fails.
                Assert.Equal("半角数字で入力してください。", t.Check("12a"));
                Assert.Equal("", t.Check("0123"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.NumericFloat, MaxNumericSeisu = 3, MaxNumericSyosu = 1 }))
            {
                // The integer part is limited to 3 digits and the fraction to 1, and a minus sign
                // is rejected, so 1234 fails while 123.4 passes.
                Assert.Equal("数値で入力してください。\r\n(整数部3桁、小数部1桁、マイナス入力不可)", t.Check("-1"));
                Assert.NotEqual("", t.Check("1234"));
                Assert.Equal("", t.Check("123.4"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.Narrow }))
            {
                // Full-width characters fail, while half-width katakana counts as half-width.
                Assert.Equal("半角文字で入力してください。", t.Check("aあ"));
                Assert.Equal("", t.Check("aｱ1"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.NarrowLower }))
            {
                Assert.Equal("半角英小文字で入力してください。", t.Check("aB"));
                Assert.Equal("", t.Check("ab1"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.NarrowUpper }))
            {
                Assert.Equal("半角英大文字で入力してください。", t.Check("Ab"));
                Assert.Equal("", t.Check("AB1"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.DateLongUf }))
            {
                // February 29 in a non-leap year fails, while the slashed form of a valid date
                // passes. The date types below likewise accept separators and reject month 13 or a
                // day the month lacks.
                Assert.Equal("日付(YYYYMMDD)を入力してください。", t.Check("20230229"));
                Assert.Equal("", t.Check("2024/02/29"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.DateShortUf }))
            {
                Assert.Equal("年月(YYYYMM)を入力してください。", t.Check("202413"));
                Assert.Equal("", t.Check("2024/12"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.DateLongNoCentUf }))
            {
                Assert.Equal("日付(YYMMDD)を入力してください。", t.Check("241301"));
                Assert.Equal("", t.Check("24/12/31"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.DateUmdUf }))
            {
                Assert.Equal("月日(MMDD)を入力してください。", t.Check("0230"));
                // Without a year, February 29 is accepted.
                Assert.Equal("", t.Check("02/29"));
            }
        }

        [Fact]
        public void MustInputAndMinimumLengthAreChecked()
        {
            using (var t = Single(new Col { IsMustInput = true, MinInputLength = 3, MaxInputLength = 5 }))
            {
                Assert.Equal("入力必須項目です。入力してください。", t.Check(""));
                Assert.Equal("3 Byte～5 Byteで入力してください。", t.Check("ab"));
                // Lengths count Shift_JIS bytes by default, so two full-width characters make 4
                // bytes, inside 3 to 5, while "ab" makes only 2.
                Assert.Equal("", t.Check("あい"));
            }
            using (var t = Single(new Col { MinInputLength = 4, MaxInputLength = 4, IsMaxLengthSJis = false }))
            {
                // With IsMaxLengthSJis off, the message drops the Byte unit. An empty value passes
                // because input is not required.
                Assert.Equal("4で入力してください。", t.Check("abc"));
                Assert.Equal("", t.Check(""));
            }
        }

        [Fact]
        public void RangeIsCheckedAsNumberOrText()
        {
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.Numeric, RangeMinValue = "10", RangeMaxValue = "20", RangeCheckType = Col.RangeCheckTypeList.OverToDown }))
            {
                // OverToDown includes the minimum and excludes the maximum.
                Assert.Equal("10以上20未満の値を入力してください。", t.Check("20"));
                Assert.Equal("", t.Check("10"));
                // 数値として比較する（文字列なら "9" > "20"）
                Assert.NotEqual("", t.Check("9"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.Numeric, RangeMinValue = "10", RangeCheckType = Col.RangeCheckTypeList.UpToUnder }))
            {
                // UpToUnder excludes the minimum.
                Assert.Equal("10より上の値を入力してください。", t.Check("10"));
                Assert.Equal("", t.Check("11"));
            }
            using (var t = Single(new Col { ErrorCheckType = Col.ErrorCheckTypeList.NumericFloat, MaxNumericSyosu = 1, RangeMinValue = "1", RangeMaxValue = "100" }))
            {
                // With no RangeCheckType, both limits are inclusive and decimal values compare as
                // numbers.
                Assert.Equal("", t.Check("50"));
                Assert.Equal("", t.Check("9.5"));
                Assert.Equal("1以上100以下の値を入力してください。", t.Check("0.5"));
                Assert.Equal("1以上100以下の値を入力してください。", t.Check("150"));
            }
            using (var t = Single(new Col { RangeMaxValue = "M", RangeCheckType = Col.RangeCheckTypeList.UpToDown }))
            {
                // Without a numeric check type the limits compare as text, so "L9" sorts below "M"
                // and passes.
                Assert.Equal("M未満の値を入力してください。", t.Check("M"));
                Assert.Equal("", t.Check("L9"));
            }
        }

        [Fact]
        public void DuplicatesInColumnAndGridAreErrors()
        {
            using (var t = Single(new Col { IsUniqueInput = true }))
            {
                ((DataGridView)t.Grid)[0, 1].Value = "A";
                // A duplicate is reported only when isUserInput is set; the same value checked
                // without it passes.
                Assert.Equal("", t.Check("A"));
                Assert.Equal("同じ値が他の行に入力されています。", t.Check("A", isUserInput: true));
            }

            // Five rows: rows 1 and 3 share the key 1 and a, and the last two are wholly empty.
            using (var t = new GridTest(GridTest.Text("k1"), GridTest.Text("k2")).Rows(
                new object[] { "1", "a" }, new object[] { "1", "b" }, new object[] { "1", "a" }, new object[] { null, null }, new object[] { null, null }))
            {
                t.Grid.Columns[0].HeaderText = "区分";
                t.Grid.Columns[1].HeaderText = "番号";
                t.Grid.IsDupeInput = "k1,k2";
                Assert.False(t.Grid.ErrorCheckAll());
                // The message joins the key column headers and lists the duplicate rows, numbered
                // from 1.
                Assert.Equal("区分、番号が重複しています。\r\n(1行目、3行目)", t.Form.MyErrProvider.GetError(t.Grid));

                // 空行の重複は既定ではエラーにしない
                ((DataGridView)t.Grid)[1, 2].Value = "c";
                // Changing the third row's k2 removes the only non-empty duplicate.
                Assert.True(t.Grid.ErrorCheckAll());
                t.Grid.IsDupeInputNullError = true;
                // With IsDupeInputNullError set, the two empty rows now count as duplicates.
                Assert.False(t.Grid.ErrorCheckAll());
            }
        }

        [Fact]
        public void ComboAndCheckBoxColumnsAreChecked()
        {
            var combo = new DataGridViewComboBoxColumnExBase { Name = "cmb", IsMustSelect = true };
            combo.Items.AddRange("A", "B");
            var check = new DataGridViewCheckBoxColumnExBase { Name = "chk", IsMustCheck = true };
            using (var t = new GridTest(combo, check).Rows(new object[] { null, false }))
            {
                // An unselected required combo puts its message on the cell itself.
                Assert.False(t.Grid.ErrorCheckCell(0, 0));
                Assert.Equal("選択必須項目です。選択してください。", ((DataGridView)t.Grid)[0, 0].ErrorText);

                ((DataGridView)t.Grid)[0, 0].Value = "A";
                // A required check box column needs at least one checked row, and the error is
                // reported on the grid, not on a cell.
                Assert.False(t.Grid.ErrorCheckAll());
                Assert.Equal("選択項目(チェックボックス)が１つも選択(チェック)されていません。項目を選択してください。", t.Form.MyErrProvider.GetError(t.Grid));

                ((DataGridView)t.Grid)[1, 0].Value = true;
                Assert.True(t.Grid.ErrorCheckAll());
            }
        }

        [Fact]
        public void CellRowAndGridEventsCancelOrAddErrors()
        {
            using (var t = new GridTest(GridTest.Text("c")).Rows(new object[] { "x" }))
            {
                bool cancel = true;
                // Handlers stay attached for the rest of the block, so captured flags switch them
                // on and off.
                t.Grid.CellErrorChecking += (s, e) => e.Cancel = cancel;
                t.Grid.CellErrorChecked += (s, e) => { if (e.Cell.Value.Equals("bad")) e.ErrorMessage.Add("セルのエラー"); };
                // Cancelling in CellErrorChecking skips the cell check, so the message from
                // CellErrorChecked is not added.
                Assert.Equal("", t.Check("bad"));
                cancel = false;
                Assert.Equal("セルのエラー", t.Check("bad"));

                // Sets the cell back to a valid value, so later results come only from the row and
                // grid events.
                t.Check("x");
                string rowError = "行のエラー";
                t.Grid.RowErrorChecked += (s, e) => { if (rowError != null) e.ErrorMessage.Add(rowError); };
                Assert.False(t.Grid.ErrorCheckAll());
                // A message added in RowErrorChecked goes to the row's ErrorText and fails the
                // whole check.
                Assert.Equal("行のエラー", t.Grid.Rows[0].ErrorText);
                rowError = null;

                string endError = "終了のエラー";
                t.Grid.GridEndErrorChecked += (s, e) => { if (endError != null) e.ErrorMessage.Add(endError); };
                Assert.False(t.Grid.ErrorCheckAll());
                Assert.Equal("終了のエラー", t.Form.MyErrProvider.GetError(t.Grid));
                bool endCancel = true;
                t.Grid.GridEndErrorChecking += (s, e) => e.Cancel = endCancel;
                // Cancelling GridEndErrorChecking drops the end-stage message, so the check
                // passes.
                Assert.True(t.Grid.ErrorCheckAll());
                endCancel = false;
                endError = null;

                t.Grid.GridBeginErrorChecked += (s, e) => e.ErrorMessage.Add("開始のエラー");
                Assert.False(t.Grid.ErrorCheckAll());
                Assert.Equal("開始のエラー", t.Form.MyErrProvider.GetError(t.Grid));
                t.Grid.GridBeginErrorChecking += (s, e) => e.Cancel = true;
                // Cancelling GridBeginErrorChecking makes ErrorCheckAll succeed and leaves
                // IsErrorAll false.
                Assert.True(t.Grid.ErrorCheckAll());
                Assert.False(t.Grid.IsErrorAll);
            }

            using (var t = new GridTest(GridTest.Text("c")).Rows())
            {
                t.Grid.IsMustLineInput = true;
                Assert.False(t.Grid.ErrorCheckAll());
                // An empty grid with IsMustLineInput set fails with a grid-level message.
                Assert.Equal("明細を1行以上入力してください。", t.Form.MyErrProvider.GetError(t.Grid));
            }
        }
    }
}
