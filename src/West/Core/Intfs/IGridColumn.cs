using Norroto.West.Core.EnumType;

namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// 検索を実行できる列のインターフェース
    /// </summary>
    public interface IControlSearch
    {
        /// <summary>検索の実行方法</summary>
        ControlSearchModeList ControlSearchMode { get; }

        /// <summary>カレントセルの検索を実行します。</summary>
        void ControlSearchExcute();
    }

    /// <summary>
    /// テキスト列とコンボ列を紐づける列のインターフェース
    /// </summary>
    public interface IGridItemLink
    {
        /// <summary>データソースの変更時に自動で紐づけるか</summary>
        bool IsAutoLink { get; }

        /// <summary>紐づけを実行する必要があるか</summary>
        bool IsMustLinkExcute();
    }

    /// <summary>
    /// 空行の削除で値が空か判定する列のインターフェース
    /// </summary>
    public interface IDeleteEmptyRows
    {
        /// <summary>セルの値が空か判定します。</summary>
        bool IsEmptyValue(object value);
    }

    /// <summary>
    /// Enter・Tabキーで移動する入力列のインターフェース
    /// </summary>
    public interface IInputGridColumn
    {
        /// <summary>Enter・Tabキーの移動で止まるか</summary>
        bool CellTabStop { get; }
    }
}
