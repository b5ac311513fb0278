/*
 * Event argument types for the extended grid: whole-grid, cell and row checks, user edit errors,
 * row confirm and delete, user-formatted edits, and column search. The types that can stop an
 * action derive from CancelEventArgs. The "checked" types give each raise its own empty
 * ErrorMessage list for handlers to fill. The subject cell or row is fixed in the constructor and
 * cannot be changed by handlers. The only values that flow back besides Cancel and the message
 * lists are CellValue in the format events and IsSearchCancel with ResultSelectValue in the
 * user-search event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>グリッド全体のチェック開始時のイベント引数（Cancelでチェックを行いません）</summary>
    public class GridBeginErrorCheckingEventArgs : CancelEventArgs
    {
    }

    /// <summary>グリッド全体のチェック終了時のイベント引数（Cancelで終了のチェックを行いません）</summary>
    public class GridEndErrorCheckingEventArgs : CancelEventArgs
    {
    }

    /// <summary>グリッドの開始チェック後のイベント引数（ErrorMessageに追加するとエラーになります）</summary>
    public class GridBeginErrorCheckedEventArgs : EventArgs
    {
        /// <summary>追加のエラーメッセージ</summary>
        public List<string> ErrorMessage { get; } = new List<string>();
    }

    /// <summary>グリッドの終了チェック後のイベント引数（ErrorMessageに追加するとエラーになります）</summary>
    public class GridEndErrorCheckedEventArgs : EventArgs
    {
        /// <summary>追加のエラーメッセージ</summary>
        public List<string> ErrorMessage { get; } = new List<string>();
    }

    /// <summary>セルのチェック開始時のイベント引数（Cancelでチェックを行いません）</summary>
    public class CellErrorCheckingEventArgs : CancelEventArgs
    {
        public CellErrorCheckingEventArgs(DataGridViewCell cell, DataGridViewExBase grid, bool isUserInput)
        {
            // Cell and IsUserInput are get-only, so handlers can change only Cancel.
            this.Cell = cell;
            this.IsUserInput = isUserInput;
        }

        /// <summary>チェックするセル</summary>
        public DataGridViewCell Cell { get; }

        /// <summary>利用者の入力によるチェックか</summary>
        public bool IsUserInput { get; }
    }

    /// <summary>セルのチェック後のイベント引数（ErrorMessageに追加するとエラーになります）</summary>
    public class CellErrorCheckedEventArgs : EventArgs
    {
        public CellErrorCheckedEventArgs(DataGridViewCell cell, DataGridViewExBase grid, bool isUserInput)
        {
            // The ErrorMessage initializer runs for each new instance, so every check starts with
            // an empty list.
            this.Cell = cell;
            this.IsUserInput = isUserInput;
        }

        /// <summary>チェックしたセル</summary>
        public DataGridViewCell Cell { get; }

        /// <summary>利用者の入力によるチェックか</summary>
        public bool IsUserInput { get; }

        /// <summary>追加のエラーメッセージ</summary>
        public List<string> ErrorMessage { get; } = new List<string>();
    }

    /// <summary>行のチェック開始時のイベント引数</summary>
    public class RowErrorCheckingEventArgs : EventArgs
    {
        public RowErrorCheckingEventArgs(DataGridViewRow row, DataGridViewExBase grid)
        {
            // This type is a plain EventArgs, so unlike the cell-check args, handlers cannot
            // cancel a row check through it.
            this.Row = row;
        }

        /// <summary>チェックする行</summary>
        public DataGridViewRow Row { get; }
    }

    /// <summary>行のチェック後のイベント引数（ErrorMessageに追加するとエラーになります）</summary>
    public class RowErrorCheckedEventArgs : EventArgs
    {
        public RowErrorCheckedEventArgs(DataGridViewRow row, DataGridViewExBase grid)
        {
            // The row is fixed; handlers report problems only through ErrorMessage.
            this.Row = row;
        }

        /// <summary>チェックした行</summary>
        public DataGridViewRow Row { get; }

        /// <summary>追加のエラーメッセージ</summary>
        public List<string> ErrorMessage { get; } = new List<string>();
    }

    /// <summary>利用者の入力したセルがエラーになった時のイベント引数</summary>
    public class CellUserEditErrorEventArgs : EventArgs
    {
        public CellUserEditErrorEventArgs(DataGridViewCell cell)
        {
            // The args carry only the cell that failed; there is nothing to change or cancel.
            this.Cell = cell;
        }

        /// <summary>エラーになったセル</summary>
        public DataGridViewCell Cell { get; }
    }

    /// <summary>行を確定（Enter・ダブルクリック）した時のイベント引数</summary>
    public class UserRowSelectEventArgs : EventArgs
    {
        public UserRowSelectEventArgs(DataGridViewRow row)
        {
            // The confirmed row is read-only for handlers.
            this.selectedRow = row;
        }

        /// <summary>確定した行</summary>
        public DataGridViewRow selectedRow { get; }
    }

    /// <summary>行の削除前のイベント引数（Cancelで削除しません）</summary>
    public class UserPreDeletingRowEventArgs : CancelEventArgs
    {
        public UserPreDeletingRowEventArgs(DataGridViewRow row)
        {
            // Setting Cancel keeps the row; the row itself cannot be swapped.
            this.Row = row;
        }

        /// <summary>削除する行</summary>
        public DataGridViewRow Row { get; }
    }

    /// <summary>独自書式の編集開始時のイベント引数（CellValueがセルの値になります）</summary>
    public class UserFormatCellBeginEditEventArgs : EventArgs
    {
        public UserFormatCellBeginEditEventArgs(DataGridViewCell cell, string value)
        {
            this.Cell = cell;
            // CellValue starts as the text passed in and is settable, so a handler can replace it
            // before the raiser reads it back.
            this.CellValue = value;
        }

        /// <summary>編集するセル</summary>
        public DataGridViewCell Cell { get; }

        /// <summary>セルの値</summary>
        public string CellValue { get; set; }
    }

    /// <summary>独自書式の編集終了時のイベント引数（CellValueがセルの値になります）</summary>
    public class UserFormatCellEndEditEventArgs : EventArgs
    {
        public UserFormatCellEndEditEventArgs(DataGridViewCell cell, string value)
        {
            this.Cell = cell;
            // Same round trip as the begin-edit args: the handler's final CellValue is what the
            // raiser gets back.
            this.CellValue = value;
        }

        /// <summary>編集したセル</summary>
        public DataGridViewCell Cell { get; }

        /// <summary>セルの値</summary>
        public string CellValue { get; set; }
    }

    /// <summary>列の検索の開始時のイベント引数（Cancelで検索しません）</summary>
    public class ColumnControlSearchingEventArgs : CancelEventArgs
    {
        public ColumnControlSearchingEventArgs(DataGridViewCell cell)
        {
            // Only Cancel can be changed; a cancel here stops both later search events in
            // ExBaseColumn.
            this.Cell = cell;
        }

        /// <summary>検索するセル</summary>
        public DataGridViewCell Cell { get; }
    }

    /// <summary>列の検索を利用者が行う時のイベント引数（結果をResultSelectValueに設定します）</summary>
    public class ColumnUserControlSearchEventArgs : EventArgs
    {
        public ColumnUserControlSearchEventArgs(DataGridViewCell cell)
        {
            this.Cell = cell;
            // This starts as true so the cell stays unchanged by default; a handler must set it to
            // false and fill ResultSelectValue to write a result.
            this.IsSearchCancel = true;
        }

        /// <summary>検索するセル</summary>
        public DataGridViewCell Cell { get; }

        /// <summary>検索を取り消したか（結果を設定する場合はFalse）</summary>
        public bool IsSearchCancel { get; set; }

        /// <summary>セルに設定する検索結果</summary>
        public object ResultSelectValue { get; set; }
    }

    /// <summary>列の検索の終了時のイベント引数</summary>
    public class ColumnControlSearchedEventArgs : EventArgs
    {
        public ColumnControlSearchedEventArgs(DataGridViewCell cell, bool isSearchCancel)
        {
            this.Cell = cell;
            // A read-only copy of the user-search flag, so handlers of the end event cannot alter
            // the outcome.
            this.IsSearchCancel = isSearchCancel;
        }

        /// <summary>検索したセル</summary>
        public DataGridViewCell Cell { get; }

        /// <summary>検索を取り消したか</summary>
        public bool IsSearchCancel { get; }
    }
}
