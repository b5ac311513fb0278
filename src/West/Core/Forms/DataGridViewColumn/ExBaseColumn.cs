/*
 * Shared helpers for the extended grid columns. One copies a column's own declared settings onto a
 * clone. The other runs a header search on the current cell through three grid events in a fixed
 * order (start, user search, end) and writes the result into the cell.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// 拡張列の共通処理
    /// </summary>
    internal static class ExBaseColumn
    {
        /// <summary>
        /// 列クラスで宣言したプロパティを複製先へコピーします（Clone用）。
        /// </summary>
        internal static T CopyProperties<T>(T source, T target)
        {
            // The property list comes from typeof(T), not from the runtime type of source, and
            // DeclaredOnly leaves out inherited base-column properties that base.Clone already
            // handles.
            foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Get-only properties are skipped, because they cannot be assigned on the target.
                if (p.CanRead && p.CanWrite)
                {
                    p.SetValue(target, p.GetValue(source, null), null);
                }
            }
            return target;
        }

        /// <summary>
        /// カレントセルの検索を実行します。
        /// 検索開始（ColumnControlSearching）、利用者の検索（ColumnUserControlSearch）、検索終了（ColumnControlSearched）の順にグリッドのイベントを発生させ、
        /// 検索結果をセルに設定します。
        /// </summary>
        internal static void ControlSearchExcute(System.Windows.Forms.DataGridViewColumn column)
        {
            DataGridViewExBase grid = column.DataGridView as DataGridViewExBase;
            // The search is skipped without any event when the column is not in a
            // DataGridViewExBase, when there is no current cell, or when the current cell belongs
            // to a different column.
            if (grid == null || grid.CurrentCell == null || grid.CurrentCell.ColumnIndex != column.Index)
            {
                return;
            }
            DataGridViewCell cell = grid.CurrentCell;

            ColumnControlSearchingEventArgs searching = new ColumnControlSearchingEventArgs(cell);
            grid.OnColumnControlSearching(searching);
            // If a ColumnControlSearching handler cancels, neither the user-search event nor the
            // ColumnControlSearched event is raised.
            if (searching.Cancel)
            {
                return;
            }

            ColumnUserControlSearchEventArgs search = new ColumnUserControlSearchEventArgs(cell);
            grid.OnColumnUserControlSearch(search);
            // IsSearchCancel starts as true in the event args, so the cell keeps its value unless
            // a handler explicitly sets it to false. Once it is false, ResultSelectValue is
            // assigned even when it is null, which clears the cell.
            if (!search.IsSearchCancel)
            {
                cell.Value = search.ResultSelectValue;
            }

            // After a search that was not cancelled at the start, this end event is raised whether
            // or not a value was chosen. It carries the cancel flag so handlers can tell the two
            // cases apart.
            grid.OnColumnControlSearched(new ColumnControlSearchedEventArgs(cell, search.IsSearchCancel));
        }
    }
}
