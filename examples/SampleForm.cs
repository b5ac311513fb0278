/*
 * Builds a demo window that shows the library's extended controls: a grid bound to an in-memory
 * list of three rows, a list box, a number box, a memo box with a linked label, and two buttons.
 * The search button opens a simple search dialog over the same list and shows the chosen code in a
 * message box. The close button closes the form through its exit flag. The grid is bound to the
 * Item objects in _items, so edits made in the grid are what the search dialog sees.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norroto.West.Core;
using Norroto.West.Core.Forms;
using Norroto.West.Core.Forms.DataGridViewColumn;

namespace Norroto.West.Example
{
    /// <summary>
    /// Norroto.West.Core の部品を並べた例の画面
    /// </summary>
    public class SampleForm : FormExBase
    {
        /// <summary>一覧の行</summary>
        public class Item
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public bool Used { get; set; }
        }

        /// <summary>一覧</summary>
        private readonly DataGridViewExBase _grid = new DataGridViewExBase { Location = new Point(12, 12), Size = new Size(420, 150), AutoGenerateColumns = false, AllowUserToAddRows = false };

        /// <summary>一覧のデータ</summary>
        private readonly List<Item> _items = new List<Item>
        {
            new Item { Code = "A01", Name = "東京本社", Used = true },
            new Item { Code = "A02", Name = "大阪支店", Used = false },
            new Item { Code = "B01", Name = "名古屋営業所", Used = true },
        };

        /// <summary>
        /// 画面を作ります。
        /// </summary>
        public SampleForm()
        {
            this.Text = "Norroto.West.Core の例";
            this.ClientSize = new Size(444, 330);
            // Esc is set to close the form with no message. KeyPreview makes key presses reach the
            // form before the focused control.
            this.EscKeyAction = EscKeyActionList.CloseNoMessage;
            this.KeyPreview = true;

            // The combo's items are the same three names the data holds, because a bound combo
            // cell whose value is not among Items makes the grid raise a data error.
            var combo = new DataGridViewComboBoxColumnExBase { HeaderText = "名称", DataPropertyName = "Name", Width = 160 };
            combo.Items.AddRange("東京本社", "大阪支店", "名古屋営業所");
            // Columns are added by hand because AutoGenerateColumns is off, and each
            // DataPropertyName must match an Item property name exactly. The code column uses the
            // NarrowUpper error check type.
            this._grid.Columns.Add(new DataGridViewTextBoxColumnExBase { HeaderText = "コード", DataPropertyName = "Code", ErrorCheckType = DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowUpper });
            this._grid.Columns.Add(combo);
            this._grid.Columns.Add(new DataGridViewCheckBoxColumnExBase { HeaderText = "使用", DataPropertyName = "Used" });
            // The BindingSource binds the grid to the Item objects in _items. Because
            // AllowUserToAddRows is false, the grid offers no blank new row.
            this._grid.DataSource = new BindingSource { DataSource = this._items };

            var list = new ListBoxExBase { Location = new Point(12, 170), Size = new Size(140, 60) };
            list.Items.AddRange(new object[] { "本社", "支店", "営業所" });
            var number = new NumericUpDownExBase { Location = new Point(160, 170), Maximum = 100 };
            var label = new LabelExBase { Text = "メモ", Location = new Point(12, 240), Size = new Size(80, 23) };
            var memo = new TextBoxExBase { Location = new Point(100, 240), Width = 332 };
            // The label is registered as the memo box's linked control through the link setting.
            memo.LinkControl.Add(new LinkControlSetteing { LinkControl = label });
            var search = new ButtonExBase { Text = "検索", Location = new Point(12, 280), Size = new Size(100, 30) };
            search.Click += this.SearchClick;
            // IsExitButton makes ButtonExBase close the form after any Click handlers have run.
            var close = new ButtonExBase { Text = "終了", Location = new Point(332, 280), Size = new Size(100, 30), IsExitButton = true };

            this.Controls.AddRange(new Control[] { this._grid, list, number, label, memo, search, close });
        }

        /// <summary>
        /// 一覧の行を簡易検索画面で選び、選んだ値を表示します。
        /// </summary>
        private void SearchClick(object sender, EventArgs e)
        {
            // Manual bind mode is used with two search items, code and name, and both take part in
            // keyword matching. ResultMember "Code" makes the chosen row's Code the result value.
            var param = new EasySearchWindowParams
            {
                SearchDataSource = this._items,
                SearchBindMode = EasySearchWindowParams.SearchBindModeList.Manual,
                ResultMember = "Code",
            };
            param.SearchItems.Add(new EasySearchWindowParamItems { Text = "コード", DataPropertyName = "Code", IsKeyWordMember = true });
            param.SearchItems.Add(new EasySearchWindowParamItems { Text = "名称", DataPropertyName = "Name", IsKeyWordMember = true, Width = 200 });
            // The dialog is disposed when the using block ends. The params object stays with this
            // method, so its result fields can still be read afterwards.
            using (var win = new EasySearchWindow())
            {
                win.EsParams = param;
                win.ShowDialog(this);
            }
            // Nothing is shown when the search was cancelled, so ResultSelectValue is read only
            // after a real selection.
            if (!param.IsSearchCancel)
            {
                MessageBoxExBase.ShowInformation("選択したコード：" + param.ResultSelectValue);
            }
        }
    }
}
