/*
 * Holds the settings for a grid text column that has input checks, automatic formatting, a header
 * search and a link to a combo column, each as a designer-visible property whose DefaultValue
 * attribute matches its initializer, so the designer writes out only the values that were changed.
 * Apart from the settings, the class answers two questions (is a link needed, is a value empty),
 * starts a search through the shared ExBaseColumn helper, and overrides Clone so the extended
 * settings are copied along with the column. The enums list the choices for format, character
 * check and range bounds.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Intfs;

namespace Norroto.West.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// 入力チェック、自動フォーマット、検索、コンボ列との紐づけを持つテキスト列
    /// </summary>
    public class DataGridViewTextBoxColumnExBase : DataGridViewTextBoxColumn, IControlSearch, IGridItemLink, IDeleteEmptyRows, IInputGridColumn
    {
        #region 列挙体

        /// <summary>
        /// 自動フォーマット（編集開始で外し、編集終了で付けます）
        /// </summary>
        public enum AutoFormatList
        {
            /// <summary>なし</summary>
            None,
            /// <summary>数値（編集終了で0埋め、表示は#,##0）</summary>
            Numeric,
            /// <summary>yyyy/MM/dd</summary>
            DateLongF,
            /// <summary>yyyy/MM</summary>
            DateShortF,
            /// <summary>yy/MM/dd</summary>
            DateYmdF,
            /// <summary>MM/dd</summary>
            DateYmF,
            /// <summary>先頭の空白を除いて後ろを空白で埋める</summary>
            CutAfter,
            /// <summary>後ろを空白で埋める</summary>
            CutBefore,
            /// <summary>UserFormatCellBeginEdit・UserFormatCellEndEditイベントで書式を付ける</summary>
            UserFormat
        }

        /// <summary>
        /// 入力文字の種類のチェック
        /// </summary>
        public enum ErrorCheckTypeList
        {
            /// <summary>なし</summary>
            None,
            /// <summary>半角数字</summary>
            Numeric,
            /// <summary>桁数の範囲内の数値（マイナス・小数は設定による）</summary>
            NumericFloat,
            /// <summary>半角文字</summary>
            Narrow,
            /// <summary>半角英小文字</summary>
            NarrowLower,
            /// <summary>半角英大文字</summary>
            NarrowUpper,
            /// <summary>日付 yyyyMMdd</summary>
            DateLongUf,
            /// <summary>日付 yyyyMM</summary>
            DateShortUf,
            /// <summary>日付 yyMMdd</summary>
            DateLongNoCentUf,
            /// <summary>日付 MMdd</summary>
            DateUmdUf
        }

        /// <summary>
        /// 範囲チェックの境界
        /// </summary>
        public enum RangeCheckTypeList
        {
            /// <summary>最小値以上、最大値以下</summary>
            OverToUnder,
            /// <summary>最小値以上、最大値未満</summary>
            OverToDown,
            /// <summary>最小値より上、最大値以下</summary>
            UpToUnder,
            /// <summary>最小値より上、最大値未満</summary>
            UpToDown
        }

        #endregion

        #region プロパティ群

        /// <summary>値を紐づけるコンボ列の名前（空は紐づけなし）</summary>
        [Category("Extend - 紐づけ")]
        [DefaultValue("")]
        public string LinkComboColumnName { get; set; } = "";

        /// <summary>データソースの変更時に自動で紐づけるか</summary>
        [Category("Extend - 紐づけ")]
        [DefaultValue(true)]
        public bool IsAutoLink { get; set; } = true;

        /// <summary>編集時のIMEの状態</summary>
        [Category("Extend - 入力")]
        [DefaultValue(ImeMode.NoControl)]
        public ImeMode ImeMode { get; set; } = ImeMode.NoControl;

        /// <summary>自動フォーマット</summary>
        [Category("Extend - 入力")]
        [DefaultValue(AutoFormatList.None)]
        public AutoFormatList IsAutoFormat { get; set; } = AutoFormatList.None;

        /// <summary>入力文字の種類のチェック</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(ErrorCheckTypeList.None)]
        public ErrorCheckTypeList ErrorCheckType { get; set; } = ErrorCheckTypeList.None;

        /// <summary>範囲チェックの境界</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(RangeCheckTypeList.OverToUnder)]
        public RangeCheckTypeList RangeCheckType { get; set; } = RangeCheckTypeList.OverToUnder;

        /// <summary>範囲の最小値（空は制限なし）</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue("")]
        public string RangeMinValue { get; set; } = "";

        /// <summary>範囲の最大値（空は制限なし）</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue("")]
        public string RangeMaxValue { get; set; } = "";

        /// <summary>数値の整数部の桁数</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(10)]
        public int MaxNumericSeisu { get; set; } = 10;

        /// <summary>数値の小数部の桁数</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(0)]
        public int MaxNumericSyosu { get; set; }

        /// <summary>最小の入力文字数</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(0)]
        public int MinInputLength { get; set; }

        /// <summary>MaxInputLengthをShift_JISのバイト数で数えるか</summary>
        [Category("Extend - 入力")]
        [DefaultValue(true)]
        public bool IsMaxLengthSJis { get; set; } = true;

        /// <summary>最大桁数まで入力したら次のセルへ移動するか</summary>
        [Category("Extend - 入力")]
        [DefaultValue(false)]
        public bool IsMaxLengthAutoMove { get; set; }

        /// <summary>必須入力か</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(false)]
        public bool IsMustInput { get; set; }

        /// <summary>マイナスを入力できるか</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(false)]
        public bool IsNumericMinus { get; set; }

        /// <summary>入力文字を半角・小文字・大文字へ自動で変換するか</summary>
        [Category("Extend - 入力")]
        [DefaultValue(false)]
        public bool IsAutoCast { get; set; }

        /// <summary>日付の省略入力を当日日付で補うか</summary>
        [Category("Extend - 入力")]
        [DefaultValue(false)]
        public bool IsShortCutInput { get; set; }

        /// <summary>列内の重複入力を許さないか（利用者の入力時）</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(false)]
        public bool IsUniqueInput { get; set; }

        /// <summary>列ヘッダの検索アイコンの表示</summary>
        [Category("Extend - 検索")]
        [DefaultValue(DataGridViewColumnShowSearchIcon.Auto)]
        public DataGridViewColumnShowSearchIcon ShowSearchIcon { get; set; } = DataGridViewColumnShowSearchIcon.Auto;

        /// <summary>検索の実行方法</summary>
        [Category("Extend - 検索")]
        [DefaultValue(ControlSearchModeList.None)]
        public ControlSearchModeList ControlSearchMode { get; set; } = ControlSearchModeList.None;

        /// <summary>Enter・Tabキーの移動で止まるか</summary>
        [Category("Extend - 入力")]
        [DefaultValue(true)]
        public bool CellTabStop { get; set; } = true;

        #endregion

        #region メソッド

        /// <summary>紐づけ先のコンボ列があれば紐づけが必要です。</summary>
        public bool IsMustLinkExcute()
        {
            // A null or empty name both mean "no link", so only a column with a combo column name
            // filled in reports that linking must run.
            return !string.IsNullOrEmpty(this.LinkComboColumnName);
        }

        /// <summary>空白だけの値は空です。</summary>
        public bool IsEmptyValue(object value)
        {
            // The value's string form is trimmed before its length is tested, so null, "" and "
            // " all count as empty, while 0 becomes "0" and is not empty. DBNull.Value also counts
            // as empty, because its ToString returns an empty string.
            return value == null || value.ToString().Trim().Length == 0;
        }

        /// <summary>カレントセルの検索を実行します。</summary>
        public void ControlSearchExcute()
        {
            // The helper does nothing unless the grid's current cell sits in this column, so
            // calling this while another column is current has no effect.
            ExBaseColumn.ControlSearchExcute(this);
        }

        /// <summary>拡張したプロパティを含めて複製します。</summary>
        public override object Clone()
        {
            // base.Clone builds the copy with the standard column settings only. CopyProperties
            // then copies every public read-write property declared on
            // DataGridViewTextBoxColumnExBase onto it. T is fixed to this class, so properties
            // that a subclass adds are not included in this copy.
            return ExBaseColumn.CopyProperties(this, (DataGridViewTextBoxColumnExBase)base.Clone());
        }

        #endregion
    }
}
