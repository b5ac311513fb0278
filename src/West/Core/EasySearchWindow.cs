/*
 * Builds a filter dialog at run time from an EasySearchWindowParams object. Assigning EsParams
 * runs InitSetting, which finds the list to search, may read item definitions from its first
 * element, then creates a text box and label for each keyword item and a grid column for each
 * display item. Each edit in a box reruns DoDataSourceFilter, which rebinds the grid to the
 * elements whose keyword properties all contain the typed text. Choosing a row writes the result
 * back into the same params object and closes the form; any other close leaves IsSearchCancel
 * true. EsParams must be set before showing, because Load closes the form when there is no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Norroto.West.Core
{
    /// <summary>
    /// 簡易検索処理フォーム
    /// </summary>
    public partial class EasySearchWindow : Forms.FormExBase
    {
        /// <summary>
        /// 簡易検索処理フォーム初期値設定
        /// </summary>
        public EasySearchWindow()
        {
            this.Load += new EventHandler(EasySearchWindow_Load);
            this.Shown += new EventHandler(EasySearchWindow_Shown);

            this._esParams = null;
            this._paramDataSource = null;
            this._jobNumber = 0;
            // The list must exist before EsParams is assigned, since InitSetting adds one entry to
            // it for each search item.
            this._keyWordItemList = new List<KeyWordItems>(); 

            // This must run in the constructor before EsParams can be set, because InitSetting
            // works on dgvResult, which exists only after this call.
            InitializeComponent();
        }

        #region 簡易検索ウィンドウ用パラメータ
        /// <summary>絞込み条件項目リスト</summary>
        private Forms.EasySearchWindowParams _esParams;

        /// <summary>一覧表示データソース</summary>
        private IList _paramDataSource;

        /// <summary>
        /// 簡易検索処理用のパラメータを設定する。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Forms.EasySearchWindowParams EsParams
        {
            get { return _esParams; }
            set
            {
                _esParams = value;
                // Every assignment reruns InitSetting, which rebinds the grid and resets
                // IsSearchCancel and ResultSelectValue on the new object. Input boxes and columns
                // are built only on the first assignment that finds the grid without columns.
                this.InitSetting();
            }
        } 
        #endregion 

        #region 絞込み条件ウィンドウコントロール共通イベント
        /// <summary>
        /// 絞込み条件ウィンドウ(KEY単位条件)テキスト変更イベント
        /// 文字列が変更になったら結果一覧の絞込みを再描画する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void KeyWordTextChanged(object sender, EventArgs e)
        {
            // Passes the current job number, so the job checks inside the filter pass and the
            // filter runs on the UI thread for every text change.
            this.DoDataSourceFilter(this._jobNumber);
        }

        /// <summary>
        /// 絞込み条件ウィンドウ絞込み処理スレッド用デリゲート
        /// </summary>
        public delegate void AutoCompThreadDelegate();

        /// <summary>
        /// 絞込み条件ウィンドウ絞込み処理スレッド用メソッド
        /// </summary>
        private void AutoCompThreadStart()
        {
            Thread.Sleep(100);
        }

        /// <summary>
        /// 絞込み条件ウィンドウ絞込み処理スレッド用コールバック処理
        /// </summary>
        /// <param name="ar"></param>
        /// <remarks></remarks>
        private void AutoCompThreadCallback(IAsyncResult ar)
        {
            // Invoke moves the filter onto the UI thread. AsyncState must hold a boxed decimal,
            // because the unboxing cast throws InvalidCastException for any other boxed type, such
            // as an int.
            this.Invoke(new AutoCompFilterDelegate(this.DoDataSourceFilter), (decimal)ar.AsyncState);
        }

        /// <summary>
        /// 絞込み条件ウィンドウ絞込み処理スレッド用デリゲート
        /// </summary>
        /// <param name="jobNumber">The job number.</param>
        public delegate void AutoCompFilterDelegate(decimal jobNumber);

        /// <summary>
        /// 絞込み条件項目コントロール情報
        /// </summary>
        private class KeyWordItems
        {
            /// <summary>
            /// KeyWordTextBox stays null for items that are not keyword members. Those entries are
            /// still kept, so the list follows SearchItems one to one.
            /// </summary>
            public Forms.TextBoxExBase KeyWordTextBox = null;
            public Forms.EasySearchWindowParamItems ParamItem = null;
        }

        /// <summary>絞込み条件項目コントロールリスト</summary>
        private List<KeyWordItems> _keyWordItemList;

        /// <summary>現在実行処理</summary>
        private decimal _jobNumber;

        /// <summary>
        /// 絞込み条件ウィンドウ絞込み処理メソッド
        /// 現在入力されている絞込み条件を使用して、一覧表示データを絞込む
        /// </summary>
        private void DoDataSourceFilter(decimal jobNumber)
        {
            // A call whose job number no longer matches the current one is dropped before the grid
            // is touched.
            if (this._jobNumber != jobNumber)
            {
                return;
            }

            // 入力エラーは、一旦すべて解除する。
            this.dgvResult.ErrorClearAll();


            #region 絞込み条件が入力されていない場合は、絞込みを実行しない。
            // Only boxes that hold text count as active conditions. Entries without a box are
            // filtered out first, so Text is never read on null.
            var autoCompList = (from x in this._keyWordItemList
                                where !(x.KeyWordTextBox == null)
                                where x.KeyWordTextBox.Text != ""
                                select x);

            // When no box has text, the full list is rebound and the unfiltered view comes back.
            if (autoCompList.ToList().Count == 0)
            {
                // 絞込み条件が存在しない場合は、一覧データソースをそのまま設定する
                this.dgvResult.DataSource = this._paramDataSource;
                // Clearing CurrentCell while another control has focus keeps the grid from showing
                // a current row until the user moves into it.
                if (!this.ActiveControl.Equals(this.dgvResult))
                {
                    this.dgvResult.CurrentCell = null;
                }

                return;
            }
            #endregion

            #region 高速化のため、絞込み条件を１つのDictionaryにする
            // Each search term is formatted once here instead of once for each list element.
            // DataPropertyName must be unique among keyword items, because Dictionary.Add throws
            // on a repeated key.
            Dictionary<string, string> AutoCompDict = new Dictionary<string, string>();

            foreach (var item in this._keyWordItemList)
            {
                // If IsKeyWordMember is true, a text box exists, because AddKeyWordInputField
                // creates one for exactly those items.
                if (item.ParamItem.IsKeyWordMember == true)
                {
                    AutoCompDict.Add(item.ParamItem.DataPropertyName,
                                        Utility.SharedFormat.SearchFormatString(item.KeyWordTextBox.Text));
                }
            }

            #endregion

            #region 絞込み処理
            // データソースの中から絞込み条件と一致するものを拾う
            var tempDataSource = new List<object>();
            // An element is kept only when every keyword property matches (logical AND). The inner
            // loop breaks at the first miss.
            foreach (var obj in this._paramDataSource)
            {
                bool isMatch = true;
                foreach (var item in this._keyWordItemList)
                {
                    if (item.ParamItem.IsKeyWordMember == true)
                    {
                        // The property is read by name through reflection and turned into a
                        // string. It then gets the same formatting as the term, so both sides
                        // compare alike.
                        string EvalWord = Convert.ToString(Utility.SharedReflection.GetProperty(obj, item.ParamItem.DataPropertyName));
                        EvalWord = Utility.SharedFormat.SearchFormatString(EvalWord);

                        // Wrapping the term in * turns the Like test into a contains test: the
                        // term ab becomes *ab* and matches any formatted value containing ab.
                        // CompareMethod.Binary compares character codes. Characters such as ?, #
                        // or [ typed by the user act as Like pattern characters, not as literals.
                        if (LikeOperator.LikeString(EvalWord, "*" + AutoCompDict[item.ParamItem.DataPropertyName] + "*", CompareMethod.Binary) == false)
                        {
                            isMatch = false;
                            break;
                        }
                    }
                }

                if (isMatch)
                {
                    tempDataSource.Add(obj);
                }
            }

            // Checked again after the scan, so a result computed for a job that has since been
            // replaced is not bound.
            if (this._jobNumber != jobNumber)
            {
                return;
            }

            // With no matches the grid is bound to null instead of an empty list, so it shows no
            // rows.
            if (this._paramDataSource.Count == 0 ||
                tempDataSource.Count == 0)
            {
                this.dgvResult.DataSource = null;
            }
            else
            {
                this.dgvResult.DataSource = tempDataSource;
            }

            if (!this.ActiveControl.Equals(this.dgvResult))
            {
                this.dgvResult.CurrentCell = null;
            }
            #endregion
        }

        /// <summary>
        /// 絞込み条件ウィンドウ一覧行確定イベント
        /// 検索結果処理に結果を渡し、フォームを閉じる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgvResult_UserRowSelect(object sender, Forms.UserRowSelectEventArgs e)
        {
            // Only this path clears IsSearchCancel, so the caller can tell a chosen row from Esc
            // or any other close.
            this._esParams.IsSearchCancel = false;
            // ResultMember names the property read from the bound item by reflection. It is set by
            // the caller or filled from DefaultResultMember in SetEasySearchWindowParams.
            this._esParams.ResultSelectValue = Utility.SharedReflection.GetProperty(e.selectedRow.DataBoundItem, this._esParams.ResultMember);
            this._esParams.ResultSelectDataBoundItem = e.selectedRow.DataBoundItem;
            this.Close();
        }

        /// <summary>
        /// 絞込み条件一覧フォーカス取得イベント
        /// フォーカスある項目を選択中にする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgvResult_Enter(object sender, EventArgs e)
        {
            // The current cell's row is highlighted only while the grid has focus; Leave removes
            // the highlight again.
            if (this.dgvResult.CurrentCell != null)
            {
                this.dgvResult.Rows[this.dgvResult.CurrentCell.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// 絞込み条件一覧フォーカス解放イベント
        /// フォーカスない項目を選択中解除する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void dgvResult_Leave(object sender, EventArgs e)
        {
            this.dgvResult.ClearSelection();
        }

        /// <summary>
        /// 簡易検索画面読み込みイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void EasySearchWindow_Load(object sender, EventArgs e)
        {
            // InitSetting is what resolves the data. So a form shown without EsParams, or with an
            // empty or unresolved list, shows this notice and closes.
            if (this._paramDataSource == null || this._paramDataSource.Count == 0)
            {
                MessageBox.Show("検索対象データが存在しません。" + Constants.vbCrLf +
                                "簡易検索の実行を取消しました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }

        /// <summary>
        /// 簡易検索画面表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void EasySearchWindow_Shown(object sender, EventArgs e)
        {
            // Whichever control ends up active, the grid keeps no current cell unless the grid
            // itself is that control.
            FocusControlTop(this);

            if (!this.ActiveControl.Equals(this.dgvResult))
            {
                this.dgvResult.CurrentCell = null;
            }
        }
        #endregion

        /// <summary>
        /// 絞込み条件ウィンドウ(KEY単位条件)入力ボックスEnter入力イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void KeyWordKeyPressEnter(object sender, Forms.KeyPressEnterEventArgs e)
        {
            // Sorting the boxes by TabIndex gives the first and last input. First never sees an
            // empty sequence, because this handler is attached only to boxes already in the list.
            var lastKeyWord = (from x in this._keyWordItemList
                               where !(x.KeyWordTextBox == null)
                               select x).OrderBy(x => x.KeyWordTextBox.TabIndex);
            var firstBox = lastKeyWord.First().KeyWordTextBox;
            var lastBox = lastKeyWord.Last().KeyWordTextBox;

            // With no rows to move into, Enter on the last box cancels the move to the grid and
            // wraps focus back to the first box. Otherwise the default move goes ahead.
            if (this.dgvResult.RowCount == 0)
            {
                if (sender.Equals(lastBox))
                {
                    e.MoveCancel = true;
                    firstBox.Focus();
                }
            }
        }
             
        #region 入力ボックスの動的作成処理
        /// <summary>
        /// フォームに絞込み条件ID/名前のラベルと、絞込み条件文字列の入力ボックスを生成する。
        /// 一覧の検索対象プロパティ名としても、使用されるため、特殊文字を登録してはいけない。
        /// 一覧の検索結果として、表示される項目は別命令にて処理する為、Dataadapter等で存在する項目以外も登録可能
        /// </summary>
        /// <param name="item"></param>
        /// <param name="addText"></param>
        /// <remarks></remarks>
        private void AddKeyWordInputField(Forms.EasySearchWindowParamItems item, ref int addText)
        {
            // Every item gets an entry, even items that are not keywords, so the list stays in
            // line with the search items. The text box is attached further down.
            _keyWordItemList.Add(new KeyWordItems() { ParamItem = item, KeyWordTextBox = null });

            if (item.IsKeyWordMember == false)
            {
                return;
            }

            Forms.TextBoxExBase newTextBox = new Forms.TextBoxExBase();
            this.Controls.Add(newTextBox);
            // addText is both the number of boxes made so far and the new box's tab index. Boxes
            // therefore tab in creation order and come before the grid, whose TabIndex is set to
            // the item count.
            newTextBox.Name = "txtAutoCreate" + addText;
            newTextBox.TabIndex = addText;
            newTextBox.Width = 559;

            newTextBox.ControlSetting.ViewItemName = item.Text;
            newTextBox.ImeMode = item.ImeMode;

            // Rows stack downward. With a box height h, box n sits at 46 + (h + 4) * n, so the
            // first is at 46 and the second at 50 + h.
            newTextBox.Location = new System.Drawing.Point(208,
                                                            46 + (newTextBox.Height + 4) * addText);
            newTextBox.Visible = true;
            newTextBox.ControlSetting.ViewItemName = item.Text;

            // Last() is the entry added at the start of this call.
            _keyWordItemList.Last().KeyWordTextBox = newTextBox;
            newTextBox.TextChanged += KeyWordTextChanged;
            newTextBox.KeyPressEnter += new Intfs.IInputControl.KeyPressEnterEventHandler(KeyWordKeyPressEnter);

            // The counter goes up before the label is named, so the first box, txtAutoCreate0,
            // pairs with the label lblAutoCreate1.
            addText = addText + 1;
            Forms.LabelExBase newLabel = new Forms.LabelExBase();
            this.Controls.Add(newLabel);
            newLabel.Name = "lblAutoCreate" + addText;
            newLabel.AutoSize = false;
            newLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            newLabel.Size = new System.Drawing.Size(200, newTextBox.Height);
            newLabel.Location = new System.Drawing.Point(6, newTextBox.Top);
            newLabel.Visible = true;
            newLabel.Text = item.Text;
            newLabel.BackColor = System.Drawing.Color.Transparent;
            newLabel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            newLabel.LabelStyle = Forms.LabelExBase.LabelStyleList.CircleRectWithMark;
            newLabel.PatternBackColorA = System.Drawing.Color.LightBlue;
            newLabel.PatternBackColorB = System.Drawing.Color.SteelBlue;
            newLabel.PatternBorderColorA = System.Drawing.Color.SteelBlue;
            newLabel.PatternBorderSizeA = 2F;
            newLabel.PatternForeColorA = System.Drawing.Color.SteelBlue;

            // Each box makes the form one row taller. dgvResult and LabelExBase1 are anchored to
            // the bottom, so they move down to make room. The extra 2 pixels are added only after
            // the first box, when addText has just become 1.
            this.Height = this.Height + (newTextBox.Height + 4);

            if (addText <= 1)
            {
                this.Height = this.Height + 2;
            }
        }

        /// <summary>
        /// 絞込み一覧の表示コントロールを作成する。
        /// 一覧の際に使用する項目はすべて登録する必要がある。
        /// </summary>
        /// <param name="item"></param>
        /// <remarks></remarks>
        private void AddDataGridViewColumn(Forms.EasySearchWindowParamItems item)
        {
            // The display and keyword roles are separate: an item can be searchable without a
            // column, or shown without a box.
            if (item.IsDisplayMember == false)
            {
                return;
            }

            var COL = new Forms.DataGridViewColumn.DataGridViewTextBoxColumnExBase();
            COL.HeaderText = item.Text;
            COL.Width = item.Width;
            COL.MinimumWidth = item.Width;
            COL.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Names are numbered by the column count before adding, giving AutoCreateColumn0,
            // AutoCreateColumn1 and so on.
            COL.Name = "AutoCreateColumn" + dgvResult.Columns.Count;
            COL.DataPropertyName = item.DataPropertyName;
            COL.DefaultCellStyle.Padding = new Padding(2, 0, 2, 0);
            dgvResult.Columns.Add(COL);
        }
        #endregion

        /// <summary>
        /// 簡易検索画面用の設定
        /// </summary>
        /// <remarks></remarks>
        private void InitSetting()
        {
            #region パラメータ設定、表示処理作成
            // データソースの設定を行う
            if (_esParams.SearchDataSource is BindingSource)
            {
                // For a BindingSource, its own DataSource is used and must itself be an IList. Any
                // other source type leaves _paramDataSource unchanged.
                this._paramDataSource = (IList)((BindingSource)_esParams.SearchDataSource).DataSource;
            }
            else if (_esParams.SearchDataSource is IList)
            {
                this._paramDataSource = (IList)_esParams.SearchDataSource;
            }

            // パラメータ自動受け渡しが行われる場合
            if (_esParams.SearchBindMode == Forms.EasySearchWindowParams.SearchBindModeList.DataSource &&
                this._paramDataSource != null &&
                this._paramDataSource.Count > 0 &&
                this._paramDataSource[0] is Intfs.IEasySearchWindowParamsReader)
            {
                // In DataSource bind mode, the item definitions come from the first element when
                // it implements the reader interface. They are applied before any controls are
                // built.
                this.SetEasySearchWindowParams((Intfs.IEasySearchWindowParamsReader)this._paramDataSource[0]);
            }

            // パラメータにあわせて、入力ボックスと結果一覧を作成する
            if (this.dgvResult.Columns.Count == 0)
            {
                // Columns are built only when the grid has none, so later assignments reuse the
                // existing boxes and columns. AutoGenerateColumns is off, so only display items
                // get columns.
                this.dgvResult.AutoGenerateColumns = false;

                int addText = 0;
                for (int i = 0; i <= _esParams.SearchItems.Count - 1; i++)
                {
                    var item = EsParams.SearchItems[i];

                    this.AddKeyWordInputField(item, ref addText);
                    this.AddDataGridViewColumn(item);
                }

                dgvResult.TabIndex = _esParams.SearchItems.Count;

                if (dgvResult.Columns.Count > 0)
                {
                    // The last column fills the remaining width.
                    dgvResult.Columns[dgvResult.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            // The grid starts with the full list and no current cell.
            dgvResult.DataSource = this._paramDataSource;
            dgvResult.CurrentCell = null;
            #endregion

            #region パラメータ出力用変数を初期化する
            // These defaults mean "cancelled" until dgvResult_UserRowSelect records a chosen row.
            this._esParams.IsSearchCancel = true;
            this._esParams.ResultSelectValue = null;
            #endregion
        }

        /// <summary>
        /// デザイナから簡易検索画面のパラメータを作成する。
        /// パラメータが未登録の場合のみ検索時のメンバーを取得する
        /// </summary>
        /// <param name="iParam">画面情報インターフェース</param>
        /// <remarks></remarks>
        private void SetEasySearchWindowParams(Intfs.IEasySearchWindowParamsReader iParam)
        {
            Forms.EasySearchWindowCallParams callParams = iParam.ReadEasySearchWindowParams();
            // A ResultMember the caller already set is kept; only an empty one takes the default.
            if (string.IsNullOrEmpty(_esParams.ResultMember))
            {
                _esParams.ResultMember = callParams.DefaultResultMember;
            }
            // SetSearchItems is called in every case, whether or not ResultMember was set.
            _esParams.SetSearchItems(callParams.SearchItems);
        }
    }
}
