/*
 * Carries the input and output of the easy search window. The caller sets the target data, how the
 * search items are chosen, the items and the result member; the window then writes back whether a
 * row was picked, plus its value and its bound item. IsSearchCancel starts as true, so if nothing
 * is ever written back, the result reads as cancelled. EasySearchWindowCallParams holds the
 * defaults that the rows of the search target can supply for the items and the result member.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// 簡易検索画面の入力（検索対象・検索項目・結果の項目）と出力（選択結果）
    /// </summary>
    public class EasySearchWindowParams
    {
        #region 列挙体

        /// <summary>
        /// 検索項目の決め方
        /// </summary>
        public enum SearchBindModeList
        {
            /// <summary>検索対象の先頭行（IEasySearchWindowParamsReader）から、未登録の検索項目と結果の項目を取得する</summary>
            DataSource,
            /// <summary>SearchItems と ResultMember に設定したものだけを使う</summary>
            Manual
        }

        #endregion

        #region 入力

        /// <summary>検索対象（BindingSource または IList）</summary>
        public object SearchDataSource { get; set; }

        /// <summary>検索項目の決め方</summary>
        public SearchBindModeList SearchBindMode { get; set; } = SearchBindModeList.DataSource;

        /// <summary>検索項目</summary>
        public List<EasySearchWindowParamItems> SearchItems { get; } = new List<EasySearchWindowParamItems>();

        /// <summary>選択結果として返す項目のプロパティ名</summary>
        public string ResultMember { get; set; }

        /// <summary>
        /// 検索項目が未登録の場合だけ、指定の検索項目を登録します。
        /// </summary>
        public void SetSearchItems(List<EasySearchWindowParamItems> items)
        {
            // Items that are already registered take priority. For example, if the caller added 2
            // items, a later call with 5 items leaves the list at 2. A null list is ignored. The
            // list itself is get-only, so this method and Add are the only ways to fill it.
            if (this.SearchItems.Count == 0 && items != null)
            {
                this.SearchItems.AddRange(items);
            }
        }

        #endregion

        #region 出力

        /// <summary>選択せずに閉じたか</summary>
        public bool IsSearchCancel { get; set; } = true;

        /// <summary>選択した行の ResultMember の値</summary>
        public object ResultSelectValue { get; set; }

        /// <summary>選択した行のデータ</summary>
        public object ResultSelectDataBoundItem { get; set; }

        #endregion
    }

    /// <summary>
    /// 簡易検索画面の検索項目（絞込みの入力欄と一覧の列）
    /// </summary>
    public class EasySearchWindowParamItems
    {
        /// <summary>項目名（入力欄の見出しと一覧の列名）</summary>
        public string Text { get; set; } = "";

        /// <summary>検索対象のプロパティ名</summary>
        public string DataPropertyName { get; set; } = "";

        /// <summary>絞込みの入力欄を作るか</summary>
        public bool IsKeyWordMember { get; set; }

        /// <summary>一覧に列を表示するか</summary>
        public bool IsDisplayMember { get; set; } = true;

        /// <summary>一覧の列の幅</summary>
        public int Width { get; set; } = 100;

        /// <summary>入力欄のIMEの状態</summary>
        public ImeMode ImeMode { get; set; } = ImeMode.NoControl;
    }

    /// <summary>
    /// 検索対象の行が提供する簡易検索画面の既定値
    /// </summary>
    public class EasySearchWindowCallParams
    {
        /// <summary>既定の結果の項目のプロパティ名</summary>
        public string DefaultResultMember { get; set; }

        /// <summary>既定の検索項目</summary>
        public List<EasySearchWindowParamItems> SearchItems { get; set; } = new List<EasySearchWindowParamItems>();
    }
}
