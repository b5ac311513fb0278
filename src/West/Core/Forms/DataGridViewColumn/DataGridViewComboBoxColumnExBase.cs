/*
 * A grid combo column with settings for multi-column drop-downs, a required selection,
 * column-header search and linking the chosen value to a text column. Linking is needed only when
 * a text column name is set. Null or empty text counts as unselected. Search is handed to the
 * shared ExBaseColumn helper, and Clone copies the added settings. The four multi-column settings
 * are serialized as content, so each one starts as its own instance rather than null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Intfs;

namespace Norroto.West.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// 複数列表示、必須選択、検索、テキスト列との紐づけを持つコンボ列
    /// </summary>
    public class DataGridViewComboBoxColumnExBase : DataGridViewComboBoxColumn, IControlSearch, IGridItemLink, IDeleteEmptyRows, IInputGridColumn
    {
        #region プロパティ群

        /// <summary>選択した値を入れるテキスト列の名前（空は紐づけなし）</summary>
        [Category("Extend - 紐づけ")]
        [DefaultValue("")]
        public string LinkTextColumnName { get; set; } = "";

        /// <summary>データソースの変更時に自動で紐づけるか</summary>
        [Category("Extend - 紐づけ")]
        [DefaultValue(true)]
        public bool IsAutoLink { get; set; } = true;

        /// <summary>編集時のコンボの形式（DropDownList以外はAutoComplete=Falseにします）</summary>
        [Category("Extend - 入力")]
        [DefaultValue(ComboBoxStyle.DropDownList)]
        public ComboBoxStyle DropDownStyle { get; set; } = ComboBoxStyle.DropDownList;

        /// <summary>ドロップダウンに複数の項目を並べて表示するか</summary>
        [Category("Extend - 表示")]
        [DefaultValue(false)]
        public bool IsMultiColumn { get; set; }

        /// <summary>複数列表示の1列目</summary>
        [Category("Extend - 表示")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ComboMultiColumnSetting MultiColumnSetting1 { get; set; } = new ComboMultiColumnSetting();

        /// <summary>複数列表示の2列目</summary>
        [Category("Extend - 表示")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ComboMultiColumnSetting MultiColumnSetting2 { get; set; } = new ComboMultiColumnSetting();

        /// <summary>複数列表示の3列目</summary>
        [Category("Extend - 表示")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ComboMultiColumnSetting MultiColumnSetting3 { get; set; } = new ComboMultiColumnSetting();

        /// <summary>複数列表示の4列目</summary>
        [Category("Extend - 表示")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ComboMultiColumnSetting MultiColumnSetting4 { get; set; } = new ComboMultiColumnSetting();

        /// <summary>必須選択か</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(false)]
        public bool IsMustSelect { get; set; }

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

        /// <summary>紐づけ先のテキスト列があれば紐づけが必要です。</summary>
        public bool IsMustLinkExcute()
        {
            // A null or empty name means no link, so "" returns false and any non-empty name
            // returns true.
            return !string.IsNullOrEmpty(this.LinkTextColumnName);
        }

        /// <summary>未選択は空です。</summary>
        public bool IsEmptyValue(object value)
        {
            // Null, or a value whose text is empty, counts as unselected. A DBNull value's text is
            // "", so it is empty as well, but a single space is not.
            return value == null || value.ToString().Length == 0;
        }

        /// <summary>カレントセルの検索を実行します。</summary>
        public void ControlSearchExcute()
        {
            // The search for the current cell is delegated to the shared ExBaseColumn helper, with
            // this column passed in.
            ExBaseColumn.ControlSearchExcute(this);
        }

        /// <summary>拡張したプロパティを含めて複製します。</summary>
        public override object Clone()
        {
            // base.Clone copies only the base column's settings, so CopyProperties copies the
            // link, multi-column, search and input settings onto the clone.
            return ExBaseColumn.CopyProperties(this, (DataGridViewComboBoxColumnExBase)base.Clone());
        }

        #endregion
    }
}
