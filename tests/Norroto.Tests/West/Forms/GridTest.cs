/*
 * Test fixture that puts a DataGridViewExBase and a TextBox on a FormExBase so grid tests can run
 * cell checks and real edits. Callers pass the columns to the constructor, call Rows once to add
 * rows and show the form, and then use Check or Edit. Dispose disposes the form.
 */
using System.Windows.Forms;
using Norroto.West.Core.Forms;
using Norroto.West.Core.Forms.DataGridViewColumn;

namespace Norroto.Tests.West.Forms
{
    /// <summary>
    /// FormExBase に載せた DataGridViewExBase
    /// </summary>
    internal sealed class GridTest : System.IDisposable
    {
        public readonly FormExBase Form = new FormExBase();
        /// <summary>
        /// With AllowUserToAddRows off there is no trailing new-row line, so the row indexes given
        /// to Check and Edit refer only to rows added through Rows.
        /// </summary>
        public readonly DataGridViewExBase Grid = new DataGridViewExBase { AllowUserToAddRows = false, Name = "grid" };
        /// <summary>
        /// A second focusable control on the form, besides the grid.
        /// </summary>
        public readonly TextBox Next = new TextBox { TabIndex = 1 };

        public GridTest(params System.Windows.Forms.DataGridViewColumn[] columns)
        {
            this.Grid.Columns.AddRange(columns);
            this.Form.Controls.Add(this.Grid);
            this.Form.Controls.Add(this.Next);
        }

        /// <summary>テキスト列</summary>
        public static DataGridViewTextBoxColumnExBase Text(string name)
        {
            return new DataGridViewTextBoxColumnExBase { Name = name, HeaderText = name };
        }

        /// <summary>行を追加してフォームを表示します（表示後の追加は編集中のセルに上書きされるため）。</summary>
        public GridTest Rows(params object[][] rows)
        {
            foreach (object[] row in rows)
            {
                this.Grid.Rows.Add(row);
            }
            WinFormsTest.Show(this.Form);
            return this;
        }

        /// <summary>セルの値を入れてチェックし、エラー表示を返します（エラーなしは空）。</summary>
        public string Check(string value, int col = 0, int row = 0, bool isUserInput = false)
        {
            ((DataGridView)this.Grid)[col, row].Value = value;
            bool ok = this.Grid.ErrorCheckCell(col, row, isUserInput);
            string error = ((DataGridView)this.Grid)[col, row].ErrorText;
            // When the returned bool and the presence of error text agree, the error text comes
            // back, so "" means the cell passed. Otherwise a string starting with "不一致:" carries
            // both values, for example "不一致:False:" for a failed check with no text, so the
            // disagreement shows up in the caller's assertion.
            return ok == (error.Length == 0) ? error : "不一致:" + ok + ":" + error;
        }

        /// <summary>セルを編集して値を入れ、編集を終えます。</summary>
        public object Edit(int col, int row, string text)
        {
            this.Grid.Focus();
            this.Grid.CurrentCell = ((DataGridView)this.Grid)[col, row];
            // The grid is focused and its current cell set before BeginEdit, so an editing control
            // exists for the next line to type into.
            this.Grid.BeginEdit(true);
            this.Grid.EditingControl.Text = text;
            this.Grid.EndEdit();
            // EndEdit commits the text. DoEvents then runs queued messages before the cell value
            // is read back, so the returned value is the one stored after the edit.
            Application.DoEvents();
            return ((DataGridView)this.Grid)[col, row].Value;
        }

        public void Dispose()
        {
            this.Form.Dispose();
        }
    }
}
