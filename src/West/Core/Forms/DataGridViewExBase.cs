using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Norroto.West.Core;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Errors;
using Norroto.West.Core.Exceptions;
using Norroto.West.Core.Forms.DataGridViewColumn;
using Norroto.West.Core.Intfs;
using Norroto.West.Core.IO;
using Norroto.West.Core.My.Resources;
using Norroto.West.Core.Utility;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// The class implements IControlClear through ControlClear and IUserModified through
    /// UserModified and UserModifiedReset. Every member that reaches MyForm casts FindForm() to
    /// FormExBase, so error display, export dialogs and key-driven search all need the grid hosted
    /// on such a form.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class DataGridViewExBase : DataGridView, IControlClear, IUserModified
    {
        #region "イベント"

        /// <summary>
        /// Each event below follows one pattern: a public delegate type, a private field holding
        /// the combined invocation list, and explicit add/remove accessors that use
        /// Delegate.Combine and Delegate.Remove. The fields are invoked directly inside this class
        /// after a null check, so other types can only subscribe, or raise through the protected
        /// internal On... methods where those exist.
        /// </summary>
        public delegate void GridBeginErrorCheckingEventHandler(object sender, GridBeginErrorCheckingEventArgs e);
        private GridBeginErrorCheckingEventHandler GridBeginErrorCheckingEvent;
        /// <summary>
        /// Raised by ErrorCheckAll after the Visible/Enabled/ReadOnly gates pass and before any
        /// built-in check. Setting Cancel ends ErrorCheckAll with true, so no cell, row or grid-end
        /// check runs and the errors cleared at the start stay cleared.
        /// </summary>
        public event GridBeginErrorCheckingEventHandler GridBeginErrorChecking
        {
            add
            {
                GridBeginErrorCheckingEvent = (GridBeginErrorCheckingEventHandler)System.Delegate.Combine(GridBeginErrorCheckingEvent, value);
            }
            remove
            {
                GridBeginErrorCheckingEvent = (GridBeginErrorCheckingEventHandler)System.Delegate.Remove(GridBeginErrorCheckingEvent, value);
            }
        }
        public delegate void GridBeginErrorCheckedEventHandler(object sender, GridBeginErrorCheckedEventArgs e);
        private GridBeginErrorCheckedEventHandler GridBeginErrorCheckedEvent;
        /// <summary>
        /// Raised after MyErrorCheckGridBegin succeeds. Messages a handler adds to ErrorMessage
        /// become grid-level errors and make ErrorCheckAll return false before any cell is
        /// examined.
        /// </summary>
        public event GridBeginErrorCheckedEventHandler GridBeginErrorChecked
        {
            add
            {
                GridBeginErrorCheckedEvent = (GridBeginErrorCheckedEventHandler)System.Delegate.Combine(GridBeginErrorCheckedEvent, value);
            }
            remove
            {
                GridBeginErrorCheckedEvent = (GridBeginErrorCheckedEventHandler)System.Delegate.Remove(GridBeginErrorCheckedEvent, value);
            }
        }
        public delegate void CellErrorCheckingEventHandler(object sender, CellErrorCheckingEventArgs e);
        private CellErrorCheckingEventHandler CellErrorCheckingEvent;
        /// <summary>
        /// Raised by ErrorCheckCell after the cell's old error has been cleared and the editability
        /// gate has passed. Setting Cancel makes the cell count as valid and skips both the
        /// built-in checks and the text/combo link step.
        /// </summary>
        public event CellErrorCheckingEventHandler CellErrorChecking
        {
            add
            {
                CellErrorCheckingEvent = (CellErrorCheckingEventHandler)System.Delegate.Combine(CellErrorCheckingEvent, value);
            }
            remove
            {
                CellErrorCheckingEvent = (CellErrorCheckingEventHandler)System.Delegate.Remove(CellErrorCheckingEvent, value);
            }
        }

        public delegate void CellErrorCheckedEventHandler(object sender, CellErrorCheckedEventArgs e);
        private CellErrorCheckedEventHandler CellErrorCheckedEvent;
        /// <summary>
        /// Raised only after the built-in cell checks pass. Any message added to ErrorMessage is
        /// stored as a cell error and the cell counts as failed; without messages the text/combo
        /// link runs next.
        /// </summary>
        public event CellErrorCheckedEventHandler CellErrorChecked
        {
            add
            {
                CellErrorCheckedEvent = (CellErrorCheckedEventHandler)System.Delegate.Combine(CellErrorCheckedEvent, value);
            }
            remove
            {
                CellErrorCheckedEvent = (CellErrorCheckedEventHandler)System.Delegate.Remove(CellErrorCheckedEvent, value);
            }
        }

        public delegate void RowErrorCheckingEventHandler(object sender, RowErrorCheckingEventArgs e);
        private RowErrorCheckingEventHandler RowErrorCheckingEvent;
        /// <summary>
        /// Raised at the start of ErrorCheckRow, which ErrorCheckAll calls only for rows whose
        /// visible cells all passed. The args object is not read after the handlers return, so
        /// rejecting a row has to go through RowErrorChecked.
        /// </summary>
        public event RowErrorCheckingEventHandler RowErrorChecking
        {
            add
            {
                RowErrorCheckingEvent = (RowErrorCheckingEventHandler)System.Delegate.Combine(RowErrorCheckingEvent, value);
            }
            remove
            {
                RowErrorCheckingEvent = (RowErrorCheckingEventHandler)System.Delegate.Remove(RowErrorCheckingEvent, value);
            }
        }
        public delegate void RowErrorCheckedEventHandler(object sender, RowErrorCheckedEventArgs e);
        private RowErrorCheckedEventHandler RowErrorCheckedEvent;
        /// <summary>
        /// Messages added by handlers become the row's ErrorText and an entry in RowErrorInfoList,
        /// and the row counts as failed.
        /// </summary>
        public event RowErrorCheckedEventHandler RowErrorChecked
        {
            add
            {
                RowErrorCheckedEvent = (RowErrorCheckedEventHandler)System.Delegate.Combine(RowErrorCheckedEvent, value);
            }
            remove
            {
                RowErrorCheckedEvent = (RowErrorCheckedEventHandler)System.Delegate.Remove(RowErrorCheckedEvent, value);
            }
        }
        public delegate void GridEndErrorCheckingEventHandler(object sender, GridEndErrorCheckingEventArgs e);
        private GridEndErrorCheckingEventHandler GridEndErrorCheckingEvent;
        /// <summary>
        /// Raised only when every checked cell and row passed. Setting Cancel returns true from
        /// ErrorCheckAll, skipping the duplicate-input and required-checkbox checks and the
        /// GridEndErrorChecked event.
        /// </summary>
        public event GridEndErrorCheckingEventHandler GridEndErrorChecking
        {
            add
            {
                GridEndErrorCheckingEvent = (GridEndErrorCheckingEventHandler)System.Delegate.Combine(GridEndErrorCheckingEvent, value);
            }
            remove
            {
                GridEndErrorCheckingEvent = (GridEndErrorCheckingEventHandler)System.Delegate.Remove(GridEndErrorCheckingEvent, value);
            }
        }
        public delegate void GridEndErrorCheckedEventHandler(object sender, GridEndErrorCheckedEventArgs e);
        private GridEndErrorCheckedEventHandler GridEndErrorCheckedEvent;
        /// <summary>
        /// Raised after the duplicate and checkbox checks pass. Messages become grid errors;
        /// ErrorCheckAll then returns false because IsErrorAll sees them.
        /// </summary>
        public event GridEndErrorCheckedEventHandler GridEndErrorChecked
        {
            add
            {
                GridEndErrorCheckedEvent = (GridEndErrorCheckedEventHandler)System.Delegate.Combine(GridEndErrorCheckedEvent, value);
            }
            remove
            {
                GridEndErrorCheckedEvent = (GridEndErrorCheckedEventHandler)System.Delegate.Remove(GridEndErrorCheckedEvent, value);
            }
        }


        private Intfs.IControlClear.ControlClearingEventHandler ControlClearingEvent;

        /// <summary>
        /// Raised first by ControlClear while IsNowControlClear is already true. Setting Cancel
        /// stops the whole clear: no rows or data are removed, no errors are cleared and
        /// ControlCleared is not raised.
        /// </summary>
        public event Intfs.IControlClear.ControlClearingEventHandler ControlClearing
        {
            add
            {
                ControlClearingEvent = (Intfs.IControlClear.ControlClearingEventHandler)System.Delegate.Combine(ControlClearingEvent, value);
            }
            remove
            {
                ControlClearingEvent = (Intfs.IControlClear.ControlClearingEventHandler)System.Delegate.Remove(ControlClearingEvent, value);
            }
        }

        private Intfs.IControlClear.ControlClearedEventHandler ControlClearedEvent;

        /// <summary>
        /// Raised at the end of ControlClear after the data removal, when enabled, and after
        /// ErrorClearAll, still with IsNowControlClear true.
        /// </summary>
        public event Intfs.IControlClear.ControlClearedEventHandler ControlCleared
        {
            add
            {
                ControlClearedEvent = (Intfs.IControlClear.ControlClearedEventHandler)System.Delegate.Combine(ControlClearedEvent, value);
            }
            remove
            {
                ControlClearedEvent = (Intfs.IControlClear.ControlClearedEventHandler)System.Delegate.Remove(ControlClearedEvent, value);
            }
        }

        public delegate void CellUserEditErrorEventHandler(object sender, CellUserEditErrorEventArgs e);
        private CellUserEditErrorEventHandler CellUserEditErrorEvent;
        /// <summary>
        /// Raised when the cell check that ProcessDialogKey runs after committing an edit fails,
        /// carrying the current cell; OnCellUserEditError raises it for other callers. The failed
        /// key press leaves the cursor on that cell.
        /// </summary>
        public event CellUserEditErrorEventHandler CellUserEditError
        {
            add
            {
                CellUserEditErrorEvent = (CellUserEditErrorEventHandler)System.Delegate.Combine(CellUserEditErrorEvent, value);
            }
            remove
            {
                CellUserEditErrorEvent = (CellUserEditErrorEventHandler)System.Delegate.Remove(CellUserEditErrorEvent, value);
            }
        }
        public delegate void UserRowSelectEventHandler(object sender, UserRowSelectEventArgs e);
        private UserRowSelectEventHandler UserRowSelectEvent;
        /// <summary>
        /// Raised through RaiseUserRowSelectEvent when Enter reaches ProcessDataGridViewKey and
        /// when a data cell is double-clicked, giving handlers one place to react to a row being
        /// chosen.
        /// </summary>
        public event UserRowSelectEventHandler UserRowSelect
        {
            add
            {
                UserRowSelectEvent = (UserRowSelectEventHandler)System.Delegate.Combine(UserRowSelectEvent, value);
            }
            remove
            {
                UserRowSelectEvent = (UserRowSelectEventHandler)System.Delegate.Remove(UserRowSelectEvent, value);
            }
        }
        public delegate void ColumnControlSearchingEventHandler(object sender, ColumnControlSearchingEventArgs e);
        private ColumnControlSearchingEventHandler ColumnControlSearchingEvent;
        /// <summary>
        /// Raised only from OnColumnControlSearching, which has no caller inside this class; the
        /// same holds for the two search events that follow.
        /// </summary>
        public event ColumnControlSearchingEventHandler ColumnControlSearching
        {
            add
            {
                ColumnControlSearchingEvent = (ColumnControlSearchingEventHandler)System.Delegate.Combine(ColumnControlSearchingEvent, value);
            }
            remove
            {
                ColumnControlSearchingEvent = (ColumnControlSearchingEventHandler)System.Delegate.Remove(ColumnControlSearchingEvent, value);
            }
        }
        public delegate void ColumnControlSearchedEventHandler(object sender, ColumnControlSearchedEventArgs e);
        private ColumnControlSearchedEventHandler ColumnControlSearchedEvent;
        /// <summary>
        /// Raised only through OnColumnControlSearched.
        /// </summary>
        public event ColumnControlSearchedEventHandler ColumnControlSearched
        {
            add
            {
                ColumnControlSearchedEvent = (ColumnControlSearchedEventHandler)System.Delegate.Combine(ColumnControlSearchedEvent, value);
            }
            remove
            {
                ColumnControlSearchedEvent = (ColumnControlSearchedEventHandler)System.Delegate.Remove(ColumnControlSearchedEvent, value);
            }
        }

        public delegate void ColumnUserControlSearchEventHandler(object sender, ColumnUserControlSearchEventArgs e);
        private ColumnUserControlSearchEventHandler ColumnUserControlSearchEvent;
        /// <summary>
        /// Raised only through OnColumnUserControlSearch.
        /// </summary>
        public event ColumnUserControlSearchEventHandler ColumnUserControlSearch
        {
            add
            {
                ColumnUserControlSearchEvent = (ColumnUserControlSearchEventHandler)System.Delegate.Combine(ColumnUserControlSearchEvent, value);
            }
            remove
            {
                ColumnUserControlSearchEvent = (ColumnUserControlSearchEventHandler)System.Delegate.Remove(ColumnUserControlSearchEvent, value);
            }
        }

        public delegate void UserPreDeletingRowEventHandler(object sender, UserPreDeletingRowEventArgs e);
        private UserPreDeletingRowEventHandler UserPreDeletingRowEvent;
        /// <summary>
        /// Raised before any confirmation message, both by RowRemoveAt when isEvent is true and by
        /// OnUserDeletingRow for deletions the user starts. Setting Cancel skips the message and
        /// stops the removal.
        /// </summary>
        public event UserPreDeletingRowEventHandler UserPreDeletingRow
        {
            add
            {
                UserPreDeletingRowEvent = (UserPreDeletingRowEventHandler)System.Delegate.Combine(UserPreDeletingRowEvent, value);
            }
            remove
            {
                UserPreDeletingRowEvent = (UserPreDeletingRowEventHandler)System.Delegate.Remove(UserPreDeletingRowEvent, value);
            }
        }

        public delegate void UserFormatCellBeginEditEventHandler(object sender, UserFormatCellBeginEditEventArgs e);
        private UserFormatCellBeginEditEventHandler UserFormatCellBeginEditEvent;
        /// <summary>
        /// Raised by AutoFormatEnter for UserFormat text columns when editing starts on a non-empty
        /// cell; whatever handlers leave in CellValue replaces the cell value before editing
        /// continues.
        /// </summary>
        public event UserFormatCellBeginEditEventHandler UserFormatCellBeginEdit
        {
            add
            {
                UserFormatCellBeginEditEvent = (UserFormatCellBeginEditEventHandler)System.Delegate.Combine(UserFormatCellBeginEditEvent, value);
            }
            remove
            {
                UserFormatCellBeginEditEvent = (UserFormatCellBeginEditEventHandler)System.Delegate.Remove(UserFormatCellBeginEditEvent, value);
            }
        }
        public delegate void UserFormatCellEndEditEventHandler(object sender, UserFormatCellEndEditEventArgs e);
        private UserFormatCellEndEditEventHandler UserFormatCellEndEditEvent;
        /// <summary>
        /// End-of-edit counterpart, raised by AutoFormatLeave from OnCellEndEdit; CellValue again
        /// replaces the cell value.
        /// </summary>
        public event UserFormatCellEndEditEventHandler UserFormatCellEndEdit
        {
            add
            {
                UserFormatCellEndEditEvent = (UserFormatCellEndEditEventHandler)System.Delegate.Combine(UserFormatCellEndEditEvent, value);
            }
            remove
            {
                UserFormatCellEndEditEvent = (UserFormatCellEndEditEventHandler)System.Delegate.Remove(UserFormatCellEndEditEvent, value);
            }
        }

        #endregion
        #region "プロパティ"


        /// <summary>
        /// Read by SelectNextCell and SelectBackCell: GridDefault steps one row down or up in the
        /// same column, NoMove never moves, and every other value goes to MySelectMoveCell. The
        /// constructor sets EnterRight to match the DefaultValue attribute.
        /// </summary>
        [DefaultValue(DataGridViewExBase.CellMoveModeType.EnterRight), Description("セルの移動モードを設定します。"), Category("Extend - 動作"), Browsable(true)]
        public CellMoveModeType CellMove
        {
            get { return this._cellMoveMode; }
            set { this._cellMoveMode = value; }
        }

        private CellMoveModeType _cellMoveMode;
        /// <summary>
        /// The "More" variants wrap around the grid until they come back to the start cell, and the
        /// "NextControl" variants hand focus to the next form control when the walk runs off the
        /// end; MySelectMoveCell holds the exact stepping for each value.
        /// </summary>
        public enum CellMoveModeType : int
        {
            /// <summary>
            /// ＤａｔａＧｒｉｄＶｉｅｗの既定の動作に従いセルの移動状態
            /// </summary>
            GridDefault = 0,

            /// <summary>
            /// セルの移動なし
            /// </summary>
            NoMove,

            /// <summary>
            /// Ｅｎｔｅｒキーで右端のセルに移動する
            /// </summary>
            EnterRight,

            /// <summary>
            /// Ｅｎｔｅｒキーで右端のセルに移動するが移動しない場合はツールチップを表示して該当セルへカーソルを強制的に移動する
            /// </summary>
            EnterRightMore,

            /// <summary>
            /// Ｅｎｔｅｒキーで右端のセルに移動するが移動しない場合は次コントロールにフォーカスを移動する
            /// </summary>
            EnterRightNextControl,

            /// <summary>
            /// Ｅｎｔｅｒキーで下端のセルに移動する
            /// </summary>
            EnterBottom,

            /// <summary>
            /// Ｅｎｔｅｒキーで下端のセルに移動するが移動しない場合はツールチップを表示して該当セルへカーソルを強制的に移動する
            /// </summary>
            EnterBottomMore,

            /// <summary>
            /// Ｅｎｔｅｒキーで下端のセルに移動するが移動しない場合は次コントロールにフォーカスを移動する
            /// </summary>
            EnterBottomNextControl,

            /// <summary>
            /// Ｅｎｔｅｒキーで右端セル → 最下端に列番号が戻りセルを移動する
            /// </summary>
            EnterBottomRight,

            /// <summary>
            /// Ｅｎｔｅｒキーで右端セル → 最下端に列番号が戻りセルを移動するが移動しない場合はツールチップを表示して該当セルへカーソルを強制的に移動する
            /// </summary>
            EnterBottomRightMore,

            /// <summary>
            /// Ｅｎｔｅｒキーで右端セル → 最下端に列番号が戻りセルを移動するが移動しない場合は次コントロールに移動する
            /// </summary>
            EnterBottomRightNextControl,
        }


        /// <summary>
        /// Read by ProcessDialogKey when Enter or Tab is pressed on an empty new row, and by
        /// ProcessDataGridViewKey when the row limit is exceeded. When true, focus moves to the
        /// next control on the form; when false the key is still consumed but nothing moves.
        /// </summary>
        [DefaultValue(true), Description("新規行で何も入力されずEnterキーが押された場合に次のコントロールに移動する場合はTrueを設定します"), Category("Extend - 動作"), Browsable(true)]
        public bool IsNewRowNextControl
        {
            get { return this._isNewRowNextControl; }
            set { this._isNewRowNextControl = value; }
        }


        /// <summary>
        /// When true, ProcessDataGridViewKey answers Enter on an editable extended text or combo
        /// cell by opening the editor instead of moving to the next cell.
        /// </summary>
        [DefaultValue(true), Description("編集可能なテキスト／コンボでEnterキーが押されたら編集状態にします"), Category("Extend - 動作"), Browsable(true)]
        public bool IsBeginEditKeyPressEnter
        {
            get { return this._isBeginEditKeyPressEnter; }
            set { this._isBeginEditKeyPressEnter = value; }
        }


        /// <summary>
        /// OnCellEnter honours this only for text columns; combo columns always begin editing on
        /// enter regardless of this setting.
        /// </summary>
        [DefaultValue(true), Description("編集可能なセルにフォーカスが設定された場合に編集状態にします"), Category("Extend - 動作"), Browsable(true)]
        public bool IsBeginEditOnEnter
        {
            get { return this._isBeginEditOnEnter; }
            set { this._isBeginEditOnEnter = value; }
        }

        /// <summary>
        /// Zero disables every row limit. With a value N, OnCellBeginEdit refuses editing on the
        /// last row once RowCount reaches N + 1, ProcessDataGridViewKey leaves the grid on row
        /// index N or later, and header search is blocked on that last row. Example: N = 3 with
        /// three data rows and a new row gives RowCount 4, so the new row at index 3 cannot be
        /// edited.
        /// </summary>
        [DefaultValue(0), Description("最大入力可能行数を設定します。０を指定した場合には入力制限なしとなります"), Category("Extend - 動作"), Browsable(true)]
        public int MaxEditRows
        {
            get { return this._maxEditRows; }
            set { this._maxEditRows = value; }
        }


        /// <summary>
        /// ForErrorCheckAll lets ExcuteDeleteEmptyRows delete rows; ErrorCheckAll calls it before
        /// validating, so empty rows disappear before any check runs.
        /// </summary>
        public enum DeleteEmptyRowsType
        {
            None,
            ForErrorCheckAll
        }

        [DefaultValue(DeleteEmptyRowsType.None), Description("空行の自動削除モードを設定します"), Category("Extend - 動作"), Browsable(true)]
        public DeleteEmptyRowsType DeleteEmptyRows
        {
            get { return this._deleteEmptyRows; }
            set { this._deleteEmptyRows = value; }
        }

        /// <summary>
        /// When true, OnEditingControlShowing sets the combo editor's SelectedIndex to -1 whenever
        /// the cell value is null, so the editor shows no selected item for an empty cell.
        /// </summary>
        [DefaultValue(true), Description("コンボボックスが設定されたセルの[ Cell.Value Is Nothing ]の場合は、コンボの選択を未選択(SelectIndex=-1)するリセットする場合はTrueを設定してください"), Category("Extend - 動作"), Browsable(true)]
        public bool IsResetComboSelectIndex
        {
            get { return _isResetComboSelectIndex; }
            set { _isResetComboSelectIndex = value; }
        }

        /// <summary>
        /// TABキーの標準の動作を実行する場合はFalse を指定する
        /// </summary>
        [DefaultValue(true), Description("TABキーの制御を自動で行うかを設定します。自動で行う場合はTrueを指定します。Trueにするとセルが編集時／未編集時に関わらずEnterキーと同じセル移動を行います。ただし、StandardTab=Trueの場合は標準の動作に従い何もしません。"), Category("Extend - 動作"), Browsable(true)]
        public bool IsAutomaticTabKey
        {
            // Consulted by IsMustTabKeyProcess after StandardTab; when false, Tab falls through to
            // the DataGridView's own handling.
            get { return _isAutomaticTabKey; }
            set { _isAutomaticTabKey = value; }
        }

        /// <summary>
        /// The setter writes an empty string to DefaultCellStyle.DataSourceNullValue only at run
        /// time and only when the new value is true; setting it back to false later leaves the
        /// empty string in place.
        /// </summary>
        [DefaultValue(false), Description("初期化時に[ DefaultCellStyle.DataSourceNullValue ]をブランク(\")で設定する場合はTrue設定します。グリッドを未入力にするとデフォルトでは値がNothingになるので回避方法として指定ができます。ただし、初回のバインドでバインド先がNothingでバインドされるとブランクにはなりません。"), Category("Extend - 動作"), Browsable(true)]
        public bool IsSetBlankDataSourceNullValue
        {
            get { return this._isSetBlankDataSourceNullValue; }
            set
            {
                if (!this.DesignMode && value == true)
                {
                    base.DefaultCellStyle.DataSourceNullValue = "";
                }
                this._isSetBlankDataSourceNullValue = value;
            }
        }

        /// <summary>
        /// Public view of _cellEnterForceNoEdit. While true, OnCellEnter never opens an editor.
        /// RowMove, RowMoveMost, RowRemoveAt, ControlClear and OnUserDeletedRow all force it back
        /// to false when they finish, so a value set by a caller does not survive those calls.
        /// </summary>
        [DefaultValue(false), Browsable(true)]
        public bool CellEnterForceNoEdit
        {
            get { return _cellEnterForceNoEdit; }
            set { _cellEnterForceNoEdit = value; }
        }

        /// <summary>
        /// グリッド自動クリアを指定の上、クリアしているかのプロパティです
        /// クリア制御を行うには、イベントを併せて実装してください
        /// </summary>
        [Category("Extend - 動作"), Browsable(false)]
        public bool IsNowControlClear
        {
            // Backed by a field set at the start of ControlClear and reset in its finally block,
            // so it is true during both clear events and anything their handlers trigger, and
            // false otherwise.
            get { return this._isNowControlClear; }
        }

        /// <summary>
        /// Read by RowDeleteMsg, which both RowRemoveAt and OnUserDeletingRow call after the
        /// UserPreDeletingRow event.
        /// </summary>
        [DefaultValue(true), Category("Extend - 動作"), Description("RowRemoveCurrent・RowRemoveAtメソッド or ユーザーの行削除前に削除メッセージを表示する場合はTrueを設定します"), Browsable(true)]
        public bool IsRowDeleteMsg
        {
            get { return this._isRowDeleteMsg; }
            set { this._isRowDeleteMsg = value; }
        }

        /// <summary>
        /// Passed negated as the second argument of MessageBoxExBase.ShowQues in RowDeleteMsg.
        /// </summary>
        [DefaultValue(true), Category("Extend - 動作"), Description("行削除で確認メッセージが表示される場合にデフォルトボタンをYesにする場合はTrueを設定します"), Browsable(true)]
        public bool IsRowDeleteMsgBtnYes
        {
            get { return this._isRowDeleteMsgBtnYes; }
            set { this._isRowDeleteMsgBtnYes = value; }
        }

        /// <summary>
        /// Used by OnCellEnter after it has begun editing a combo cell; when true the drop-down
        /// list is opened straight away.
        /// </summary>
        [DefaultValue(true), Category("Extend - 動作"), Description("セルにフォーカスが移動した際にコンボボックスをドロップダウンさせる場合はTrueを設定します"), Browsable(true)]
        public bool IsEnterComboDropDown
        {
            get { return this._isEnterComboDropDown; }
            set { this._isEnterComboDropDown = value; }
        }

        /// <summary>
        /// When false, ControlClear keeps rows and bound data but still raises its events and
        /// clears all error displays.
        /// </summary>
        [DefaultValue(true), Category("Extend - 初期化"), Description("自動でクリア処理を行う場合はTrueを設定します。ただし、エラーアイコンなどは設定に関係なくクリアします"), Browsable(true)]
        public bool IsControlClear
        {
            get { return _isControlClear; }
            set { this._isControlClear = value; }
        }

        [Browsable(false)]
        public bool IsErrorAll
        {
            // セルにエラー表示があるかどうか
            get
            {
                // Uses non-short-circuit & so all three stores are read; any stored cell error,
                // row error or grid error makes the result true.
                if (this._cellErrorInfoList.Count == 0 & this._rowErrorInfoList.Count == 0 & this._gridErrorInfo.ErrorCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }



        /// <summary>
        /// NoCheck makes ErrorCheckAll return true right after clearing errors and deleting empty
        /// rows, and it also turns off the custom Enter/Tab handling in ProcessDialogKey. AllCheck
        /// additionally validates each cell when ProcessDialogKey or MaxLengthAutoMove commits an
        /// edit; any other value keeps the key handling but skips that per-edit check.
        /// </summary>
        [DefaultValue(ControlErrorCheckMode.AllCheck), Category("Extend - エラーチェック"), Description("自動エラーチェックの実行モードを設定してください。自動エラーチェックを行う場合は、EditModeをEditOnEnter以外を指定してください。また、自動エラーチェックを実行しないことも可能です"), Browsable(true)]
        public ControlErrorCheckMode RunErrorCheck
        {
            get { return this._runErrorCheck; }
            set { this._runErrorCheck = value; }
        }

        /// <summary>
        /// ErrorCheckAll skips every check and returns true when the grid is hidden unless this is
        /// true; the next two properties gate Enabled and ReadOnly the same way.
        /// </summary>
        [DefaultValue(false), Category("Extend - エラーチェック"), Description("[ Visible=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください"), Browsable(true)]
        public bool IsErrorCheckForHide
        {
            get { return this._isErrorCheckForHide; }
            set { this._isErrorCheckForHide = value; }
        }

        [DefaultValue(false), Category("Extend - エラーチェック"), Description("[ Enabled=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください"), Browsable(true)]
        public bool IsErrorCheckForDisabled
        {
            get { return this._isErrorCheckForDisabled; }
            set { this._isErrorCheckForDisabled = value; }
        }

        [DefaultValue(false), Category("Extend - エラーチェック"), Description("[ ReadOnly=True ]の場合に自動エラーチェックを実行する場合はTrueを設定してください"), Browsable(true)]
        public bool IsErrorCheckForReadOnly
        {
            get { return this._isErrorCheckForReadOnly; }
            set { this._isErrorCheckForReadOnly = value; }
        }
        /// <summary>
        /// Created once in the constructor; SetGridErrorItem passes it to the form's error provider
        /// whenever grid-level messages are shown.
        /// </summary>
        private InputErrorProviderSetting _errorProviderSetting;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Extend - エラーチェック"), Browsable(true), Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get { return this._errorProviderSetting; }
        }

        /// <summary>
        /// 編集不可能なセルのエラーチェックの指示をするプロパティです(ReadOnly=Trueのセルも該当)
        /// </summary>
        [DefaultValue(false), Category("Extend - エラーチェック"), Description("編集できないセルに自動エラーチェックを実行する場合はTrueを設定してください"), Browsable(true)]
        public bool IsErrorCheckForCellEdit
        {
            // When false, ErrorCheckCell passes any cell that IsCellEdit rejects (grid read-only,
            // cell hidden or cell read-only) after clearing its old error.
            get { return this._isErrorCheckForCellEdit; }
            set { this._isErrorCheckForCellEdit = value; }
        }

        /// <summary>
        /// Returns the live dictionary. ClearAllErrorItem, which ErrorCheckAll calls first,
        /// replaces the instance, so a reference taken before a full check no longer reflects
        /// errors found later.
        /// </summary>
        [Browsable(false)]
        public Dictionary<DataGridViewCell, InputErrorInfo> CellErrorInfoList
        {
            // 現在のセルのエラー情報
            get { return _cellErrorInfoList; }
        }
        /// <summary>
        /// Same replacement rule as CellErrorInfoList applies to this dictionary.
        /// </summary>
        [Browsable(false)]
        public Dictionary<DataGridViewRow, InputErrorInfo> RowErrorInfoList
        {
            // 現在の行のエラー情報
            get { return this._rowErrorInfoList; }
        }
        /// <summary>
        /// Also replaced by ErrorClearAll and ClearAllErrorItem, so read it afresh after either
        /// runs.
        /// </summary>
        [Browsable(false)]
        public InputErrorInfo GridErrorInfo
        {
            // 現在のグリッドのエラー情報
            get { return this._gridErrorInfo; }
        }
        /// <summary>
        /// Checked by MyErrorCheckGridBegin; hidden rows still count as input, because only
        /// RowCount and the new row are considered there.
        /// </summary>
        [DefaultValue(false), Category("Extend - エラーチェック"), Description("最低１行以上の入力がないとエラーとする場合はTrueに設定してください"), Browsable(true)]
        public bool IsMustLineInput
        {
            get { return this._isMustLineInput; }
            set { this._isMustLineInput = value; }
        }
        /// <summary>
        /// Backing field for IsDupeInputNullError, declared beside the string property it pairs
        /// with.
        /// </summary>
        private bool _isDupeInputNullError;
        /// <summary>
        /// Parsed by MyDupeCheck: '|' separates independent groups and ',' separates the column
        /// names combined into one key inside a group. Example: "ItemCode,ItemName|ItemSub1" checks
        /// the pair ItemCode+ItemName for repeats and, separately, ItemSub1. Names are used exactly
        /// as written, without trimming spaces.
        /// </summary>
        [DefaultValue(""), Category("Extend - エラーチェック"), Description("特定のグループで重複した入力をエラーとする場合はそのグループ文字を設定します。複数の列をグループとする場合は、カンマをセパレータとし、パイプ文字で複数グループを指定できます。ex.ItemCode,ItemName|ItemSub1"), Browsable(true)]
        public string IsDupeInput
        {
            // 指定列の重複入力をチェックする場合、列名をCSVでセットします「,」で複数列指定で複合キーにもできる
            get { return this._isDupeInput; }
            set { this._isDupeInput = value; }
        }

        /// <summary>
        /// When false, MyDupeCheck ignores rows in which every column of a group is empty, so
        /// several blank rows never clash with each other.
        /// </summary>
        [DefaultValue(false), Category("Extend - エラーチェック"), Description("特定のグループでの重複エラーの判定で空白(Nothing)もエラーとする場合はTrueを設定します。"), Browsable(true)]
        public bool IsDupeInputNullError
        {
            get { return this._isDupeInputNullError; }
            set { this._isDupeInputNullError = value; }
        }
        #endregion

        #region "Private - 宣言"

        /// <summary>
        /// Last KeyCode seen by the text editor's KeyDown handler. The KeyPress handler only
        /// receives a character, so it compares this stored code with the form's search key.
        /// </summary>
        private Keys _editTextKeyDownChar;

        /// <summary>
        /// Combo-editor counterpart of _editTextKeyDownChar, written by the combo KeyDown handler.
        /// </summary>
        private Keys _editComboKeyDownChar;

        /// <summary>
        /// Row index recorded by OnCellBeginEdit; ProcessDialogKey reads it to decide whether the
        /// row being edited is the new row. It keeps its value after the edit ends.
        /// </summary>
        private int _editRowIndex;

        /// <summary>
        /// Column index recorded together with _editRowIndex by OnCellBeginEdit.
        /// </summary>
        private int _editColIndex;

        /// <summary>
        /// Error store keyed by cell object; SetCellErrorItem adds entries and ClearCellErrorItem
        /// removes them, or the whole dictionary is replaced.
        /// </summary>
        private Dictionary<DataGridViewCell, InputErrorInfo> _cellErrorInfoList;

        /// <summary>
        /// Row-level counterpart keyed by DataGridViewRow.
        /// </summary>
        private Dictionary<DataGridViewRow, InputErrorInfo> _rowErrorInfoList;

        /// <summary>
        /// Grid-level messages, accumulated by SetGridErrorItem and reset by replacing the
        /// instance.
        /// </summary>
        private InputErrorInfo _gridErrorInfo;

        private bool _isMaxLengthSJis;

        private List<ComboChangeItemLinkSetting> _changeItemLinkSetting;
        #endregion

        #region "Public - 動作"

        /// <summary>
        /// 左固定列の表示方法   
        /// </summary>
        public enum DrawHeaderSeqList
        {
            /// <summary>
            /// No row-number drawing in the row header.
            /// </summary>
            None,
            /// <summary>
            /// Row number padded to four digits with zeros; the 7th row shows 0007 inside the
            /// format string.
            /// </summary>
            RowNumber,
            /// <summary>
            /// Row number without padding; the 7th row shows 7.
            /// </summary>
            RowNumberUnFormat,
        }

        /// <summary>
        /// データ出力の形式
        /// </summary>
        protected internal enum GridDataExportTypeList
        {
            /// <summary>
            /// Selects the ".csv" extension and filter in ShowSaveDialog; Xls selects ".xls",
            /// although the export methods in this class only pass Csv.
            /// </summary>
            Csv,
            Xls,
        }

        /// <summary>
        /// 左固定列の表示列を指定するプロパティ
        /// </summary>
        [DefaultValue(DrawHeaderSeqList.None), Category("Extend - 表示"), Description("左固定列に行番号を表示する／しないを設定します。また、描画する場合はどのように描画するかを設定します。"), Browsable(true)]
        public DrawHeaderSeqList DrawHeaderSeq
        {
            // Read by OnCellPainting for row-header cells; any value other than None triggers the
            // extra number drawing.
            get { return this._drawHeaderSeq; }
            set { this._drawHeaderSeq = value; }
        }
        private DrawHeaderSeqList _drawHeaderSeq;

        /// <summary>
        /// OnCellPainting uses this only when it contains "{0}" and otherwise falls back to "( {0}
        /// )". Example: "No.{0}" with RowNumber on the 12th row draws "No.0012".
        /// </summary>
        [DefaultValue("( {0} )"), Category("Extend - 表示"), Description("左固定列に行番号を表示する場合の書式設定を行います。内部でString.Formatを使用して{0}に列番号を代入するため、指定文字には必ず{0}を含めてください。"), Browsable(true)]
        public string DrawHeaderSeqFormatString
        {
            get { return this._drawHeaderSeqFormatString; }
            set { this._drawHeaderSeqFormatString = value; }
        }
        private string _drawHeaderSeqFormatString;


        private string _viewItemName;
        /// <summary>
        /// ShowSaveDialog uses this as the suggested file name when no earlier export path is
        /// stored; an empty value falls back to a fixed name.
        /// </summary>
        [Category("Extend - 表示"), Description("エラー表示などで使用される項目の論理名を設定します"), Browsable(true), DefaultValue("")]
        public string ViewItemName
        {
            get { return this._viewItemName; }
            set { this._viewItemName = value; }
        }

        /// <summary>
        /// When true, OnCellPainting tints the header of every extended text column with
        /// IsMustInput and every extended combo column with IsMustSelect.
        /// </summary>
        [DefaultValue(true), Category("Extend - 表示"), Description("必須入力に指定された列ヘッダ背景を指定色で描画するか設定します"), Browsable(true)]
        public bool DrawMustInputHeader
        {
            get { return this._drawMustInputHeader; }
            set { this._drawMustInputHeader = value; }
        }
        private bool _drawMustInputHeader;

        /// <summary>
        /// Drawn with alpha 30 over the already painted header, so the default DodgerBlue appears
        /// as a faint tint rather than a solid fill.
        /// </summary>
        [DefaultValue(typeof(Color), "DodgerBlue"), Category("Extend - 表示"), Description("必須入力に指定された列ヘッダ背景色を設定します。"), Browsable(true)]
        public Color DrawMustInputHeaderColor
        {
            get { return this._drawMustInputHeaderColor; }
            set { this._drawMustInputHeaderColor = value; }
        }
        private Color _drawMustInputHeaderColor;


        /// <summary>
        /// When false, OnCellPainting paints every part except the focus rectangle and marks the
        /// cell handled.
        /// </summary>
        [DefaultValue(true), Category("Extend - 表示"), Description("フォーカス枠を描画するか設定します"), Browsable(true)]
        public bool DrawFocusLine
        {
            get { return this._drawFocusLine; }
            set { this._drawFocusLine = value; }
        }
        private bool _drawFocusLine;

        /// <summary>
        /// 指定列･行から文字列型で値を取得します
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [System.Runtime.CompilerServices.IndexerName("ItemStr")]
        public new string this[int columnIndex, int rowIndex]
        {
            // Hides the base indexer that returns a cell, so inside this class this[...] yields
            // text while base[...] yields the DataGridViewCell; MyDupeCheck, the uniqueness check
            // and OnCellEndEdit rely on that difference. A null value gives "", anything else goes
            // through Conversions.ToString.
            get
            {
                if (base[columnIndex, rowIndex].Value == null)
                {
                    return "";
                }
                return Conversions.ToString(base[columnIndex, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定列･行から文字列型で値をを取得します
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="rowIndex"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        [System.Runtime.CompilerServices.IndexerName("ItemStr")]
        public new string this[string columnName, int rowIndex]
        {
            // Name-based twin of the index-based string indexer, with the same "" result for null.
            get
            {
                if (base[columnName, rowIndex].Value == null)
                {
                    return "";
                }
                return Conversions.ToString(base[columnName, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定列･行から整数型で値をを取得します
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int get_ItemInt(int columnIndex, int rowIndex, int defValue)
        {
            // Only a null value yields defValue; any other value, including an empty string, goes
            // to Conversions.ToInteger, which throws when it cannot convert and rounds fractional
            // values to even, so 2.5 becomes 2.
            if (base[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToInteger(base[columnIndex, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から整数型で値を取得して返します
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int get_ItemInt(string columnName, int rowIndex, int defValue)
        {
            // Same null-only default rule as the index-based overload.
            if (base[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToInteger(base[columnName, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から長整数型で値を取得して返します
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public long get_ItemLng(int columnIndex, int rowIndex, long defValue)
        {
            // Returns defValue only for null; otherwise Conversions.ToLong converts and throws on
            // text it cannot parse.
            if (base[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToLong(base[columnIndex, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から長整数型で値を取得して返します
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public long get_ItemLng(string columnName, int rowIndex, long defValue)
        {
            // Name-based twin with the same null-only default.
            if (base[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToLong(base[columnName, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から倍精度小数点型で値を取得して返す
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double get_ItemDbl(int columnIndex, int rowIndex, double defValue)
        {
            if (base[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToDouble(base[columnIndex, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から倍精度小数点型で値を取得して返す
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double get_ItemDbl(string columnName, int rowIndex, double defValue)
        {
            // Name-based twin of the double getter.
            if (base[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToDouble(base[columnName, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から１０進型数を取得して返す
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal get_ItemDec(int columnIndex, int rowIndex, decimal defValue)
        {
            // Decimal version: defValue only for null, otherwise Conversions.ToDecimal.
            if (base[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToDecimal(base[columnIndex, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行から１０進型数を取得して返す
        /// 値が取得出来ない場合は、第三引数のデフォルト値を返します
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="defValue"></param>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal get_ItemDec(string columnName, int rowIndex, decimal defValue)
        {
            // Name-based twin of the decimal getter.
            if (base[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            return Conversions.ToDecimal(base[columnName, rowIndex].Value);
        }

        /// <summary>
        /// 指定列･行のセルの読み取り専用を設定します
        /// </summary>
        public void set_CellReadOnly(int columnIndex, int rowIndex, bool value)
        {
            // Resolves the column name and defers to the name overload, so both paths share the
            // early return and recoloring.
            this.set_CellReadOnly(this.Columns[columnIndex].Name, rowIndex, value);
        }

        /// <summary>
        /// 指定列･行のセルの読み取り専用を設定します
        /// </summary>
        public void set_CellReadOnly(string columnName, int rowIndex, bool value)
        {
            DataGridViewCell cell = base[columnName, rowIndex];
            // Returning when nothing changes keeps any back color set elsewhere on the cell.
            if (cell.ReadOnly == value)
            {
                return;
            }
            cell.ReadOnly = value;
            // Recolors after the flag changes, because SetCellBackColor picks the read-only or
            // editable color from the cell's current ReadOnly value.
            this.SetCellBackColor(cell);
        }

        /// <summary>
        /// 指定行の読み取り専用を設定します
        /// </summary>
        public void set_RowReadOnly(int rowIndex, bool value)
        {
            DataGridViewRow row = this.Rows[rowIndex];
            // An unchanged row returns before any cell color is touched.
            if (row.ReadOnly == value)
            {
                return;
            }
            row.ReadOnly = value;

            int i;
            // Each cell is recolored; a cell's ReadOnly reflects its row's setting, so
            // SetCellBackColor sees the new state.
            for (i = 0; i <= this.ColumnCount - 1; i += 1)
            {
                this.SetCellBackColor(row.Cells[i]);
            }
        }


        /// <summary>
        /// 編集モードがどのように動作するか設定します。
        /// </summary>
        [DefaultValue(false), Description("独自のデフォルトセルスタイルを使用する場合はTrueを設定します。Trueを設定した場合には、MyDefaultCellStyleNormal／MyDefaultCellStyleReadOnlyの内容が各セルのDefaultCellStyleに反映されます。フォームロード後にプログラムコードでセルのReadOnly属性を変更した場合は、手動でセル属性の再設定を行う必要があります。"), Browsable(true), Category("Extend - デザイン")]
        public bool UseMyDefaultCellStyle
        {
            // Only SetMyDefaultCellStyle reads this; nothing applies the styles automatically, so
            // callers invoke that method after configuring columns.
            get { return this._useMyDefaultCellStyle; }
            set { this._useMyDefaultCellStyle = value; }
        }
        private bool _useMyDefaultCellStyle;


        /// <summary>
        /// Style copied onto editable columns by SetMyDefaultCellStyle and read by SetCellBackColor
        /// even when UseMyDefaultCellStyle is false.
        /// </summary>
        private DataGridViewCellStyleExBase _myDefaultCellStyleNormal;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("編集可能セルのデフォルトスタイルを設定する情報を取得します。"), Browsable(true), Category("Extend - デザイン")]
        public DataGridViewCellStyleExBase MyDefaultCellStyleNormal
        {
            get { return _myDefaultCellStyleNormal; }
        }


        /// <summary>
        /// Style for read-only columns and cells, used the same two ways as the editable style.
        /// </summary>
        private DataGridViewCellStyleExBase _myDefaultCellStyleReadOnly;

        [Category("Extend - デザイン"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("編集不可(ReadOnly)セルのデフォルトスタイルを設定する情報を取得します。"), Browsable(true)]
        public DataGridViewCellStyleExBase MyDefaultCellStyleReadOnly
        {
            get { return _myDefaultCellStyleReadOnly; }
        }


        [DefaultValue(true), Description("データ出力でヘッダ行を出力する場合はTrueを設定します。"), Category("Extend - データ出力"), Browsable(true)]
        public bool IsExportHeader { get => _isExportHeader; set => _isExportHeader = value; }
        /// <summary>
        /// When false, ExportToCsv writes data rows only.
        /// </summary>
        private bool _isExportHeader;

        /// <summary>
        /// One dialog reused by every export from this grid, so settings made by ShowSaveDialog
        /// persist between calls.
        /// </summary>
        private SaveFileDialogExBase _exportFileDialog;

        private bool _isNewRowNextControl;
        private bool _isBeginEditKeyPressEnter;
        private bool _isBeginEditOnEnter;
        private int _maxEditRows;
        private DeleteEmptyRowsType _deleteEmptyRows;

        private bool _isResetComboSelectIndex;
        private bool _isAutomaticTabKey;
        private bool _isSetBlankDataSourceNullValue;
        private bool _cellEnterForceNoEdit;
        private bool _isNowControlClear;
        private bool _isRowDeleteMsg;
        private bool _isRowDeleteMsgBtnYes;

        private bool _isEnterComboDropDown;
        private bool _isControlClear;

        private ControlErrorCheckMode _runErrorCheck;
        private bool _isErrorCheckForHide;
        private bool _isErrorCheckForDisabled;
        private bool _isErrorCheckForReadOnly;

        private bool _isErrorCheckForCellEdit;
        private bool _isMustLineInput;
        private string _isDupeInput;

        #endregion

        #region "Public - 初期値"

        /// <summary>
        /// Field defaults set here mirror the DefaultValue attributes; the error containers, the
        /// snapshot list and the export dialog are created so none of them starts null.
        /// </summary>
        public DataGridViewExBase() : base()
        {
            // The handler opens a column search when the search icon in the header of the current
            // cell's column is clicked.
            ColumnHeaderMouseClick += DataGridViewExBase_ColumnHeaderMouseClick;

            this._cellMoveMode = CellMoveModeType.EnterRight;
            this._isNewRowNextControl = true;
            this._isBeginEditKeyPressEnter = true;
            this._isBeginEditOnEnter = true;
            this._isMaxLengthSJis = true;

            this._changeItemLinkSetting = new List<ComboChangeItemLinkSetting>();

            this._maxEditRows = 0;
            this._deleteEmptyRows = DeleteEmptyRowsType.None;

            this._isResetComboSelectIndex = true;
            this._isAutomaticTabKey = true;
            this._isSetBlankDataSourceNullValue = false;

            this._cellEnterForceNoEdit = false;

            this._isNowControlClear = false;
            this._isRowDeleteMsg = true;
            this._isRowDeleteMsgBtnYes = true;

            this._isEnterComboDropDown = true;
            this._isControlClear = true;

            this._cellErrorInfoList = new Dictionary<DataGridViewCell, InputErrorInfo>();
            this._rowErrorInfoList = new Dictionary<DataGridViewRow, InputErrorInfo>();
            this._gridErrorInfo = new InputErrorInfo();
            this._runErrorCheck = ControlErrorCheckMode.AllCheck;
            this._isErrorCheckForHide = false;
            this._isErrorCheckForDisabled = false;
            this._isErrorCheckForReadOnly = false;
            this._errorProviderSetting = new InputErrorProviderSetting();
            this._isErrorCheckForCellEdit = false;
            this._isMustLineInput = false;
            this._isDupeInput = "";
            this._isDupeInputNullError = false;

            this._drawHeaderSeq = DrawHeaderSeqList.None;
            this._drawHeaderSeqFormatString = "( {0} )";

            this._viewItemName = "";
            this._drawMustInputHeader = true;
            this._drawMustInputHeaderColor = Color.DodgerBlue;
            this._drawFocusLine = true;

            this._useMyDefaultCellStyle = false;
            this._myDefaultCellStyleNormal = new DataGridViewCellStyleExBase();
            this._myDefaultCellStyleReadOnly = new DataGridViewCellStyleExBase();

            // Starts empty, so UserModified reports a change whenever target columns and data rows
            // exist before UserModifiedReset has been called.
            this._modifiedValue = new List<Dictionary<string, object>>();

            // データ出力
            this._isExportHeader = true;
            this._exportFileDialog = new SaveFileDialogExBase();

            this._editRowIndex = 0;
            this._editColIndex = 0;
            this._editTextKeyDownChar = Keys.A;
            this._editComboKeyDownChar = Keys.A;
        }
        #endregion

        #region "Public - IControlClear実装"


        /// <summary>
        /// Clears in one of three ways depending on binding: a BindingSource is emptied with Clear,
        /// any other data source is detached by setting base.DataSource to null, and unbound rows
        /// are removed one by one. The base property is used, so the BindingSource wiring in this
        /// class's DataSource setter is not involved. Errors are cleared afterwards even when
        /// IsControlClear is false.
        /// </summary>
        public void ControlClear()
        {
            try
            {
                // Set before the clearing event so handlers can already see it; the outer finally
                // resets it whichever path the method takes.
                this._isNowControlClear = true;

                // クリア前のイベント
                ControlClearingEventArgs th = new ControlClearingEventArgs();
                if (this.ControlClearingEvent != null)
                {
                    this.ControlClearingEvent(this, th);
                }
                // A cancel returns before any data removal and before ErrorClearAll, leaving the
                // current errors on screen.
                if (th.Cancel)
                {
                    return;
                }

                // 自動クリアが有効な場合
                if (this._isControlClear == true)
                {
                    // バインドされている場合
                    if (base.DataSource is BindingSource)
                    {
                        // データグリッドにフォーカスがない場合に、Clearを実行すると必ずフォーカスが移動してしまうため一旦保存する
                        Control orFocus = null;

                        // Inner try so the no-edit flag and the earlier focus are restored even if
                        // clearing the BindingSource throws.
                        try
                        {
                            // フォームにフォーカスが設定されている場合は保存
                            if (this.FindForm() is not null)
                            {
                                // The form's active control is remembered so it can be focused
                                // again once the grid has taken focus.
                                orFocus = FindForm().ActiveControl;
                            }

                            // フォーカスできる場合はデータグリッドにフォーカスを設定する
                            if (this.CanFocus == true)
                            {
                                // The grid takes focus before clearing, and the saved control gets
                                // it back in the finally block.
                                this.Focus();
                            }

                            // カレント位置を先頭へ戻す
                            SelectTopCell(true);

                            // 編集を抜ける
                            this.EndEdit();

                            // Stops OnCellEnter from opening an editor while rows vanish and the
                            // current cell shifts during Clear.
                            this._cellEnterForceNoEdit = true;

                            // コントロールクリアの実行
                            BindingSource bs;
                            bs = (BindingSource)base.DataSource;
                            // BindingSource.Clear empties the underlying list, so the bound rows
                            // go away together with the data they display.
                            bs.Clear();
                        }
                        finally
                        {
                            // Reset before refocusing, so the saved control's focus change does
                            // not run with the flag still set.
                            _cellEnterForceNoEdit = false;

                            // フォームのアクティブコントロールがなくなってしまったため、再設定します
                            if (orFocus is not null)
                            {
                                orFocus.Focus();
                            }
                        }
                    }
                    else if (base.DataSource is not null)
                    {
                        // 他タイプのデータバインドは、Nothingへ設定する
                        base.DataSource = null;
                    }
                    else
                    {
                        // ループでｎ、ｎ－１と削除する
                        int i;
                        // Removal runs from the last index down so lower indexes stay valid.
                        // Example: three data rows plus the new row give Rows.Count 4; i starts at
                        // 3, drops to 2 because of the new row, and rows 2, 1 and 0 are removed.
                        i = Rows.Count - 1;

                        // NewRowを行うと、１行多く表示されるので、それを考慮していない場合はNewRowの行を削除対象から除外
                        if (AllowUserToAddRows == true)
                        {
                            // The new row cannot be removed, so it is excluded whenever
                            // AllowUserToAddRows is true.
                            i -= 1;
                        }

                        int j;
                        for (j = i; j >= 0; j -= 1)
                        {
                            Rows.RemoveAt(j);
                        }
                    }
                }

                // Runs whenever the clear was not cancelled, including when IsControlClear is
                // false.
                this.ErrorClearAll();

                // クリア後のイベント
                ControlClearedEventArgs tk = new ControlClearedEventArgs();
                if (this.ControlClearedEvent != null)
                {
                    this.ControlClearedEvent(this, tk);
                }
            }

            finally
            {
                _isNowControlClear = false;
            }
        }
        #endregion

        #region "Public - ErrorControlI実装"

        /// <summary>
        /// Clears each row's cells and the row itself, then the grid-wide error provider text, then
        /// replaces the grid InputErrorInfo. The form must be a FormExBase for MyForm to succeed.
        /// </summary>
        public void ErrorClearAll()
        {
            int i;
            // Walks every row including the new row, unlike ClearAllErrorItem, which skips it.
            for (i = 0; i <= this.RowCount - 1; i += 1)
            {
                this.ErrorClearRow(i);
            }
            // コントロール全体のエラーをクリア
            this.MyForm().MyErrProvider.SetError(this, "");
            // エラー情報を初期化
            this._gridErrorInfo = new InputErrorInfo();
        }

        /// <summary>
        /// rowIndex must be a valid row; Rows[rowIndex] throws otherwise.
        /// </summary>
        public void ErrorClearRow(int rowIndex)
        {
            // 行のエラーをクリアする

            // 列のループ
            int i;
            for (i = 0; i <= this.ColumnCount - 1; i += 1)
            {
                // セルのエラーをクリア
                this.ErrorClearCell(i, rowIndex);
            }
            // 行のエラーをクリア
            this.ClearRowErrorItem(this.Rows[rowIndex]);
        }

        public void ErrorClearRow(DataGridViewRow row)
        {
            this.ErrorClearRow(row.Index);
        }

        /// <summary>
        /// Only cells currently showing ErrorText are cleared; ClearCellErrorItem then removes the
        /// stored entry and the text together.
        /// </summary>
        public void ErrorClearCell(DataGridViewCell cell)
        {
            // セルにエラーがあるかどうか
            if (string.IsNullOrEmpty(cell.ErrorText))
            {
                // 処理を抜ける
                return;
            }

            // セルに紐づく、現在のエラー情報をクリアする
            this.ClearCellErrorItem(cell);
        }

        public void ErrorClearCell(int colIndex, int rowIndex)
        {
            this.ErrorClearCell(base[colIndex, rowIndex]);
        }

        public void ErrorClearCell(string colName, int rowIndex)
        {
            this.ErrorClearCell(base[colName, rowIndex]);
        }
        #endregion

        #region "Public - メソッド"

        /// <summary>
        /// 全行クリア時に、最終行が空行(NewRow)の場合は、強制的にRemoveCurrentを実行するとNewRowEx例外が発生するため
        /// 本メソッドで発生しないように対処してください
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool RowRemoveCurrent(bool isEvent)
        {
            // チェックボックスにより、空行が削除に該当した際にSelectedCellsの先頭レコードがNewRowになる場合は、
            // NewRowのSelectedCellsを指定して、カレント・セルの設定をすると例外が発生するため対処実施

            if (this.SelectedCells is not null)
            {
                // If the first selected cell lies in the new row nothing is deleted: the method
                // only tries to move the current cell there when the grid has focus, and returns
                // false either way.
                if (this.SelectedCells.Count >= 1)
                {
                    DataGridViewCell crt = this.SelectedCells[0];
                    if (this.Rows[crt.RowIndex].IsNewRow == true)
                    {
                        try
                        {

                            // データグリッドにフォーカスがある場合
                            if (this.ContainsFocus == true)
                            {
                                // Any exception from setting CurrentCell is swallowed and also
                                // gives false.
                                CurrentCell = crt;
                            }
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        return false;
                    }
                }
            }


            // With no current row there is nothing to delete; when the grid is focused, enabled
            // and visible, the top editable cell is selected without becoming current, and false
            // is returned.
            if (this.CurrentRow == null)
            {
                // コントロールにフォーカスが設定されている場合のみカレントセルへ
                if (this.ContainsFocus && this.Enabled && this.Visible)
                {
                    this.SelectTopCell();
                }

                return false;
            }

            // The new row cannot be removed, so having it current means there is nothing to
            // delete.
            if (this.CurrentRow.IsNewRow == true)
            {
                // 全部削除した場合または、NewRowしかない場合には抜ける
                return false;
            }

            // Address saved before removal so the cursor can return to the same column and the
            // same row position afterwards.
            Point ccp = this.CurrentCellAddress;

            // isEditEnd is true so any open edit is committed first; isEvent decides whether the
            // delete events fire. A false return means a range check, a handler or the
            // confirmation stopped the deletion.
            if (this.RowRemoveAt(this.CurrentRow.Index, true, isEvent) != true)
            {
                return false;
            }

            // The cursor is placed again only when the grid has focus. Example: three data rows
            // and no new row; deleting index 2 leaves RowCount 2 equal to ccp.Y and Rows[1] is a
            // data row, so the current cell moves to row 1. Deleting a middle row leaves the
            // cursor on the same index, now holding the following row.
            if (this.ContainsFocus == true)
            {
                if (this.RowCount >= 1)
                {
                    // With a single remaining row the cursor goes to row 0 of the same column.
                    if (this.RowCount == 1)
                    {
                        this.CurrentCell = base[ccp.X, 0];
                        this.CurrentCell.Selected = true;
                    }
                    else if (this.RowCount == ccp.Y && this.Rows[ccp.Y - 1].IsNewRow == true)
                    {
                        this.CurrentCell = base[ccp.X, this.RowCount - 2];
                        this.CurrentCell.Selected = true;
                    }
                    else if (this.RowCount == ccp.Y && this.Rows[ccp.Y - 1].IsNewRow == false)
                    {
                        this.CurrentCell = base[ccp.X, this.RowCount - 1];
                        this.CurrentCell.Selected = true;
                    }
                    else
                    {
                        //NewRow以外が対象
                        this.CurrentCell = base[ccp.X, ccp.Y];
                        this.CurrentCell.Selected = true;
                    }
                }
            }

            // True only when a row was actually removed.
            return true;
        }

        /// <summary>
        /// Returns false without side effects for an empty grid, an index out of range or the new
        /// row. Otherwise the order is: optional edit commit, UserPreDeletingRow, confirmation
        /// message, the base UserDeletingRow event, removal, then the base UserDeletedRow event.
        /// Calling base.OnUserDeletingRow rather than this class's override keeps the pre-delete
        /// event and the message from running twice.
        /// </summary>
        public bool RowRemoveAt(int index, bool isEditEnd, bool isEvent)
        {
            if (this.RowCount <= 0)
            {
                return false;
            }

            // 行全体外へのアクセス
            if (index < 0 | index >= this.RowCount)
            {
                // Both comparisons are evaluated with |; either one being out of range rejects the
                // index.
                return false;
            }

            // 最終行の場合は削除を抜ける
            if (this.Rows[index].IsNewRow == true)
            {
                return false;
            }

            try
            {
                // Only with isEditEnd does the method set the no-edit flag and commit an open
                // edit, but the finally block clears the flag in both cases.
                if (isEditEnd == true)
                {
                    // セルの移動設定を抑止
                    this._cellEnterForceNoEdit = true;

                    if (this.CurrentCell is not null)
                    {
                        // 編集に入っている場合は編集を抜ける
                        if (this.CurrentCell.IsInEditMode == true)
                        {
                            this.EndEdit();
                        }
                    }
                }


                // 削除行を保持する
                DataGridViewRow crtRow = this.Rows[index];

                // Starts as "not cancelled"; each stage below can turn it on, and later stages see
                // the earlier result.
                bool eventCancel = false;

                // フォームのイベントを呼び出し
                if (isEvent == true)
                {
                    // The args carry the row so handlers can inspect its values before deciding.
                    UserPreDeletingRowEventArgs ev = new UserPreDeletingRowEventArgs(crtRow);
                    ev.Cancel = eventCancel;
                    if (this.UserPreDeletingRowEvent is not null)
                    {
                        this.UserPreDeletingRowEvent(this, ev);
                    }
                    // The handler's Cancel carries over; a cancelled pre-delete suppresses the
                    // confirmation message.
                    eventCancel = ev.Cancel;
                }

                // 確認メッセージが許可されているかどうか
                if (eventCancel == false)
                {
                    // The question is asked only if nothing has cancelled yet; RowDeleteMsg
                    // returns false only when the message is enabled and the user answers No.
                    eventCancel = !this.RowDeleteMsg();
                }


                // DataGridViewのイベントを呼び出し
                if (isEvent == true)
                {
                    // UserDeletingRowの呼び出し
                    DataGridViewRowCancelEventArgs evUserDeletingRow = new DataGridViewRowCancelEventArgs(crtRow);
                    // UserDeletingRow handlers see the combined Cancel and may change it; only the
                    // value they leave decides, so a handler can also allow a deletion the message
                    // declined.
                    evUserDeletingRow.Cancel = eventCancel;
                    // base.OnUserDeletingRow raises the public UserDeletingRow event without
                    // running this class's override.
                    base.OnUserDeletingRow(evUserDeletingRow);
                    if (evUserDeletingRow.Cancel == true)
                    {
                        return false;
                    }
                }
                else if (eventCancel == true)
                {
                    // Without events the combined cancel decides directly.
                    return false;
                }

                // 行を削除する
                this.Rows.RemoveAt(index);

                // DataGridViewのイベントを呼び出し
                if (isEvent == true)
                {
                    // UserDeletedRow
                    DataGridViewRowEventArgs evUserDeletedRow = new DataGridViewRowEventArgs(crtRow);
                    // Raised with the removed row object, which is no longer part of the grid.
                    base.OnUserDeletedRow(evUserDeletedRow);
                }
            }


            finally
            {
                this._cellEnterForceNoEdit = false;
            }

            return true;
        }

        /// <summary>
        /// Swaps the current row with its neighbour above (isDown false) or below. It stops when
        /// there is no current row, the current row is the new row, fewer than two rows exist, or
        /// the neighbour is missing or is the new row.
        /// </summary>
        public void RowMove(bool isDown)
        {
            if (this.CurrentRow is null)
            {
                return;
            }

            if (this.CurrentRow.IsNewRow == true)
            {
                return;
            }

            // A grid with at most one row has nothing to swap with.
            if (this.Rows.Count <= 1)
            {
                return;
            }

            DataGridViewRow rowSelectDown = null;

            if (isDown == false)
            {
                // 移動先が未選択行の場合対象外
                if (this.CurrentRow.Index == 0)
                {
                    return;
                }
                // Row just above; after the swap it sits below the current row.
                rowSelectDown = this.Rows[this.CurrentRow.Index - 1];
            }
            else
            {
                // 移動先が未選択行の場合対象外
                if (this.CurrentRow.Index == this.Rows.Count - 1)
                {
                    return;
                }
                // 移動先がNewRowの場合対象外
                if (this.Rows[this.CurrentRow.Index + 1].IsNewRow == true)
                {
                    return;
                }
                // Row just below; after the swap it sits above the current row.
                rowSelectDown = this.Rows[this.CurrentRow.Index + 1];
            }

            // 編集に入っている場合は編集を抜ける
            if (this.CurrentCell != null && this.CurrentCell.IsInEditMode == true)
            {
                // An open edit is committed before any row is rearranged.
                this.EndEdit();
            }

            try
            {
                // セルの移動設定を抑止
                this.CellEnterForceNoEdit = true;

                // For a BindingSource the items are moved inside the source and the binding
                // rebuilds the rows; unbound rows are moved in Rows directly.
                if (this.DataSource is BindingSource)
                {
                    // バインドソースを直接操作
                    BindingSource bs = (BindingSource)this.DataSource;

                    // カレント行番号
                    int iCrtRow = bs.Position;

                    // Moving up removes the item above, which shifts the current item to position
                    // - 1, and reinserts it at position, so it lands after the current item.
                    // Example: [A, B, C] with B at position 1 becomes [B, A, C]; moving down takes
                    // C at position 2 and inserts it at 1, giving [A, C, B].
                    if (isDown == false)
                    {
                        object valMoveRow = bs[iCrtRow - 1];
                        bs.RemoveAt(iCrtRow - 1);
                        bs.Insert(iCrtRow, valMoveRow);
                    }
                    else
                    {
                        object valMoveRow = bs[iCrtRow + 1];
                        bs.RemoveAt(iCrtRow + 1);
                        bs.Insert(iCrtRow, valMoveRow);
                    }
                }
                else
                {
                    // Unbound: removing the neighbour first changes the current row's index when
                    // the neighbour was above. Example: rows A, B, C with B current; moving up
                    // removes A so B sits at 0 and A is inserted at 1; moving down removes C and
                    // inserts it at B's index 1, pushing B down.
                    this.Rows.RemoveAt(rowSelectDown.Index);
                    if (isDown == false)
                    {
                        this.Rows.Insert(this.CurrentRow.Index + 1, rowSelectDown);
                    }
                    else
                    {
                        this.Rows.Insert(this.CurrentRow.Index, rowSelectDown);
                    }

                }


                // 行を再選択
                if (this.CurrentRow is not null)
                {
                    // Selection is reset to the row that is now current.
                    this.ClearSelection();
                    this.CurrentRow.Selected = true;
                }

            }
            finally
            {
                this.CellEnterForceNoEdit = false;
            }
        }

        /// <summary>
        /// Moves the current row to the very top (isDown false) or to the bottom, keeping the
        /// cursor in the same column; the guards match RowMove, plus a current cell is required.
        /// </summary>
        public void RowMoveMost(bool isDown)
        {
            if (this.CurrentRow is null)
            {
                return;
            }
            if (this.CurrentCell is null)
            {
                return;
            }
            if (this.CurrentRow.IsNewRow == true)
            {
                return;
            }

            if (this.Rows.Count <= 1)
            {
                return;
            }

            if (isDown == false)
            {
                // 移動先が未選択行の場合対象外
                if (this.CurrentRow.Index == 0)
                {
                    return;
                }
            }
            else
            {
                // 移動先が未選択行の場合対象外
                if (this.CurrentRow.Index == this.Rows.Count - 1)
                {
                    return;
                }
                // 移動先がNewRowの場合対象外
                if (this.Rows[this.CurrentRow.Index + 1].IsNewRow == true)
                {
                    return;
                }
            }

            // 編集に入っている場合は編集を抜ける
            if (this.CurrentCell.IsInEditMode == true)
            {
                this.EndEdit();
            }

            // Column saved before the move because CurrentCell changes while rows are rearranged.
            int crtCol = this.CurrentCell.ColumnIndex;

            try
            {
                // セルの移動設定を抑止
                this.CellEnterForceNoEdit = true;

                if (this.DataSource is BindingSource)
                {
                    // バインドソースを直接操作
                    BindingSource ds = (BindingSource)this.DataSource;

                    // The current item is removed and either inserted at index 0 or appended with
                    // Add, which places it after every other item.
                    object crtValue = ds.Current;
                    ds.RemoveAt(ds.Position);
                    if (isDown == false)
                    {
                        ds.Insert(0, crtValue);
                    }
                    else
                    {
                        ds.Add(crtValue);
                    }

                }
                else
                {
                    // Unbound path: the same DataGridViewRow object is removed and reinserted;
                    // with a new row present, Add places data rows before it.
                    DataGridViewRow crtRow = this.CurrentRow;
                    this.Rows.RemoveAt(crtRow.Index);
                    if (isDown == false)
                    {
                        this.Rows.Insert(0, crtRow);
                    }
                    else
                    {
                        this.Rows.Add(crtRow);
                    }

                }

                // 行を再選択
                this.ClearSelection();

                if (isDown == false)
                {
                    this.CurrentCell = base[crtCol, 0];
                }
                else
                {
                    // When the last row is the new row, the moved row is the one before it.
                    // Example: four data rows plus the new row give Rows.Count 5, so the cursor
                    // goes to index 3.
                    if (this.Rows[this.Rows.Count - 1].IsNewRow == true && this.Rows.Count >= 2)
                    {
                        this.CurrentCell = base[crtCol, this.Rows.Count - 2];
                    }
                    else
                    {
                        this.CurrentCell = base[crtCol, this.Rows.Count - 1];
                    }
                }
                this.CurrentRow.Selected = true;

            }
            finally
            {
                this.CellEnterForceNoEdit = false;
            }
        }

        /// <summary>
        /// チェックボックスのセルのチェック状態を全選択または、全未選択にします
        /// </summary>
        /// <param name="value">Trueは全選択、FalseはCheckBoxで指定された未選択TrueValueを引数に渡してください</param>
        public void CheckBoxCellSelect(string cName, bool value)
        {
            // The cast throws InvalidCastException if the named column is not a checkbox column.
            this.CheckBoxCellSelect((DataGridViewCheckBoxColumn)this.Columns[cName], value);
        }

        /// <summary>
        /// チェックボックスのセルのチェック状態を全選択または、全未選択にします
        /// </summary>
        /// <param name="value">Trueは全選択、FalseはCheckBoxで指定された未選択TrueValueを引数に渡してください</param>
        public void CheckBoxCellSelect(int cIndex, bool value)
        {
            // Same cast requirement for the column at the given index.
            this.CheckBoxCellSelect((DataGridViewCheckBoxColumn)this.Columns[cIndex], value);
        }

        /// <summary>
        /// チェックボックスのセルのチェック状態を全選択または、全未選択にします
        /// </summary>
        /// <param name="value">Trueは全選択、FalseはCheckBoxで指定された未選択TrueValueを引数に渡してください</param>
        public void CheckBoxCellSelect(DataGridViewCheckBoxColumn column, bool value)
        {
            // Values come from row 0's cell, so every row receives that cell's TrueValue or
            // FalseValue object; the loop covers all rows, including a new row when present.
            if (this.Rows.Count <= 0)
            {
                return;
            }
            // 全行に設定するチェックの状態を取得
            object chkSelect = null;
            if (value == true)
            {
                chkSelect = ((DataGridViewCheckBoxCell)base[column.Index, 0]).TrueValue;
            }
            else
            {
                chkSelect = ((DataGridViewCheckBoxCell)base[column.Index, 0]).FalseValue;
            }
            int i;
            for (i = 0; i <= this.Rows.Count - 1; i += 1)
            {
                base[column.Index, i].Value = chkSelect;
            }
            // Refresh repaints so every checkbox shows the new state at once.
            this.Refresh();
        }

        /// <summary>
        /// With no current cell CurrentCellAddress is (-1, -1), which the index overload rejects.
        /// </summary>
        public bool IsCellEdit()
        {
            // カレントセルを編集可能かどうか
            Point p = this.CurrentCellAddress;
            return this.IsCellEdit(p.X, p.Y);
        }

        public bool IsCellEdit(string colName, int rowIndex)
        {
            // 指定のセルが編集可能かどうか
            return this.IsCellEdit(base[colName, rowIndex].ColumnIndex, rowIndex);
        }

        /// <summary>
        /// A cell counts as editable when both indexes are non-negative, the grid is not read-only,
        /// and the cell is visible and not read-only; a cell's Visible and ReadOnly already combine
        /// its row and column settings. Indexes past the end are not checked here and throw from
        /// the indexer.
        /// </summary>
        public bool IsCellEdit(int colIndex, int rowIndex)
        {
            // 現在のセルが編集可能かどうか

            if (colIndex < 0 | rowIndex < 0)
            {
                return false;
            }

            if (this.ReadOnly == true)
            {
                return false;
            }

            if (base[colIndex, rowIndex].Visible == false)
            {
                return false;
            }
            if (base[colIndex, rowIndex].ReadOnly == true)
            {
                return false;
            }

            return true;
        }

        public bool SelectNextCell()
        {
            // カレントセルの位置から次のセルへ移動する

            Point p = this.CurrentCellAddress;
            return this.SelectNextCell(p.X, p.Y);
        }

        public bool SelectNextCell(string colName, int rowIndex)
        {
            // 指定列名のセルの位置から次のセルへ移動する
            return this.SelectNextCell(base[colName, rowIndex].ColumnIndex, rowIndex);
        }

        /// <summary>
        /// Forward-movement entry point used by ProcessDialogKey, ProcessDataGridViewKey and
        /// MaxLengthAutoMove.
        /// </summary>
        public bool SelectNextCell(int colIndex, int rowIndex)
        {
            // 指定列のセルの位置から次のセルへ移動する


            if (this._cellMoveMode == CellMoveModeType.GridDefault)
            {
                // GridDefault moves straight down in the same column; the last row, which may be
                // the new row, has nowhere to go.
                if (rowIndex >= this.RowCount - 1)
                {
                    // 最下行の場合は移動しない
                    return false;
                }
                else
                {
                    this.CurrentCell = base[colIndex, rowIndex + 1];
                }
            }
            else if (this._cellMoveMode == CellMoveModeType.NoMove)
            {
                return false;
            }
            else
            {
                // Every mode other than GridDefault and NoMove goes through MySelectMoveCell with
                // the incrementing counter.
                return this.MySelectNextCell(colIndex, rowIndex, this._cellMoveMode);
            }

            return default;
        }


        public bool SelectBackCell()
        {
            // カレントセルの位置から左のセルへ移動する

            Point p = this.CurrentCellAddress;
            return this.SelectBackCell(p.X, p.Y);
        }
        public bool SelectBackCell(string colName, int rowIndex)
        {
            // 指定列名のセルの位置から左のセルへ移動する

            return this.SelectBackCell(base[colName, rowIndex].ColumnIndex, rowIndex);
        }

        /// <summary>
        /// Mirror of SelectNextCell: GridDefault moves up one row and every custom mode uses
        /// MySelectMoveCell with the decrementing counter.
        /// </summary>
        public bool SelectBackCell(int colIndex, int rowIndex)
        {
            // 指定列のセルの位置から左のセルへ移動する

            if (this._cellMoveMode == CellMoveModeType.GridDefault)
            {
                if (rowIndex <= 0)
                {
                    // 最上位行の場合は移動しない
                    return false;
                }
                else
                {
                    this.CurrentCell = base[colIndex, rowIndex - 1];
                }
            }
            else if (this._cellMoveMode == CellMoveModeType.NoMove)
            {
                // なにもしない
                return false;
            }
            else
            {
                return this.MySelectBackCell(colIndex, rowIndex, this._cellMoveMode);
            }

            return default;
        }

        /// <summary>
        /// Called after data source changes and when the grid has no current row; this overload
        /// only selects the cell without making it current.
        /// </summary>
        public bool SelectTopCell()
        {
            return this.SelectTopCell(false);
        }

        /// <summary>
        /// Scans rows top to bottom and, within each visible row, visible columns left to right for
        /// the first cell IsCellEdit accepts. It returns true when the grid is disabled, empty or
        /// has no editable cell, and false only when an exception occurs.
        /// </summary>
        public bool SelectTopCell(bool withCurrentCell)
        {
            // 先頭の編集可能セルを選択する
            try
            {
                if (this.Enabled == true && this.RowCount >= 1)
                {
                    int i;
                    for (i = 0; i <= this.RowCount - 1; i += 1)
                    {
                        if (this.Rows[i].Visible == false)
                        {
                            continue;
                        }
                        int j;
                        for (j = 0; j <= this.Columns.Count - 1; j += 1)
                        {
                            if (this.Columns[j].Visible == false)
                            {
                                continue;
                            }
                            if (this.IsCellEdit(j, i) == true)
                            {
                                // & binds tighter than &&, so this reads (withCurrentCell &
                                // RowCount >= 1) && row 0 is not the new row; when row 0 is the
                                // new row the cell is only selected, never made current.
                                if (withCurrentCell & this.RowCount >= 1 && !this.Rows[0].IsNewRow)
                                {
                                    this.CurrentCell = base[j, i];
                                }
                                // Selection is cleared so only the found cell is highlighted.
                                this.ClearSelection();
                                base[j, i].Selected = true;
                                return true;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region "Public - メソッド(エラーチェック)"

        /// <summary>
        /// Returns true when the grid passes. Previous errors are cleared and empty rows deleted
        /// before any gate, so even a NoCheck or hidden grid loses its old error marks. A row that
        /// already has a cell error skips its row check, and grid-end checks run only if no cell or
        /// row failed.
        /// </summary>
        public bool ErrorCheckAll()
        {
            // ☆エラーチェックの手順☆

            // 既存情報クリア
            this.ClearAllErrorItem();

            // 空行削除
            this.ExcuteDeleteEmptyRows();

            // エラーチェックを行わない場合はTrueで返して終了
            if (this._runErrorCheck == ControlErrorCheckMode.NoCheck)
            {
                // NoCheck succeeds at once, with errors already cleared and empty rows already
                // deleted.
                return true;
            }
            // Visibleがfalseで特指定しない場合は、チェックを行わない
            if (this.Visible == false & this._isErrorCheckForHide == false)
            {
                // Hidden, disabled or read-only grids are treated as valid unless the matching
                // option asks for checks.
                return true;
            }
            // Enabledがfalseで特指定しない場合は、チェックを行わない
            if (this.Enabled == false & this._isErrorCheckForDisabled == false)
            {
                return true;
            }
            // ReadOnlyがtrueで特指定しない場合は、チェックを行わない
            if (this.ReadOnly == true & this._isErrorCheckForReadOnly == false)
            {
                return true;
            }

            // 開始のイベント
            var ev = new GridBeginErrorCheckingEventArgs();
            if (this.GridBeginErrorCheckingEvent is not null)
            {
                this.GridBeginErrorCheckingEvent(this, ev);
            }
            if (ev.Cancel)
            {
                // A cancelled begin event counts as success.
                return true;
            }

            // 開始の独自チェック
            if (this.MyErrorCheckGridBegin() == false)
            {
                // MyErrorCheckGridBegin has already stored the grid message before returning
                // false.
                return false;
            }

            // 開始チェック後のイベント
            var evM = new GridBeginErrorCheckedEventArgs();
            if (this.GridBeginErrorCheckedEvent is not null)
            {
                this.GridBeginErrorCheckedEvent(this, evM);
            }
            if (evM.ErrorMessage.Count > 0)
            {
                this.SetGridErrorItem(evM.ErrorMessage);
                // No cell is checked once grid-begin messages exist.
                return false;
            }

            // The counters only have to show whether any error occurred; their totals are not
            // reported.
            long cellErrorCount = 0;
            long rowErrorCount = 0;

            int i;
            for (i = 0; i <= this.RowCount - 1; i += 1)
            {
                // The new row is never validated.
                if (this.Rows[i].IsNewRow == true)
                {
                    // 最終行でNewRowは対象外
                    continue;
                }

                // Hidden rows are skipped, and hidden columns are skipped inside the loop below.
                if (this.Rows[i].Visible == false)
                {
                    // 非表示行は対象外
                    continue;
                }


                // 行エラーが発生しているかどうか
                bool isRowCellError = false;

                int j;
                for (j = 0; j <= this.Columns.Count - 1; j += 1)
                {
                    if (this.Columns[j].Visible == false)
                    {
                        continue;
                    }

                    // データチェックを行う
                    if (this.ErrorCheckCell(j, i) == false)
                    {
                        // Every visible cell is checked even after one fails, so all cell errors
                        // in a row appear together.
                        cellErrorCount += 1;
                        isRowCellError = true;
                    }
                }

                // 行単位のチェック
                if (isRowCellError == false && this.ErrorCheckRow(i) == false)
                {
                    // The row check runs only for rows whose cells all passed.
                    rowErrorCount += 1;
                }
            }

            // Returning here means the duplicate and checkbox checks never run while cell or row
            // errors remain.
            if (cellErrorCount + rowErrorCount > 0)
            {
                // エラーあり
                return false;
            }

            // チェック終了時のイベント
            var evEon = new GridEndErrorCheckingEventArgs();
            if (this.GridEndErrorCheckingEvent is not null)
            {
                this.GridEndErrorCheckingEvent(this, evEon);
            }
            if (evEon.Cancel)
            {
                // A cancelled end event counts as success and skips MyErrorCheckGridEnd.
                return true;
            }

            // 終了の独自チェック
            if (this.MyErrorCheckGridEnd() == false)
            {
                // MyErrorCheckGridEnd runs both of its checks and stores their grid messages
                // before returning false.
                return false;
            }

            // 終了チェック後のイベント
            var evME = new GridEndErrorCheckedEventArgs();
            if (this.GridEndErrorCheckedEvent is not null)
            {
                this.GridEndErrorCheckedEvent(this, evME);
            }
            // Messages are stored without an early return; the IsErrorAll test below turns them
            // into false.
            if (evME.ErrorMessage.Count > 0)
            {
                this.SetGridErrorItem(evME.ErrorMessage);
            }

            // 何かのエラーがあるかどうか
            if (this.IsErrorAll == true)
            {
                // IsErrorAll also sees errors that handlers stored directly through
                // SetCellErrorItem, SetRowErrorItem or SetGridErrorItem.
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool ErrorCheckCell(int col, int row)
        {
            // Uses the stored value as editValue, so for editable combos the value-versus-edit
            // comparison in MyErrorCheckForComboBox always matches.
            return this.ErrorCheckCell(col, row, base[col, row].Value, false);
        }

        public bool ErrorCheckCell(int col, int row, bool isUserInput)
        {
            // Same, but flagged as user input, which turns on the uniqueness check for text
            // columns.
            return this.ErrorCheckCell(col, row, base[col, row].Value, isUserInput);
        }

        public bool ErrorCheckCell(int col, int row, object editValue)
        {
            // Program input: a supplied edit value, with no uniqueness check.
            return this.ErrorCheckCell(col, row, editValue, false);
        }
        /// <summary>
        /// 指定したセルのエラーチェックを行います
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <param name="isUserInput">入力キーがユーザーのキー入力かプログラムから入力されたかの判定フラグ ユーザー入力の場合にはTrue、プログラム入力の場合はFalse指定</param>
        /// <returns></returns>
        public bool ErrorCheckCell(int col, int row, object editValue, bool isUserInput)
        {
            // エラー情報を初期化する
            this.ClearCellErrorItem(base[col, row]);

            // 編集ができないセルのエラーチェックはオプションで、指定がない場合はエラーチェックを行わない 2011.12.20
            if (this.IsCellEdit(col, row) == false && this._isErrorCheckForCellEdit == false)
            {
                // The cell's previous error is cleared before this gate, so a skipped cell always
                // ends up error-free.
                return true;
            }

            // エラーチェック開始時のイベント
            var ev = new CellErrorCheckingEventArgs(base[col, row], this, isUserInput);
            if (this.CellErrorCheckingEvent is not null)
            {
                this.CellErrorCheckingEvent(this, ev);
            }
            // Cancel means pass, skipping the built-in checks and the link.
            if (ev.Cancel == true)
            {
                // 処理を抜ける
                return true;
            }

            // 開始のチェック
            if (this.MyErrorCheckCell(col, row, editValue, isUserInput) == false)
            {
                // The specific message is already stored by MyErrorCheckCell.
                return false;
            }

            // エラーチェック終了時のイベント
            var evc = new CellErrorCheckedEventArgs(base[col, row], this, isUserInput);
            if (this.CellErrorCheckedEvent is not null)
            {
                this.CellErrorCheckedEvent(this, evc);
            }
            // Handler messages are stored after the built-in checks passed, so a cell can fail
            // here even though its configured rules are satisfied.
            if (evc.ErrorMessage.Count > 0)
            {
                this.SetCellErrorItem(base[col, row], evc.ErrorMessage);
                return false;
            }

            // Runs only after every check passed and its result is ignored here; a failed text
            // link has already been reported inside MyErrorCheckForTextBox.
            this.ExcuteCellLinkTextToCombo(base[col, row]);

            return true;
        }
        /// <summary>
        /// Clears the row's previous error, raises both row events and turns handler messages into
        /// row errors; without handlers the row always passes.
        /// </summary>
        public bool ErrorCheckRow(int row)
        {
            DataGridViewRow r = this.Rows[row];

            // エラー情報を初期化する
            this.ClearRowErrorItem(r);

            var ev = new RowErrorCheckingEventArgs(r, this);
            if (this.RowErrorCheckingEvent is not null)
            {
                this.RowErrorCheckingEvent(this, ev);
            }

            var evR = new RowErrorCheckedEventArgs(r, this);
            if (this.RowErrorCheckedEvent is not null)
            {
                this.RowErrorCheckedEvent(this, evR);
            }
            if (evR.ErrorMessage.Count > 0)
            {
                this.SetRowErrorItem(r, evR.ErrorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wraps one message in a list so both overloads share the accumulation logic.
        /// </summary>
        public void SetCellErrorItem(DataGridViewCell cell, string errMsg)
        {
            // エラーメッセージを配列に格納する
            var arr = new List<string>();
            arr.Add(errMsg);

            // 同じ処理なので、配列版のメソッドを呼出す
            this.SetCellErrorItem(cell, arr);
        }

        /// <summary>
        /// Messages accumulate: repeated calls add to the same InputErrorInfo until
        /// ClearCellErrorItem or a full clear removes it. The cell's ErrorText is rebuilt from the
        /// InputErrorInfo indexer with "\r\n" as argument, and any backslash-n pair inside the
        /// messages becomes a real line break.
        /// </summary>
        public void SetCellErrorItem(DataGridViewCell cell, List<string> errMsgList)
        {
            if (this._cellErrorInfoList.ContainsKey(cell) == false)
            {
                // 行データを追加する
                this._cellErrorInfoList.Add(cell, new InputErrorInfo());
            }

            // 行データの取得
            InputErrorInfo info = this._cellErrorInfoList[cell];

            // エラーメッセージの追加
            foreach (string item in errMsgList)
            {
                info.AddError(item);
            }

            // エラー表示
            cell.ErrorText = info["\r\n"].Replace("\\n", "\r\n");
        }
        public void SetRowErrorItem(DataGridViewRow row, string errMsg)
        {
            var arr = new List<string>();
            arr.Add(errMsg);

            this.SetRowErrorItem(row, arr);
        }

        /// <summary>
        /// Row version with the same accumulation and line-break handling, shown through the row
        /// header's ErrorText.
        /// </summary>
        public void SetRowErrorItem(DataGridViewRow row, List<string> errMsgList)
        {

            if (this._rowErrorInfoList.ContainsKey(row) == false)
            {
                // 行データを追加する
                this._rowErrorInfoList.Add(row, new InputErrorInfo());
            }

            // 行データの取得
            InputErrorInfo info = this._rowErrorInfoList[row];

            // エラーメッセージの追加
            foreach (string item in errMsgList)
            {
                info.AddError(item);
            }

            // エラー表示
            row.ErrorText = info["\r\n"].Replace("\\n", "\r\n");
        }

        public void SetGridErrorItem(string errMsg)
        {
            var arr = new List<string>();
            arr.Add(errMsg);

            this.SetGridErrorItem(arr);
        }

        /// <summary>
        /// Grid messages accumulate in _gridErrorInfo and appear next to the whole control through
        /// the form's error provider with ErrorProviderSetting; this text does not get the
        /// backslash-n replacement used for cells and rows.
        /// </summary>
        public void SetGridErrorItem(List<string> errMsgList)
        {
            // エラーメッセージの追加
            foreach (string item in errMsgList)
            {
                this._gridErrorInfo.AddError(item);
            }

            // エラープロバイダの表示
            this.MyForm().MyErrProvider.SetError(this, this._gridErrorInfo["\r\n"], this._errorProviderSetting);
        }
        #endregion
        #region "Public - メソッド(IDataGridViewLink)"


        /// <summary>
        /// カレントセルのテキストでコンボの紐づけを行います
        /// </summary>
        /// <returns></returns>
        public bool ExcuteCellLinkTextToCombo()
        {
            // Applies the link to whatever cell is current.
            return this.ExcuteCellLinkTextToCombo(this.CurrentCell);
        }

        /// <summary>
        /// 指定したセルのテキストでコンボの紐づけを行います
        /// </summary>
        /// <param name="cname"></param>
        /// <param name="rindex"></param>
        public bool ExcuteCellLinkTextToCombo(string cname, int rindex)
        {
            return this.ExcuteCellLinkTextToCombo(base[cname, rindex]);
        }
        /// <summary>
        /// 指定したセルのテキストでコンボの紐づけを行います
        /// </summary>
        /// <param name="cindex"></param>
        /// <param name="rindex"></param>
        public bool ExcuteCellLinkTextToCombo(int cindex, int rindex)
        {
            return this.ExcuteCellLinkTextToCombo(base[cindex, rindex]);
        }

        /// <summary>
        /// Keeps a text column and its linked combo column in the same row in step. A text cell's
        /// value is copied into the combo only when the combo's list contains it as a ValueMember
        /// key; otherwise the combo is cleared and false is returned. A combo cell's value is
        /// copied into its linked text column. Any other column type returns false.
        /// </summary>
        public bool ExcuteCellLinkTextToCombo(DataGridViewCell cell)
        {
            // テキスト変更時
            if (this.Columns[cell.ColumnIndex] is DataGridViewTextBoxColumnExBase)
            {
                // カラム設定
                DataGridViewTextBoxColumnExBase txtCol = (DataGridViewTextBoxColumnExBase)this.Columns[cell.ColumnIndex];

                // 紐づけの指定がなかった場合は、復帰して終了 2010.04.26
                if (txtCol.LinkComboColumnName.Length == 0)
                {
                    // No link configured: nothing to do, and the text counts as valid.
                    return true;
                }

                // The linked column is cast without a type check, so LinkComboColumnName must name
                // an extended combo column.
                DataGridViewComboBoxColumnExBase cmbCol = (DataGridViewComboBoxColumnExBase)this.Columns[txtCol.LinkComboColumnName];

                // Without a list no key can be found, so the link fails.
                if (cmbCol.DataSource is null)
                {
                    return false;
                }

                // An empty text clears the combo and passes.
                if (cell.Value is null)
                {
                    base[txtCol.LinkComboColumnName, cell.RowIndex].Value = null;
                    return true;
                }

                // 紐づけ先の値と一致する場合は、紐づけを行わずに終了する
                if (base[txtCol.LinkComboColumnName, cell.RowIndex].Value is not null)
                {
                    // Equals compares type as well as value, so a text "1" and an int 1 in the
                    // combo are not equal and the key lookup below still runs.
                    if (cell.Value.Equals(base[txtCol.LinkComboColumnName, cell.RowIndex].Value))
                    {
                        return true;
                    }
                }

                // バインドがある場合は、該当するキーがあるかをチェック

                // 第１引数のIEnumerableは、BindingSourece(DataSource)に変更の可能性がありますが、使用しなさそうなため修正しない
                bool exists = SharedReflection.IsListKey((IEnumerable)cmbCol.DataSource, cmbCol.ValueMember, cell.Value);
                // SharedReflection.IsListKey searches the combo's list for an item whose
                // ValueMember equals the cell value.
                if (exists == true)
                {
                    base[txtCol.LinkComboColumnName, cell.RowIndex].Value = cell.Value;
                    return true;
                }
                else
                {
                    // A text with no matching key clears the combo and reports failure, which
                    // MyErrorCheckForTextBox turns into an unmatched-data error.
                    base[txtCol.LinkComboColumnName, cell.RowIndex].Value = null;
                    return false;
                }
            }
            else if (this.Columns[cell.ColumnIndex] is DataGridViewComboBoxColumnExBase)
            {
                // カラム設定
                DataGridViewComboBoxColumnExBase cmbCol = (DataGridViewComboBoxColumnExBase)this.Columns[cell.ColumnIndex];

                // 紐づけの指定がなかった場合は、復帰して終了 2010.04.26
                if (cmbCol.LinkTextColumnName.Length == 0)
                {
                    return true;
                }

                DataGridViewTextBoxColumnExBase txtCol = (DataGridViewTextBoxColumnExBase)this.Columns[cmbCol.LinkTextColumnName];

                // An empty combo value returns false without touching the text column.
                if (cell.Value is null || cell.Value.ToString().Length == 0)
                {
                    return false;
                }

                if (cell.Value.Equals(base[cmbCol.LinkTextColumnName, cell.RowIndex].Value))
                {
                    return true;
                }

                // Copies the combo's stored value, not its display text, into the linked text
                // column.
                base[cmbCol.LinkTextColumnName, cell.RowIndex].Value = cell.Value;

                return true;
            }

            // Any other column type ends here with false.
            return default;
        }

        /// <summary>
        /// Applies the link to every row of one column, skipping the new row; the results are
        /// ignored.
        /// </summary>
        public void ExcuteCellLinkTextToCombo(string cname)
        {
            int i;
            for (i = 0; i <= this.RowCount - 1; i += 1)
            {
                if (this.Rows[i].IsNewRow == true)
                {
                    continue;
                }
                this.ExcuteCellLinkTextToCombo(base[cname, i]);
            }
        }

        public void ExcuteCellLinkTextToCombo(int cindex)
        {
            int i;
            for (i = 0; i <= this.RowCount - 1; i += 1)
            {
                if (this.Rows[i].IsNewRow == true)
                {
                    continue;
                }
                this.ExcuteCellLinkTextToCombo(base[cindex, i]);
            }
        }

        /// <summary>
        /// Re-runs linking for each IGridItemLink column whose IsAutoLink is set and whose
        /// IsMustLinkExcute reports that a run is needed. OnDataSourceChanged and the BindingSource
        /// handler call it after the rows change.
        /// </summary>
        public void ExcuteCellLinkTextToComboRefresh()
        {
            // Gridの再表示を行います
            int i;
            for (i = 0; i <= this.Columns.Count - 1; i += 1)
            {
                System.Windows.Forms.DataGridViewColumn col = this.Columns[i];
                // Columns that do not implement IGridItemLink are ignored.
                if ((col is IGridItemLink))
                {
                    // IDataGridLinkの情報を取得
                    IGridItemLink iLink = (IGridItemLink)col;
                    // 自動リンクの指示がある場合
                    if (iLink.IsAutoLink == true)
                    {
                        // リンクを実行する必要があるかどうか
                        if (iLink.IsMustLinkExcute() == true)
                        {
                            // 実行する
                            this.ExcuteCellLinkTextToCombo(i);
                        }
                    }
                }
            }
        }
        #endregion


        #region "Public - メソッド(DataGridViewCheckBoxColumn)"
        /// <summary>
        /// Indexes of non-new rows whose checkbox shows checked; MyGetCheckedRowIndexs enforces the
        /// column type.
        /// </summary>
        public List<int> GetCheckedRowIndexs(int colIndex)
        {
            return this.MyGetCheckedRowIndexs(true, colIndex);
        }
        public List<int> GetCheckedRowIndexs(string colName)
        {
            return this.MyGetCheckedRowIndexs(true, this.Columns[colName].Index);
        }
        /// <summary>
        /// Same scan returning rows that show unchecked.
        /// </summary>
        public List<int> GetUnCheckedRowIndexs(int colIndex)
        {
            return this.MyGetCheckedRowIndexs(false, colIndex);
        }
        public List<int> GetUnCheckedRowIndexs(string colName)
        {
            return this.MyGetCheckedRowIndexs(false, this.Columns[colName].Index);
        }
        #endregion
        #region "Public - 初期値の設定"
        /// <summary>
        /// Applies to every column; each call returns at once unless UseMyDefaultCellStyle is true.
        /// </summary>
        public void SetMyDefaultCellStyle()
        {
            int i;
            for (i = 0; i <= this.Columns.Count - 1; i += 1)
            {
                this.SetMyDefaultCellStyle(i);
            }
        }

        public void SetMyDefaultCellStyle(string cname)
        {
            this.SetMyDefaultCellStyle(this.Columns[cname]);
        }

        public void SetMyDefaultCellStyle(int cindex)
        {
            this.SetMyDefaultCellStyle(this.Columns[cindex]);
        }

        /// <summary>
        /// Copies back color, font, fore color and both selection colors from the read-only or
        /// editable style, chosen by the column's ReadOnly, into the column's DefaultCellStyle.
        /// Cells whose read-only state differs from their column keep the column's style;
        /// SetCellBackColor is what recolors individual cells.
        /// </summary>
        public void SetMyDefaultCellStyle(System.Windows.Forms.DataGridViewColumn column)
        {
            // 独自モード以外は対象外
            if (this._useMyDefaultCellStyle == false)
            {
                return;
            }

            DataGridViewCellStyleExBase style = this._myDefaultCellStyleNormal;
            if (column.ReadOnly == true)
            {
                style = this._myDefaultCellStyleReadOnly;
            }

            // DefaultCellStyle returns the column's own style object, so these assignments change
            // the column directly.
            DataGridViewCellStyle cellStyle = column.DefaultCellStyle;
            cellStyle.BackColor = style.BackColor;
            cellStyle.Font = style.Font;
            cellStyle.ForeColor = style.ForeColor;
            cellStyle.SelectionBackColor = style.SelectionBackColor;
            cellStyle.SelectionForeColor = style.SelectionForeColor;
        }
        #endregion

        #region "Public - 外観"
        /// <summary>
        /// Indexes outside the row range are ignored; each cell in the row gets its default color
        /// through SetCellBackColor.
        /// </summary>
        public void SetRowStyleDefaultBackColor(int row)
        {
            if (row < 0)
            {
                return;
            }
            if (row >= this.Rows.Count)
            {
                return;
            }

            int i;
            for (i = 0; i <= this.ColumnCount - 1; i += 1)
            {
                // デフォルトに指定 
                this.SetCellBackColor(base[i, row]);
            }

        }

        /// <summary>
        /// Sets an explicit back color on every cell of the row, overriding inherited row and
        /// alternating colors; out-of-range indexes are ignored.
        /// </summary>
        public void SetRowStyleBackColor(int row, Color bkColor)
        {
            if (row < 0)
            {
                return;
            }
            if (row >= this.Rows.Count)
            {
                return;
            }

            int i;
            for (i = 0; i <= this.ColumnCount - 1; i += 1)
            {
                base[i, row].Style.BackColor = bkColor;
            }

        }

        /// <summary>
        /// Shifts each RGB channel of bkColor by value and clamps to 0..255. Example: (250, 200,
        /// 10) with value 10 gives (255, 210, 20); with value -20 it gives (230, 180, 0).
        /// </summary>
        public void SetRowStyleBackColor(int row, Color bkColor, int value)
        {
            if (row < 0)
            {
                return;
            }
            if (row >= this.Rows.Count)
            {
                return;
            }

            int R = bkColor.R + value;
            int G = bkColor.G + value;
            int B = bkColor.B + value;
            if (R < 0)
            {
                R = 0;
            }
            if (R > 255)
            {
                R = 255;
            }
            if (G < 0)
            {
                G = 0;
            }
            if (G > 255)
            {
                G = 255;
            }
            if (B < 0)
            {
                B = 0;
            }
            if (B > 255)
            {
                B = 255;
            }

            // FromArgb with three components yields an opaque color.
            Color c = Color.FromArgb(R, G, B);

            int i;
            for (i = 0; i <= this.ColumnCount - 1; i += 1)
            {
                DataGridViewCell cell = base[i, row];
                // ＳＴＤカラーの場合の考慮 2011.02.23

                var rgb = this.Columns[i].InheritedStyle.BackColor;
                // All four channels are compared, so only an opaque pure-white column style counts
                // as white; such columns get bkColor unchanged while the others get the shifted
                // color.
                if (rgb.A == Color.White.A & rgb.R == Color.White.R & rgb.G == Color.White.G & rgb.B == Color.White.B)
                {
                    // 白の場合は色の調整ができないため、指定色をそのまま設定する
                    cell.Style.BackColor = bkColor;
                }
                else
                {
                    // 白以外の場合は調整した色を設定する
                    cell.Style.BackColor = c;

                }
            }
        }

        /// <summary>
        /// Read-only cells take the read-only style's back color. Editable cells take
        /// MyDefaultCellStyleNormal's back color only when it differs from a freshly constructed
        /// DataGridViewCellStyleExBase; otherwise they take the row's inherited back color, which
        /// keeps row and alternating colors.
        /// </summary>
        private void SetCellBackColor(DataGridViewCell cell)
        {
            if (cell.ReadOnly == true)
            {
                cell.Style.BackColor = this.MyDefaultCellStyleReadOnly.BackColor;
            }
            else
            {
                // 編集可能セルの色が既定のままの場合は行の色に合わせる
                DataGridViewCellStyleExBase defStyle = new DataGridViewCellStyleExBase();
                if (defStyle.BackColor == this.MyDefaultCellStyleNormal.BackColor)
                {
                    cell.Style.BackColor = this.Rows[cell.RowIndex].InheritedStyle.BackColor;
                }
                else
                {
                    cell.Style.BackColor = this.MyDefaultCellStyleNormal.BackColor;
                }
            }
        }

        #endregion


        #region "Protected Friend - Fromデータ出力"



        /// <summary>
        /// フォームからのデータ出力でファイルダイアログを使用したＣＳＶファイル出力を行います
        /// </summary>
        /// <returns></returns>
        public bool ExportDialogToCsv(bool isErrorEmptyRow)
        {
            // ShowSaveDialog returns null when the user cancels, which ExportToCsv turns into
            // false.
            return this.ExportToCsv(isErrorEmptyRow, () => this.ShowSaveDialog(GridDataExportTypeList.Csv, null));
        }

        /// <summary>
        /// フォームからのデータ出力で指定ファイルへのＣＳＶファイル出力を行います
        /// </summary>
        /// <returns></returns>
        public bool ExportDirectToCsv(bool isErrorEmptyRow, string fileName)
        {
            // The given name is returned as is; no dialog is shown and no path is stored.
            return this.ExportToCsv(isErrorEmptyRow, () => fileName);
        }

        /// <summary>
        /// フォームからのデータ出力でＣＳＶファイル出力を行います
        /// </summary>
        /// <returns></returns>
        public bool ExportToCsv(bool isErrorEmptyRow, Func<string> getFileName)
        {
            // エラー行の存在チェック
            if (this.ExportErrorEmptyRow(isErrorEmptyRow) == false)
            {
                return false;
            }

            // The file name is requested only after the row check passes, so no dialog appears for
            // a grid that would be rejected; a null name means the user cancelled and nothing is
            // written.
            string fileName = getFileName();
            if (fileName is null)
            {
                return false;
            }



            // The writer is disposed in finally whether the export finishes or throws, including a
            // failure inside Open; exceptions are not caught here and reach the caller.
            var writer = new Norroto.West.Core.IO.ExportCsvWriter();
            try
            {
                writer.Open(fileName, false);

                // 出力件数
                int cnt = 0;



                // IsEncircle is turned on and the delimiter set to a comma before the first field
                // is written.
                writer.IsEncircle = true;
                writer.Delimiter = ",";

                // ヘッダ出力
                if (this._isExportHeader == true)
                {
                    // The header uses the same column filter as the data loop (visible text, combo
                    // or checkbox columns), so header and data fields line up.
                    int j;
                    for (j = 0; j <= this.ColumnCount - 1; j += 1)
                    {
                        if (this.Columns[j].Visible == false)
                        {
                            continue;
                        }

                        // データ出力に関係するコントロール以外は出力しない
                        if ((this.Columns[j] is System.Windows.Forms.DataGridViewTextBoxColumn) == false
                            && (this.Columns[j] is System.Windows.Forms.DataGridViewComboBoxColumn) == false
                            && (this.Columns[j] is System.Windows.Forms.DataGridViewCheckBoxColumn) == false)
                        {
                            continue;
                        }

                        string tmpHeader = "";

                        System.Windows.Forms.DataGridViewColumn dc = this.Columns[j];
                        tmpHeader = dc.HeaderText;
                        // WriteFieldAppend takes the header by reference, and whatever it leaves
                        // in tmpHeader is assigned back to the column's HeaderText.
                        writer.WriteFieldAppend(ref tmpHeader);
                        dc.HeaderText = tmpHeader;
                    }
                    // Ends the header record.
                    writer.WriteFieldEnd();
                }

                int i;
                // Data rows skip the new row and hidden rows; each written row adds one to the
                // count reported afterwards.
                for (i = 0; i <= this.Rows.Count - 1; i += 1)
                {
                    if (this.Rows[i].IsNewRow == true)
                    {
                        continue;
                    }
                    if (this.Rows[i].Visible == false)
                    {
                        continue;
                    }

                    int j;
                    for (j = 0; j <= this.ColumnCount - 1; j += 1)
                    {
                        if (this.Columns[j].Visible == false)
                        {
                            continue;
                        }

                        // データ出力に関係するコントロール以外は出力しない
                        if ((this.Columns[j] is System.Windows.Forms.DataGridViewTextBoxColumn) == false
                            && (this.Columns[j] is System.Windows.Forms.DataGridViewComboBoxColumn) == false
                            && (this.Columns[j] is System.Windows.Forms.DataGridViewCheckBoxColumn) == false)

                        {
                            continue;
                        }

                        string tmpField = "";

                        object src = this.Rows[i].Cells[j].Value;
                        // Combo cells export their FormattedValue, the displayed text rather than
                        // the stored value; a null combo value falls through to an empty field.
                        if (src is not null && (this.Columns[j] is System.Windows.Forms.DataGridViewComboBoxColumn))
                        {
                            tmpField = System.Convert.ToString(this.Rows[i].Cells[j].FormattedValue);
                        }
                        else if ((this.Columns[j] is System.Windows.Forms.DataGridViewCheckBoxColumn))
                        {
                            // Checkbox cells always produce one of two fixed labels. Only values
                            // whose ToString parses with bool.TryParse can give the "on" label:
                            // true or "True" does, while 1 or "1" does not parse and gives the
                            // "off" label.
                            tmpField = "チェックＯＦＦ";
                            bool chkFlg = false;
                            if (src is not null)
                            {
                                if (bool.TryParse(src.ToString(), out chkFlg) == true)
                                {
                                    if (chkFlg == true)
                                    {
                                        tmpField = "チェックＯＮ";
                                    }
                                    else
                                    {
                                        tmpField = "チェックＯＦＦ";
                                    }
                                }
                            }
                        }
                        else if (src is not null)
                        {
                            // Other columns use Convert.ToString of the raw value; null leaves the
                            // field empty.
                            tmpField = System.Convert.ToString(src);
                        }


                        // ＣＳＶ出力
                        writer.WriteFieldAppend(ref tmpField);
                    }
                    writer.WriteFieldEnd();
                    cnt += 1;
                }
                // Reports the number of rows written with "#,##0", so 1234 shows as "1,234".
                MessageBoxExBase.ShowInformation(MsgEnumInformation.ExcuteComp, "出力件数：" +
                    cnt.ToString("#,##0") + "件");
            }
            finally
            {
                // 出力ファイルを閉じる
                ((IDisposable)writer).Dispose();
            }


            // 成功
            return true;
        }
        #endregion


        #region "Private - Fromデータ出力"
        /// <summary>
        /// Returns false with an error message only when isErrorEmptyRow is true and no data row
        /// exists. A new row is assumed whenever AllowUserToAddRows is true, so with only the new
        /// row Rows.Count 1 does not exceed exCount 1. Hidden rows still count as data here.
        /// </summary>
        private bool ExportErrorEmptyRow(bool isErrorEmptyRow)
        {
            // 最終行がNewRowかどうか(除外する行数)
            int exCount = 0;
            if (this.AllowUserToAddRows == true)
            {
                exCount = 1;
            }


            // 出力対象がないかどうか
            if (isErrorEmptyRow == true && this.Rows.Count <= exCount)
            {
                MessageBoxExBase.ShowError("出力対象のデータ(行)が存在しません。");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存のファイルダイアログを表示する
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private string ShowSaveDialog(GridDataExportTypeList exportType, string initDir)
        {

            // xmlファイルベースの前回保存値を取得
            SaveFileDialog diag = this._exportFileDialog.MySaveFileDialog;

            // 保存ダイアログの動作可能な情報をセットする
            diag.Title = "データ保存先を指定してください";

            // 前回情報があるかどうか
            string tmp = null;
            // The last path used is stored in an XML file at the form's ControlValueManagementPath
            // under the key from GetSaveExportFilePathKey, and is read only when that file exists.
            if (System.IO.File.Exists(this.MyForm().SharedInfo.ControlValueManagementPath))
            {
                tmp = SharedIO.SimpleXmlDocumentRead(this.MyForm().SharedInfo.ControlValueManagementPath,
                    GetSaveExportFilePathKey(), null);
            }

            // Without a stored path the dialog uses initDir when given, and ViewItemName or a
            // fixed fallback as the file name; errors while setting InitialDirectory are
            // swallowed.
            if (tmp is null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(initDir))
                    {
                        diag.InitialDirectory = initDir;
                    }
                }

                catch (Exception)
                {
                }

                // 初期ファイル名
                diag.FileName = ViewItemName;
                if (diag.FileName == "")
                {
                    diag.FileName = "明細出力データ";
                }


            }
            else
            {
                // With a stored path its directory and file name are reused; a path these calls
                // cannot handle is ignored by the empty catch.
                try
                {
                    diag.InitialDirectory = System.IO.Path.GetDirectoryName(tmp);
                    diag.FileName = System.IO.Path.GetFileName(tmp);
                }

                catch (Exception)
                {
                }
            }

            switch (exportType)
            {
                case GridDataExportTypeList.Csv:
                    {
                        diag.DefaultExt = "csv";
                        diag.Filter = "ＣＳＶファイル|*.csv";
                        break;
                    }
                case GridDataExportTypeList.Xls:
                    {
                        diag.DefaultExt = "xls";
                        diag.Filter = "エクセルファイル|*.xls";
                        break;
                    }
            }

            // 保存ダイアログがOK
            if (diag.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                // 終了
                return null;
            }

            // 情報を保存
            SharedIO.SimpleXmlDocumentWrite(this.MyForm().SharedInfo.ControlValueManagementPath,
                this.GetSaveExportFilePathKey(), diag.FileName, true, true);

            // The chosen path is written back just before returning, so the next export from this
            // grid starts there; a cancelled dialog stores nothing.
            return diag.FileName;
        }

        /// <summary>
        /// The key joins the form name, the control name and a fixed suffix with dots. Example: a
        /// form named OrderForm and a grid named dgvLines give "OrderForm.dgvLines.DataExport", so
        /// each grid on each form remembers its own path.
        /// </summary>
        private string GetSaveExportFilePathKey()
        {
            // 画面名.コントロール名.DataExport
            return this.MyForm().Name + "." + Name + ".DataExport";
        }


        /// <summary>
        /// Lets other types raise ColumnControlSearching; nothing in this class calls it.
        /// </summary>
        protected internal void OnColumnControlSearching(ColumnControlSearchingEventArgs e)
        {
            if (this.ColumnControlSearchingEvent is not null)
            {
                this.ColumnControlSearchingEvent(this, e);
            }
        }

        /// <summary>
        /// Lets other types raise ColumnControlSearched.
        /// </summary>
        protected internal void OnColumnControlSearched(ColumnControlSearchedEventArgs e)
        {
            if (this.ColumnControlSearchedEvent is not null)
            {
                this.ColumnControlSearchedEvent(this, e);
            }
        }

        /// <summary>
        /// Lets other types raise ColumnUserControlSearch.
        /// </summary>
        protected internal void OnColumnUserControlSearch(ColumnUserControlSearchEventArgs e)
        {
            if (this.ColumnUserControlSearchEvent is not null)
            {
                this.ColumnUserControlSearchEvent(this, e);
            }
        }
        #endregion


        #region "Protected Friend - プログラム変更イベント"

        /// <summary>
        /// Runs DefaultValuesNeeded for an existing row chosen by index, so code can apply the
        /// defaults the grid gives a new row; an invalid index throws from Rows.
        /// </summary>
        protected internal void OnDefaultValuesNeededForce(int rowIndex)
        {
            // コード実行では、RowsのIndex番号から渡す必要がある
            this.OnDefaultValuesNeeded(new DataGridViewRowEventArgs(this.Rows[rowIndex]));
        }
        #endregion


        #region "空行の削除"

        /// <summary>
        /// 空行の削除を行うメソッドです
        /// </summary>
        public void ExcuteDeleteEmptyRows()
        {
            // 空行を削除するオプションかどうか
            if (this.DeleteEmptyRows == DeleteEmptyRowsType.None)
            {
                // 処理を抜ける
                return;
            }

            // 行数カウントがゼロの場合 または 空行の場合(新規行のみあり)は処理を抜ける
            if (this.RowCount == 0)
            {
                // An empty grid has nothing to delete.
                return;
            }
            else if (this.RowCount == 1 && this.Rows[0].IsNewRow == true)
            {
                // A grid holding only the new row has no data rows.
                return;
            }

            // 空行かどうかを保存するオブジェクトを定義
            List<bool> empRows = new List<bool>();

            // One flag per row index so rows can be removed afterwards without disturbing the
            // scan; the new row and hidden rows stay false.
            int i;
            for (i = 0; i <= this.RowCount - 1; i += 1)
            {
                // 一旦、削除対象外で追加
                empRows.Add(false);

                if (this.Rows[i].IsNewRow == true)
                {
                    // 最終行でNewRowは対象外
                    continue;
                }

                if (this.Rows[i].Visible == false)
                {
                    // 非表示行は対象外
                    continue;
                }

                // 一旦空行として設定
                empRows[i] = true;

                // 各列を判定
                int j;
                // Only columns implementing IDeleteEmptyRows decide emptiness, and any of them can
                // keep the row with a non-empty value. In a grid with no such column, every
                // visible data row stays marked and is deleted.
                for (j = 0; j <= this.ColumnCount - 1; j += 1)
                {
                    // DeleteEmptyRowsインターフェースの実装がない場合は対象外
                    if ((this.Columns[j] is IDeleteEmptyRows) == false)
                    {
                        // 処理を行わない
                        continue;
                    }

                    // インターフェースの取得
                    IDeleteEmptyRows iDelEmpRow = (IDeleteEmptyRows)this.Columns[j];

                    if (iDelEmpRow.IsEmptyValue(base[j, i].Value) == false)
                    {
                        // 空ではない値がある場合は、その行の削除を止める
                        empRows[i] = false;
                    }
                }
            }

            int j2;
            // Deleting from the highest index down keeps lower indexes valid. Example: flags
            // [false, true, true, false] for a data row, two empty rows and the new row remove
            // index 2 and then index 1.
            for (j2 = empRows.Count - 1; j2 >= 0; j2 += -1)
            {
                if (empRows[j2] == true)
                {
                    this.Rows.RemoveAt(j2);
                }
            }
        }
        #endregion

        #region "Private - ErrorControlI実装"
        /// <summary>
        /// Returns null when the grid is not on a form and throws InvalidCastException when the
        /// form is not a FormExBase.
        /// </summary>
        private FormExBase MyForm()
        {
            return (FormExBase)this.FindForm();
        }

        /// <summary>
        /// Removes the stored messages and the visible ErrorText together.
        /// </summary>
        private void ClearCellErrorItem(DataGridViewCell cell)
        {
            // 行情報を取得
            if (this._cellErrorInfoList.ContainsKey(cell) == true)
            {
                this._cellErrorInfoList.Remove(cell);
            }

            // エラー表示を削除
            cell.ErrorText = "";
        }

        private void ClearRowErrorItem(DataGridViewRow row)
        {
            // 行情報を取得
            if (this._rowErrorInfoList.ContainsKey(row) == true)
            {
                this._rowErrorInfoList.Remove(row);
            }

            // エラー表示を削除
            row.ErrorText = "";
        }

        /// <summary>
        /// Replacing the dictionaries drops every stored cell and row error at once; ErrorText is
        /// then blanked on every data row and cell, skipping the new row.
        /// </summary>
        private void ClearAllErrorItem()
        {
            this._cellErrorInfoList = new Dictionary<DataGridViewCell, InputErrorInfo>();
            this._rowErrorInfoList = new Dictionary<DataGridViewRow, InputErrorInfo>();
            this._gridErrorInfo = new InputErrorInfo();

            // コントロール全体のエラー表示を閉じる
            this.MyForm().MyErrProvider.SetError(this, "");

            int i;
            for (i = 0; i <= this.RowCount - 1; i += 1)
            {
                if (this.Rows[i].IsNewRow == true)
                {
                    continue;
                }
                // 行表示の削除
                this.Rows[i].ErrorText = "";

                int j;
                for (j = 0; j <= this.Columns.Count - 1; j += 1)
                {
                    // セルのエラー表示を削除
                    base[j, i].ErrorText = "";
                }
            }
        }
        #endregion

        #region "Private - UserOverOverriders"
        /// <summary>
        /// Step function used by MySelectMoveCell: it moves val by one through ref and returns
        /// false when it had to wrap past an end, leaving val at the opposite end. IndexInc and
        /// IndexDec match this signature.
        /// </summary>
        private delegate bool CellCounter(ref int val, int max);
        #endregion

        #region "Private - OverOverriders"
        /// <summary>
        /// Attached by the DataSource setter to the BindingSource's DataSourceChanged, so swapping
        /// the list inside an existing BindingSource refreshes links and the top cell just as
        /// assigning a new DataSource does.
        /// </summary>
        private void BindingSourceDataSourceChanged(object sender, EventArgs e)
        {
            // 既存のデータバインドを再利用された場合にExcuteCellLinkTextToComboで落ちたので、カレント行の強調表示を
            // 含めて以下のメソッドを呼び出す

            this.ExcuteCellLinkTextToComboRefresh();
            this.SelectTopCell();
        }

        /// <summary>
        /// DialogKey押下でGridが処理する押下でないかを判定して、Gridの押下ならＴＲＵＥを返します
        /// </summary>
        /// <param name="keyCode"></param>
        /// <returns></returns>
        private bool IsMustEnterKeyProcess(int keyCode)
        {
            // Gridが処理する必要のあるキーが押下されたらTRUEを返す

            // コントロールキーかAltキーが押されていたら、Gridで押下されたのではないと判定
            if (My.MyProject.Computer.Keyboard.CtrlKeyDown == true || My.MyProject.Computer.Keyboard.AltKeyDown == true)
            {
                // Modifiers come from the live keyboard state, not from the key data, so
                // Shift+Enter still qualifies while Ctrl+Enter and Alt+Enter do not.
                return false;
            }

            // エンターキーのチェック
            if (keyCode != (int)Keys.Return)
            {
                return false;
            }

            // Callers pass an int: ProcessDialogKey masks keyData with Keys.KeyCode, and the combo
            // KeyPress handler passes the character code of '\r', which is 13, the same value as
            // Keys.Return.
            return true;
        }

        private bool IsMustTabKeyProcess(int keyCode)
        {
            // 標準のTAB動作の場合は処理しない
            if (StandardTab == true)
            {
                // With StandardTab, Tab keeps the DataGridView's behaviour and the custom movement
                // is skipped.
                return false;
            }

            // 拡張で処理が無効にされているか
            if (this._isAutomaticTabKey == false)
            {
                return false;
            }

            // コントロールキーかAltキーが押されていたら、Gridで押下されたのではないと判定
            if (My.MyProject.Computer.Keyboard.CtrlKeyDown == true || My.MyProject.Computer.Keyboard.AltKeyDown == true)
            {
                return false;
            }

            // TABキーのチェック
            if (keyCode != (int)Keys.Tab)
            {
                return false;
            }

            // Only a plain or Shift-modified Tab qualifies.
            return true;
        }

        /// <summary>
        /// インタフェイスIControlSearchから該当のコントロールの検索を実行しなければいけない状態か判定します
        /// </summary>
        /// <param name="iSearch"></param>
        /// <param name="keyDownChar"></param>
        /// <returns></returns>
        private bool IsMustControlSearch(IControlSearch iSearch, Keys keyDownChar)
        {
            // 検索実行モード
            if (iSearch.ControlSearchMode == ControlSearchModeList.None)
            {
                // Columns whose search mode is None never search by key.
                return false;
            }

            // フォーム情報
            FormExBase form = this.MyForm();

            // Ctrlキー
            if (My.MyProject.Computer.Keyboard.CtrlKeyDown != form.ControlSearchUseCtrlKey)
            {
                // All three modifier states must equal the form's configuration exactly. Example:
                // if the form asks for Ctrl only, Ctrl plus the search key qualifies, while the
                // key alone or Ctrl+Shift plus the key does not.
                return false;
            }
            // Altキー
            if (My.MyProject.Computer.Keyboard.AltKeyDown != form.ControlSearchUseAltKey)
            {
                return false;
            }
            // Shiftキー
            if (My.MyProject.Computer.Keyboard.ShiftKeyDown != form.ControlSearchUseShiftKey)
            {
                return false;
            }

            // 文字コード
            if (keyDownChar != form.ControlSearchKey)
            {
                // Compared with the KeyCode stored by the KeyDown handler; since the check runs
                // from KeyPress, only keys that also produce a character can trigger a search.
                return false;
            }

            return true;
        }
        private List<int> MyGetCheckedRowIndexs(bool @checked, int colIndex)
        {
            var ret = new List<int>();

            // 行が無い場合は、結果無しで返す
            if (this.RowCount <= 0)
            {
                return ret;
            }

            // 指定列が拡張チェックボックス以外の場合はエラー
            if ((this.Columns[colIndex] is DataGridViewCheckBoxColumnExBase) == false)
            {
                // Other column types raise BaseException before any row is read.
                throw new BaseException("チェック状態の行取得でセルタイプが拡張チェックボックス以外が引き渡されました。", false);
            }

            // カラムを取得
            DataGridViewCheckBoxColumnExBase column = (DataGridViewCheckBoxColumnExBase)this.Columns[colIndex];

            // 全行を走査する
            int i;
            for (i = 0; i <= this.Rows.Count - 1; i += 1)
            {
                // ＮｅｗＲｏｗは対象外
                if (this.Rows[i].IsNewRow == true)
                {
                    continue;
                }

                // チェック状態を判定
                if (@checked == (bool)base[colIndex, i].FormattedValue)
                {
                    // FormattedValue is unboxed as bool, so the column's cells must format to a
                    // bool; hidden rows are included and only the new row is skipped.
                    ret.Add(i);
                }
            }

            return ret;
        }
        /// <summary>
        /// One dictionary per non-new row, in grid order, mapping column name to the value held at
        /// the time of UserModifiedReset.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> _modifiedValue;
        /// <summary>
        /// Target columns are those that are editable, visible and of one of the three extended
        /// input types; UserModifiedReset and UserModified both recompute this list.
        /// </summary>
        private System.Collections.Generic.List<string> GetModifiedTargetColumn()
        {
            var targetColNames = new List<string>();

            int i;
            for (i = 0; i <= this.Columns.Count - 1; i += 1)
            {
                System.Windows.Forms.DataGridViewColumn dc = this.Columns[i];

                // 読み込み専用列は無視
                if (dc.ReadOnly == true)
                {
                    continue;
                }

                // 非表示列は無視
                if (dc.Visible == false)
                {
                    continue;
                }

                // Non-short-circuit | gives the same result as ||; only these three types count.
                if (dc is DataGridViewTextBoxColumnExBase | dc is DataGridViewComboBoxColumnExBase | dc is DataGridViewCheckBoxColumnExBase)
                {
                    targetColNames.Add(dc.Name);
                }
            }

            return targetColNames;
        }

        /// <summary>
        /// Nothing is raised in an empty grid or without a current cell; the row index itself is
        /// not range-checked.
        /// </summary>
        private void RaiseUserRowSelectEvent(int row)
        {
            if (this.Rows.Count >= 1 && this.CurrentCell is not null)
            {
                var ev = new UserRowSelectEventArgs(this.Rows[row]);
                if (this.UserRowSelectEvent is not null)
                {
                    this.UserRowSelectEvent(this, ev);
                }
            }
        }

        /// <summary>
        /// Any answer other than No counts as consent, and with IsRowDeleteMsg false no question is
        /// shown.
        /// </summary>
        private bool RowDeleteMsg()
        {
            // 削除確認メッセージでNoが選択された場合はFalse
            if (this._isRowDeleteMsg && MessageBoxExBase.ShowQues("指定された行を削除してもよろしいですか？", !this._isRowDeleteMsgBtnYes) == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region "Private - ユーザー操作(UserModified)"
        [Browsable(false)]
        public bool UserModified
        {
            // A disabled, hidden or read-only grid never reports modifications.
            get
            {
                // 強制不可の場合はＦａｌｓｅ
                if (this.Enabled == false || this.Visible == false || this.ReadOnly == true)
                {
                    return false;
                }

                // 検査対象のカラム一覧
                List<string> keys = this.GetModifiedTargetColumn();
                // Without target columns there is nothing to compare.
                if (keys.Count == 0)
                {
                    return false;
                }

                // ＮＥＷＲＯＷの数を考慮する
                int newCount = 0;
                // A new row is assumed whenever AllowUserToAddRows is true, matching how the
                // snapshot skips it.
                if (this.AllowUserToAddRows == true)
                {
                    newCount = 1;
                }

                // 初期化値とGridの行数が一致しない場合は、変更がある
                if (this._modifiedValue.Count != this.Rows.Count - newCount)
                {
                    // Any row added or removed since the snapshot counts as a change, whatever the
                    // values.
                    return true;
                }

                int i;
                // Rows are compared by position, so reordering rows with different values counts
                // as a change.
                for (i = 0; i <= this.Rows.Count - newCount - 1; i += 1)
                {
                    Dictionary<string, object> row = this._modifiedValue[i];

                    // 行情報を全走査
                    foreach (string item in keys)
                    {
                        // グリッドの値と保存値を比較する (nullはEquals利用不可のため別判定)
                        object item1 = base[item, i].Value;
                        // The target columns are recomputed here and must match those used at
                        // UserModifiedReset; a column that has since become editable or visible
                        // has no key in the snapshot, and the lookup throws KeyNotFoundException.
                        object item2 = row[item];

                        // 両方Nullは一致
                        if (item1 is null && item2 is null)
                        {
                            continue;
                        }

                        // With one side null, an empty string on the other side counts as equal,
                        // so null in the snapshot against "" in the cell, or the reverse, is not a
                        // change.
                        if (item1 is null || item2 is null)
                        {
                            // 空文字とNullは同一とみなす
                            if (item1 is string && string.IsNullOrEmpty(System.Convert.ToString(item1)))
                            {
                                continue;
                            }
                            if (item2 is string && string.IsNullOrEmpty(System.Convert.ToString(item2)))
                            {
                                continue;
                            }

                            return true;
                        }

                        // Equals compares type too, so a snapshot int 1 against a cell string "1"
                        // counts as a change.
                        if (item1.Equals(item2) == false)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        // 既存状態を保存
        public void UserModifiedReset()
        {
            // The snapshot is emptied first, so a reset while disabled, hidden or read-only leaves
            // it empty.
            this._modifiedValue = new List<Dictionary<string, object>>();

            // 強制不可の場合はスキップ
            if (this.Enabled == false)
            {
                return;
            }
            if (this.Visible == false)
            {
                return;
            }
            if (this.ReadOnly == true)
            {
                return;
            }

            // 検査対象のカラム一覧
            List<string> keys = this.GetModifiedTargetColumn();
            if (keys.Count == 0)
            {
                return;
            }

            int i;
            for (i = 0; i <= this.Rows.Count - 1; i += 1)
            {
                if (this.Rows[i].IsNewRow == true)
                {
                    continue;
                }

                // 行のチェック
                var row = new Dictionary<string, object>();

                // 行情報を全走査
                foreach (string item in keys)
                {
                    row.Add(item, base[item, i].Value);
                }

                this._modifiedValue.Add(row);
            }
        }
        #endregion
        #region "Protected Friend - ユーザー操作(セルエラー入力)"
        protected internal void OnCellUserEditError(CellUserEditErrorEventArgs e)
        {
            if (this.CellUserEditErrorEvent is not null)
            {
                this.CellUserEditErrorEvent(this, e);
            }
        }
        #endregion
        #region "Protected - 押下されたキーでセル移動のそれぞれの文字を判定する 2005.12.12 - 抜粋"

        protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                if (this.RowCount > 0 && this._runErrorCheck != ControlErrorCheckMode.NoCheck)
                {
                    // 入力のENTERキーかTABキーの移動を制御する
                    if (IsMustEnterKeyProcess((int)(keyData & Keys.KeyCode)) || IsMustTabKeyProcess((int)(keyData & Keys.KeyCode)))
                    {
                        // 最終行が新規行で、テキストボックスの値が空の場合
                        if (Rows[_editRowIndex].IsNewRow && EditingControl is not null && string.IsNullOrEmpty(EditingControl.Text) == true)
                        {
                            if (SharedKeyboard.ShiftKeyDown() == true)
                            {
                                // ｼﾌﾄが押下されている場合は、前コントロールに移動
                                try
                                {
                                    this.EndEdit();
                                }
                                catch (System.InvalidOperationException)
                                {
                                    // 処理を終了したら、編集モードに入っている可能性がある

                                }
                                this.SelectBackCell();
                            }
                            else
                            {

                                // ｼﾌﾄが押下されてない場合は、次コントロールに移動
                                if (this.IsNewRowNextControl == true)
                                {
                                    // NewRowで空行のままEnterを押下した場合は次コントロールへ移動する
                                    // NewRowの時は、AllowUserToAddRows = False 指定で解除しても可能(Addしなくした場合) 

                                    try
                                    {

                                        this.EndEdit();
                                    }

                                    catch (System.InvalidOperationException)
                                    {
                                        // 処理を終了したら、編集モードに入っている可能性がある

                                    }
                                    try
                                    {
                                        this.FindForm().SelectNextControl(this, true, true, true, true);
                                    }
                                    catch (System.InvalidOperationException)
                                    {
                                        // 処理を終了したら、編集モードに入っている可能性がある
                                    }
                                }
                            }

                        }
                        else
                        {
                            object chkVal = CurrentCell.Value;
                            if (this.EditingControl is not null && this.EditingControl is ComboBox)
                            {
                                ComboBox cb = (ComboBox)this.EditingControl;
                                if (cb.DropDownStyle != ComboBoxStyle.DropDownList)
                                {
                                    chkVal = cb.Text;
                                }
                            }

                            try
                            {
                                this.EndEdit();
                            }

                            catch (System.InvalidOperationException)
                            {
                                // 処理を終了したら、編集モードに入っている可能性がある

                                return true;
                            }


                            if (_runErrorCheck == ControlErrorCheckMode.AllCheck)
                            {
                                if (!ErrorCheckCell(this.CurrentCellAddress.X, this.CurrentCellAddress.Y, chkVal, true))
                                {
                                    // エラーメッセージ出力
                                    var e = new CellUserEditErrorEventArgs(this.CurrentCell);
                                    if (this.CellUserEditErrorEvent is not null)
                                    {
                                        this.CellUserEditErrorEvent(this, e);
                                    }

                                    // エラーのため終了
                                    return true;
                                }
                            }
                            // ｼﾌﾄが押下されている場合と押下されていない場合の遷移
                            if (SharedKeyboard.ShiftKeyDown() == true)
                            {
                                SelectBackCell();
                            }
                            else
                            {
                                SelectNextCell();
                            }

                        }
                        return true;
                    }
                }
                return base.ProcessDialogKey(keyData);
            }

            finally
            {
                // マウスポインタを戻す
                if (System.Windows.Forms.Cursor.Current is null)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

            }
        }
        #endregion
        #region "Protected - 押下されたキーでイベントを実行する 2005.12.13"

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // OnRowEnterのイベントを設定していないため、行移動イベント相当のイベントを呼出す
            if (this.IsMustEnterKeyProcess(((int)e.KeyCode)) && this.CurrentRow is not null)
            {
                this.RaiseUserRowSelectEvent(this.CurrentRow.Index);
            }

            // 入力のENTERキーかTABキーの移動を制御する
            if (this.IsMustEnterKeyProcess(((int)e.KeyCode)) || this.IsMustTabKeyProcess(((int)e.KeyCode)))
            {
                // 最大行数を超過した場合の遷移
                Point p = this.CurrentCellAddress;
                if (p.Y + 1 > this.MaxEditRows & this.MaxEditRows != 0)
                {
                    if (SharedKeyboard.ShiftKeyDown() == true)
                    {
                        // ｼﾌﾄが押下されている場合は、前コントロールに移動
                        this.SelectBackCell();
                    }
                    else
                    {
                        // ｼﾌﾄが押下されてない場合は、次コントロールに移動
                        if (this.IsNewRowNextControl == true)
                        {
                            try
                            {

                                this.FindForm().SelectNextControl(this, true, true, true, true);
                            }

                            catch (System.InvalidOperationException)
                            {
                                // 処理を終了したら、編集モードに入っている可能性がある

                            }
                        }
                    }
                    return true;
                }

                // Enter押下の場合は、設定に応じて編集状態にする

                // 設定が許可されていて、テキストボックス又はコンボボックス対象時
                if (e.KeyCode == Keys.Return && this._isBeginEditKeyPressEnter == true && this.IsCellEdit() == true && (Columns[CurrentCellAddress.X] is DataGridViewTextBoxColumnExBase || this.Columns[this.CurrentCellAddress.X] is DataGridViewComboBoxColumnExBase))
                {
                    base.BeginEdit(true);
                    return true;
                }

                // ｼﾌﾄが押下されている場合と押下されていない場合の遷移
                if (SharedKeyboard.ShiftKeyDown() == true)
                {
                    SelectBackCell();
                }
                else
                {
                    SelectNextCell();
                }
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }
        #endregion
        #region "Protected - 編集開始／終了の前後の処理 2005.12.12 - 抜粋"

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // 編集位置の保存
            _editRowIndex = e.RowIndex;
            _editColIndex = e.ColumnIndex;

            // 最大入力行を超過した場合の遷移
            if (this.MaxEditRows >= 1 && this.RowCount >= this.MaxEditRows + 1 && e.RowIndex >= this.RowCount - 1)
            {
                // 編集を抜ける
                e.Cancel = true;
                return;
            }

            // テキストボックス
            if (this.Columns[e.ColumnIndex] is DataGridViewTextBoxColumnExBase)
            {
                DataGridViewTextBoxColumnExBase txtCol = (DataGridViewTextBoxColumnExBase)this.Columns[e.ColumnIndex];
                SetMaxLengthBeginEdit(txtCol, e.ColumnIndex, e.RowIndex);
                AutoFormatEnter(txtCol, e.ColumnIndex, e.RowIndex);
            }
            // コンボボックス
            else if (this.Columns[e.ColumnIndex] is DataGridViewComboBoxColumnExBase)
            {
                var col = (DataGridViewComboBoxColumnExBase)this.Columns[e.ColumnIndex];
                if (col.DataSource is BindingSource)
                {
                    var bs = (BindingSource)col.DataSource;
                    bs.Position = 0;
                }
            }

            // ここからイベント開始
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            // テキストボックス
            if (this.Columns[e.ColumnIndex] is DataGridViewTextBoxColumnExBase && base[e.ColumnIndex, e.RowIndex].Value is not null)
            {
                DataGridViewTextBoxColumnExBase txtCol = (DataGridViewTextBoxColumnExBase)this.Columns[e.ColumnIndex];

                // 編集情報がNullの場合があるテキストボックスの場合 2011.01.26
                string txt = this[e.ColumnIndex, e.RowIndex];

                SetMaxLengthEndEdit(txtCol, e.ColumnIndex, e.RowIndex);
                if (txtCol.IsMaxLengthSJis == true && SharedString.GetByteCount(txt) > txtCol.MaxInputLength)
                {
                    base[e.ColumnIndex, e.RowIndex].Value = SharedString.ByteSubString(txt, txtCol.MaxInputLength);
                }
                AutoFormatLeave(txtCol, e.ColumnIndex, e.RowIndex);

                // テキスト変更に紐づく編集終了後のコンボ紐づけ処理
                this.ExcuteCellLinkTextToCombo(e.ColumnIndex, e.RowIndex);
            }

            if (this.IsCurrentRowDirty == true)
            {
                // 表示行の修正がされる場合は、行変更のインフラを動作させる
                this.FindForm().Validate();
            }

            // ここからイベント開始
            base.OnCellEndEdit(e);
        }
        #endregion
        #region "Protected - 編集可能セルのイベント 2005.12.12 - 抜粋"

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // テキストコントロール
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl txt = (DataGridViewTextBoxEditingControl)e.Control;
                txt.KeyDown -= EditingControlKeyDownForTextBox;
                txt.KeyDown += EditingControlKeyDownForTextBox;
                txt.KeyPress -= EditingControlKeyPressForTextBox;
                txt.KeyPress += EditingControlKeyPressForTextBox;
                txt.TextChanged -= EditingControlTextChangedForTextBox;
                txt.TextChanged += EditingControlTextChangedForTextBox;

                // カラムによってＩＭＥの設定
                if (this.Columns[this.CurrentCellAddress.X] is DataGridViewTextBoxColumnExBase)
                {
                    txt.ImeMode = ((DataGridViewTextBoxColumnExBase)this.Columns[this.CurrentCellAddress.X]).ImeMode;
                }
            }
            // コンボボックスコントロール
            else if (e.Control is DataGridViewComboBoxEditingControl && this.Columns[this.CurrentCellAddress.X] is DataGridViewComboBoxColumnExBase)
            {

                DataGridViewComboBoxColumnExBase col = (DataGridViewComboBoxColumnExBase)this.Columns[this.CurrentCellAddress.X];
                var cbx = (DataGridViewComboBoxEditingControl)e.Control;

                // コンボタイプをセットする
                cbx.DropDownStyle = col.DropDownStyle;

                // 色を考えて、通常描画をセットしておく
                cbx.DrawMode = DrawMode.Normal;

                // 複数列の場合には、色を合わせて描画を行う
                if (col.IsMultiColumn == true)
                {
                    cbx.DrawMode = DrawMode.OwnerDrawFixed;

                    // 全列の番号から幅を取得する
                    int allWidth = 0;
                    foreach (var item in this.GetMultiColumnSettingList(col))
                    {
                        allWidth += item.DisplayWidth;
                    }

                    // コンボボックス表示の再設定
                    col.DropDownWidth = allWidth;
                }

                // 値がない場合はコンボボックスを未選択にする
                if (this._isResetComboSelectIndex == true && this.CurrentCell is not null)
                {
                    if (this.CurrentCell.Value is null)
                    {
                        ((ComboBox)cbx).SelectedIndex = -1;
                    }
                }

                // 独自に描画を実装
                cbx.DrawItem -= EditingControlDrawItemForComboBox;
                cbx.DrawItem += EditingControlDrawItemForComboBox;
                cbx.KeyDown -= EditingControlKeyDownForComboBox;
                cbx.KeyDown += EditingControlKeyDownForComboBox;
                cbx.KeyPress -= EditingControlKeyPressForComboBox;
                cbx.KeyPress += EditingControlKeyPressForComboBox;

                // ドロップダウンリストで指定がない場合の処理
                if (col.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    // コンボ自身の設定
                    if (col.AutoComplete == true)
                    {
                        var sb = new System.Text.StringBuilder();
                        sb.Append("DropDownList以外が選択されたコンボボックス形式の列には、AutoComplete=Falseを指定してください。").AppendLine();
                        sb.Append("列名(物理)：" + col.Name).AppendLine();
                        sb.Append("列名(論理)：" + col.HeaderText);
                        throw new Exception(sb.ToString());
                    }

                    // 値変更の設定
                    cbx.TextChanged -= EditingControlTextChangedForComboBox;
                    cbx.TextChanged += EditingControlTextChangedForComboBox;
                }
            }

            // ここからイベント開始
            base.OnEditingControlShowing(e);
        }




        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            if (this._cellEnterForceNoEdit == false && this.FindForm().ActiveControl is not null && this.FindForm().ActiveControl.Name == this.Name && this.IsCellEdit(e.ColumnIndex, e.RowIndex) == true)
            {
                // テキストボックスの場合
                if (this.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn && this._isBeginEditOnEnter == true)
                {
                    this.BeginEdit(true);
                }
                // コンボボックスの場合
                else if (this.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                {
                    this.BeginEdit(true);

                    if (this.EditingControl is not null && this.EditingControl is DataGridViewComboBoxEditingControl && this.IsEnterComboDropDown == true)
                    {
                        DataGridViewComboBoxEditingControl cbx = (DataGridViewComboBoxEditingControl)this.EditingControl;
                        // GridのドロップダウンはComboのDroppedDownイベントが発生しないため
                        // ドロップダウンさせたときに行うイベントをここで補完しておく必要がある。

                        cbx.DroppedDown = true;
                    }
                }
            }

            // ここからイベント開始
            base.OnCellEnter(e);
        }






        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // ComboのデータバインドはIndex=-1でセット出来ずエラーが発生するため回避する
            if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
            {
                if (this.Columns[e.ColumnIndex] is DataGridViewComboBoxColumnExBase)
                {
                    var chgCell = base[e.ColumnIndex, e.RowIndex];
                    chgCell.Value = null;
                    e.Cancel = false;
                    this.MyErrorCheckCell(e.ColumnIndex, e.RowIndex, chgCell.Value);
                }
                else
                {
                    base.OnDataError(displayErrorDialogIfNoHandler, e);
                }
            }
            else
            {
                base.OnDataError(displayErrorDialogIfNoHandler, e);
            }
        }
        #endregion
        #region "Protected - データ変更に対する入出カスタマイズ"

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // テキストボックス
            if (e.ColumnIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewTextBoxColumnExBase)
            {
                // カラム設定
                DataGridViewTextBoxColumnExBase txtCol = (DataGridViewTextBoxColumnExBase)this.Columns[e.ColumnIndex];

                // 自動フォーマット
                DataGridViewTextBoxColumnExBase.AutoFormatList autoFormat = txtCol.IsAutoFormat;

                // 数値
                if (autoFormat == DataGridViewTextBoxColumnExBase.AutoFormatList.Numeric && e.Value is not null)
                {
                    // 現在のセル位置と入力中の場所が同じなら編集中のため、カンマを外す 2011.11.24
                    if (this.CurrentCell is not null && this.IsCurrentCellInEditMode && this.CurrentCell.Equals(base[e.ColumnIndex, e.RowIndex]))
                    {
                        e.Value = ((string)e.Value).Replace(",", "");
                        e.FormattingApplied = true;
                    }
                    else
                    {
                        decimal val;

                        if (decimal.TryParse(System.Convert.ToString(e.Value), out val) == true)
                        {
                            var nf = new System.Text.StringBuilder();
                            nf.Append("#,##0");
                            // 小数部の桁数指定がある場合
                            if (txtCol.MaxNumericSyosu > 0)
                            {
                                nf.Append(".").Append("".PadRight(txtCol.MaxNumericSyosu, '0')).Append("##########");
                            }
                            else
                            {
                                if (System.Convert.ToString(e.Value).IndexOf(".") > -1)
                                {
                                    nf.Append(".0##########");
                                }
                            }

                            e.Value = val.ToString(nf.ToString());
                            e.FormattingApplied = true;
                        }
                    }
                }
            }
            // 通常
            base.OnCellFormatting(e);
        }
        #endregion
        #region "Protected - セルの描画処理"

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // フォーカス表示を変更する場合に利用する2007.04.10
            bool isAfterBase = false;
            if (this._drawFocusLine == false)
            {
                e.Paint(e.ClipBounds, e.PaintParts & (~DataGridViewPaintParts.Focus));
                isAfterBase = true;
            }

            // 左固定列の行番号を表示する場合
            if (this.DrawHeaderSeq != DataGridViewExBase.DrawHeaderSeqList.None && e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                // 既存の描画を実施
                if (!isAfterBase)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    isAfterBase = true;
                }

                System.Drawing.Rectangle rect = e.CellBounds;
                rect.Inflate(-7, -2);

                // 表示書式を取得
                string drawSeqStr = "( {0} )";
                if (this._drawHeaderSeqFormatString.IndexOf("{0}") >= 0)
                {
                    drawSeqStr = this._drawHeaderSeqFormatString;
                }

                switch (this._drawHeaderSeq)
                {
                    case DrawHeaderSeqList.None:
                        break;

                    case DrawHeaderSeqList.RowNumber:
                        {
                            drawSeqStr = string.Format(drawSeqStr, (e.RowIndex + 1).ToString().PadLeft(4, '0'));
                            break;
                        }

                    case DrawHeaderSeqList.RowNumberUnFormat:
                        {
                            drawSeqStr = string.Format(drawSeqStr, (e.RowIndex + 1).ToString());
                            break;
                        }
                }

                // 描画実施
                TextRenderer.DrawText(e.Graphics, drawSeqStr, e.CellStyle.Font, rect, e.CellStyle.ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }


            // 列ヘッダの描画
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                // 既存の描画を実施
                if (!isAfterBase)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    isAfterBase = true;
                }

                // 必須入力・検索アイコンの描画フラグ
                bool useSetting1 = false;
                bool useSetting2 = false;

                // コンボ
                if (this.Columns[e.ColumnIndex] is DataGridViewComboBoxColumnExBase)
                {
                    DataGridViewComboBoxColumnExBase col = (DataGridViewComboBoxColumnExBase)this.Columns[e.ColumnIndex];

                    if (col.IsMustSelect == true)
                    {
                        useSetting1 = true;
                    }

                    switch (col.ShowSearchIcon)
                    {
                        case DataGridViewColumnShowSearchIcon.Auto:
                            {
                                if (col.ControlSearchMode != ControlSearchModeList.None)
                                {
                                    useSetting2 = true;
                                }

                                break;
                            }
                        case DataGridViewColumnShowSearchIcon.Show:
                            {
                                useSetting2 = true;
                                break;
                            }
                    }
                }
                // テキストボックス
                else if (this.Columns[e.ColumnIndex] is DataGridViewTextBoxColumnExBase)
                {
                    DataGridViewTextBoxColumnExBase col = (DataGridViewTextBoxColumnExBase)this.Columns[e.ColumnIndex];

                    if (col.IsMustInput == true)
                    {
                        useSetting1 = true;
                    }

                    switch (col.ShowSearchIcon)
                    {
                        case DataGridViewColumnShowSearchIcon.Auto:
                            {
                                // 検査実施
                                if (col.ControlSearchMode != ControlSearchModeList.None)
                                {
                                    useSetting2 = true;
                                }

                                break;
                            }
                        case DataGridViewColumnShowSearchIcon.Show:
                            {
                                useSetting2 = true;
                                break;
                            }
                    }
                }

                // 必須入力の場合は背景を描画
                if (this._drawMustInputHeader == true && useSetting1 == true)
                {
                    using (var brush = new SolidBrush(Color.FromArgb(30, this._drawMustInputHeaderColor)))
                    {
                        e.Graphics.FillRectangle(brush, e.CellBounds);
                    }
                }

                // 検索アイコンの描画を実行するかどうか
                if (useSetting2)
                {
                    using (Image img = this.GetSearchIcon())
                    {
                        Point pnt = this.GetDrawSearchIconPoint(e.CellBounds);
                        if (this.Enabled == true && this.Columns[e.ColumnIndex].ReadOnly == false)
                        {
                            e.Graphics.DrawImage(img, pnt);
                        }
                        else
                        {
                            ControlPaint.DrawImageDisabled(e.Graphics, img, pnt.X, pnt.Y, Color.Silver);
                        }
                    }
                }
            }

            if (isAfterBase)
            {
                e.Handled = true;
            }

            // ここからイベント開始
            base.OnCellPainting(e);
        }
        #endregion
        #region "public - DataSource"

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);

            // Gridに表示行が変更になったことを通知
            this.ExcuteCellLinkTextToComboRefresh();

            // 先頭可変セルを特定
            this.SelectTopCell();
        }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // バインドの情報がBindingSourceの場合はイベントを無効に
                if (base.DataSource is BindingSource)
                {
                    ((BindingSource)base.DataSource).DataSourceChanged -= BindingSourceDataSourceChanged;
                }

                base.DataSource = value;

                // 新たに値をセットする時はイベントを設定 /// DesignTimeだとここで落ちるため除外 2008.2.11
                if (value is not null && base.DataSource is BindingSource)
                {
                    ((BindingSource)base.DataSource).DataSourceChanged += BindingSourceDataSourceChanged;
                }
            }
        }
        #endregion
        #region "Protected - グリッドのイベント（拡張したセルの状態）"

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
            {
                this.RaiseUserRowSelectEvent(e.RowIndex);
            }

            // ここからイベント開始
            base.OnCellDoubleClick(e);
        }

        protected override void OnRowHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // 編集に入っている場合は編集を抜ける
            if (this.CurrentCell is not null && this.CurrentCell.IsInEditMode == true)
            {
                this.EndEdit();
            }

            // ここからイベント開始
            base.OnRowHeaderMouseClick(e);
        }

        protected override void OnUserDeletingRow(DataGridViewRowCancelEventArgs e)
        {
            // フォームのイベントを呼び出し
            var ev = new UserPreDeletingRowEventArgs(e.Row);
            if (this.UserPreDeletingRowEvent is not null)
            {
                this.UserPreDeletingRowEvent(this, ev);
            }
            e.Cancel = ev.Cancel;

            // 確認メッセージ
            if (e.Cancel == false && this.RowDeleteMsg() == false)
            {
                e.Cancel = true;
            }

            // ここからイベント開始
            base.OnUserDeletingRow(e);

            if (e.Cancel == true)
            {
                return;
            }

            // 最後の１行を削除する場合以外は、セルの移動設定を抑止
            if (!(this.Rows.Count == 2 && this.AllowUserToAddRows == true))
            {
                this._cellEnterForceNoEdit = true;
            }
        }

        protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
        {
            try
            {
                // 行を再選択
                if (this.CurrentRow is not null && this.CurrentRow.IsNewRow == false)
                {
                    this.CurrentRow.Selected = true;
                }
            }
            finally
            {
                this._cellEnterForceNoEdit = false;
            }

            // ここからイベント開始
            base.OnUserDeletedRow(e);
        }

        #endregion

        #region "列ヘッダの検査"
        private void DataGridViewExBase_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (this.CurrentCell is null)
            {
                return;
            }

            DataGridViewCell crt = this.CurrentCell;

            // 列ヘッダ部以外のクリックの場合は、列の検査を抜ける
            if (e.RowIndex >= 0)
            {
                return;
            }

            // 選択列ＩＮＤＥＸが無い場合は除外
            if (e.ColumnIndex < 0)
            {
                return;
            }

            // カレントセルの列以外のヘッダの場合は対象外
            if (crt.ColumnIndex != e.ColumnIndex)
            {
                return;
            }

            if (crt.ReadOnly == false)
            {

                // 列の表示状態を検査
                if (crt.Visible == false)
                {
                    return;
                }

                // 検索に対応していない列は対象外
                if ((this.Columns[e.ColumnIndex] is IControlSearch) == false)
                {
                    return;
                }

                // 検査対象列を取得
                IControlSearch iSr = (IControlSearch)this.Columns[e.ColumnIndex];

                // 検査対象の実行モードがない場合
                if (iSr.ControlSearchMode == ControlSearchModeList.None)
                {
                    // 抜ける
                    return;
                }

                // 強制追加行の入力処理 2009.1.24
                if (this.MaxEditRows >= 1 && this.RowCount >= this.MaxEditRows + 1)
                {
                    if (this.CurrentCell.RowIndex >= this.RowCount - 1)
                    {
                        return;
                    }
                }

                // 検索アイコンがマウスクリックされたかを検査
                if (this.IsClickSearchIcon(e) == false)
                {
                    return;
                }

                // 検索処理の実行を通知
                iSr.ControlSearchExcute();
            }
        }
        #endregion




        #region "Private - オーバーライド(イベントハンドラ)"
        private void EditingControlKeyDownForTextBox(object sender, KeyEventArgs e)
        {
            this._editTextKeyDownChar = e.KeyCode;
        }

        /// <summary>
        /// すべてのキー押下に反応するよう実装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void EditingControlKeyPressForTextBox(object sender, KeyPressEventArgs e)
        {
            if ((this.Columns[this.CurrentCell.ColumnIndex] is DataGridViewTextBoxColumnExBase) == false)
            {
                return;
            }

            var col = (DataGridViewTextBoxColumnExBase)this.Columns[this.CurrentCell.ColumnIndex];
            var txt = (TextBox)sender;

            // ＩＣｏｎｔｒｏｌＳｅａｒｃｈの判定
            if (col is IControlSearch)
            {
                var iSearch = (IControlSearch)col;
                if (this.IsMustControlSearch(iSearch, this._editTextKeyDownChar))
                {
                    // 編集を抜けて検索を実行
                    this.EndEdit();
                    iSearch.ControlSearchExcute();

                    // ハンドルイベントを終了
                    e.Handled = true;
                    return;
                }
            }

            // 文字の検査を行う前に最大長の判定を実行
            if (SharedControl.MaxLengthSJisKeyPress(txt.Text, col.MaxInputLength, txt.SelectedText, e, col.IsMaxLengthSJis) == true)
            {
                return;
            }
            if (this.ErrorCheckKeyPressForTextBox(e, col) == true)
            {
                e.Handled = true;
                return;
            }

            // 入力最大文字で次欄に移動
            this.MaxLengthAutoMove(col, txt, e);
        }

        private void MaxLengthAutoMove(DataGridViewTextBoxColumnExBase col, TextBox txt, KeyPressEventArgs e)
        {
            // システムキーの場合は対象外
            if (SharedControl.IsKeyPressSystemKey(e) == true)
            {
                return;
            }

            // オプション属性なので抜ける
            if (col.IsMaxLengthAutoMove == false)
            {
                return;
            }

            var byteCount = SharedString.GetByteCount(txt.Text) + SharedString.GetByteCount(System.Convert.ToString(e.KeyChar)) - SharedString.GetByteCount(txt.SelectedText);
            if (byteCount != col.MaxInputLength)
            {
                return;
            }

            // キー入力をこちらで処理する
            e.Handled = true;

            // 選択文字列の有無で入力方法を切り替える
            if (txt.SelectedText.Length == 0)
            {
                // 反転した文字列がない場合は、追加
                txt.Text = txt.Text.Insert(txt.SelectionStart, System.Convert.ToString(e.KeyChar));
            }
            else
            {
                // そうでない場合上書きをする
                var sb = new System.Text.StringBuilder();

                // 先頭から選択開始位置まで追加
                if (txt.SelectionStart > 0)
                {
                    sb.Append(txt.Text.Substring(0, txt.SelectionStart));
                }

                // 次の文字を追加
                sb.Append(e.KeyChar);

                // 選択開始と選択の幅を加算した場所が、全体の長さではない場合は
                // 選択開始から選択幅を加算した位置から後ろを追加
                if (txt.SelectionStart + txt.SelectionLength < txt.TextLength)
                {
                    sb.Append(txt.Text.Substring(txt.SelectionStart + txt.SelectionLength));
                }

                txt.Text = sb.ToString();

            }

            try
            {
                this.EndEdit();
            }
            catch (System.InvalidOperationException)
            {
                // 処理を終了したら、編集モードに入っている可能性がある

            }
            if (this._runErrorCheck == ControlErrorCheckMode.AllCheck)
            {
                if (!this.ErrorCheckCell(this.CurrentCellAddress.X, this.CurrentCellAddress.Y, this.CurrentCell.Value, true))
                {
                    return;
                }

            }
            // 次欄に移動
            this.SelectNextCell();
        }

        private void EditingControlTextChangedForTextBox(object sender, EventArgs e)
        {
            if ((this.Columns[this.CurrentCell.ColumnIndex] is DataGridViewTextBoxColumnExBase) == false)
            {
                return;
            }

            var col = (DataGridViewTextBoxColumnExBase)this.Columns[this.CurrentCell.ColumnIndex];
            var txt = (TextBox)sender;

            // 最大長の制御
            this.MaxLengthTextChangedForTextBox(col, txt);

            // キャスト
            this.AutoCastTextChangedForTextBox(col, txt);
        }

        private bool ErrorCheckKeyPressForTextBox(KeyPressEventArgs e, DataGridViewTextBoxColumnExBase col)
        {
            // エラーチェックなしならＯＫ
            if (col.ErrorCheckType == DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.None)
            {
                return false;
            }

            // ＢＡＣＫＳＰＡＣＥの場合はＯＫ
            if (SharedControl.IsKeyPressSystemKey(e) == true)
            {
                return false;
            }

            // 押下したキー情報
            char wkC = e.KeyChar;
            string wkStr;
            wkStr = wkC.ToString();

            // クラスの種類に応じてチェック
            switch (col.ErrorCheckType)
            {
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.None: // 処理なし
                    {
                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric: // 半角数値のみ
                    {
                        if (SharedCheck.IsNumeric(wkStr) == false)
                        {
                            return true;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NumericFloat: // 符号・小数点を含む数値（設定による）
                    {
                        // 半角数値なら、次の処理へ
                        if (System.Text.RegularExpressions.Regex.IsMatch(wkStr, "^[0-9]$") == true)
                        {
                        }
                        // マイナス対応
                        else if (col.IsNumericMinus == true && wkStr == "-")
                        {
                        }
                        // 小数点対応
                        else if (col.MaxNumericSyosu > 0 && wkStr == ".")
                        {
                        }
                        else
                        {
                            return true;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Narrow: // 半角文字
                    {

                        // 一応キャスト
                        string afterStr = wkStr;
                        if (col.IsAutoCast == true)
                        {
                            afterStr = Strings.StrConv(wkStr, VbStrConv.Narrow, 0);
                        }

                        // チェック
                        if (SharedCheck.IsNarrowChar(afterStr) == false)
                        {
                            return true;
                        }

                        // 自動キャストした文字を入力
                        if (wkStr != afterStr)
                        {
                            e.KeyChar = char.Parse(afterStr);
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowLower: // 半角英字小文字
                    {
                        // 一応キャスト
                        string afterStr = wkStr;
                        if (col.IsAutoCast == true)
                        {
                            afterStr = Strings.StrConv(Strings.StrConv(wkStr, VbStrConv.Narrow, 0), VbStrConv.Lowercase, 0);
                        }

                        if (SharedCheck.IsNarrowChar(afterStr) == false | SharedCheck.IsLowerChar(afterStr) == false)
                        {
                            return true;
                        }

                        // 自動キャストした文字を入力
                        if (wkStr != afterStr)
                        {
                            e.KeyChar = char.Parse(afterStr);
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowUpper: // 半角英字大文字
                    {

                        // 一応キャスト
                        string afterStr = wkStr;
                        if (col.IsAutoCast == true)
                        {
                            afterStr = Strings.StrConv(Strings.StrConv(wkStr, VbStrConv.Narrow, 0), VbStrConv.Uppercase, 0);
                        }

                        if (SharedCheck.IsNarrowChar(afterStr) == false | SharedCheck.IsUpperChar(afterStr) == false)
                        {
                            return true;
                        }

                        // 自動キャストした文字を入力
                        if (wkStr != afterStr)
                        {
                            e.KeyChar = char.Parse(afterStr);
                        }

                        break;
                    }
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateLongUf: // 年月日／日付前提
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateShortUf: // 年月／日付前提
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateLongNoCentUf: // 年月日／日付前提
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateUmdUf: // 月日／日付前提
                    {
                        // 日付は数値のみ入力可
                        if (SharedCheck.IsNumeric(wkStr) == false)
                        {
                            return true;
                        }

                        break;
                    }
            }

            return false;
        }

        private bool MaxLengthTextChangedForTextBox(DataGridViewTextBoxColumnExBase col, TextBox src)
        {
            // 属性の値が指定されていない場合は抜ける
            if (col.IsMaxLengthSJis == false)
            {
                return false;
            }

            // テキストの変更でバイト数を超過する場合があるため、チェックを行う
            if (SharedString.GetByteCount(src.Text) > col.MaxInputLength)
            {
                // テキストが長い場合（ＩＭＥからの入力をキー押下で止めることは困難だったため、変更時に対処）
                // 現在入力位置を保存
                int crtPoint = src.SelectionStart;

                // 文字超過のため文字カット
                src.Text = SharedString.ByteSubString(src.Text, col.MaxInputLength);

                // 現在位置の復元
                if (0 <= crtPoint & crtPoint <= col.MaxInputLength)
                {
                    src.SelectionStart = crtPoint;
                }
                else
                {
                    src.SelectionStart = col.MaxInputLength;
                }

                return true;
            }

            return false;
        }

        private void AutoCastTextChangedForTextBox(DataGridViewTextBoxColumnExBase col, TextBox src)
        {
            // 属性の値が指定されていない場合は抜ける
            if (col.IsAutoCast == false)
            {
                return;
            }

            // 入力文字を一応キャスト
            string postData = src.Text;
            switch (col.ErrorCheckType)
            {
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NumericFloat:
                    {
                        // オートキャスト対象外
                        break;
                    }
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Narrow:
                    {
                        postData = Strings.StrConv(postData, VbStrConv.Narrow, 0);
                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowLower:
                    {
                        postData = Strings.StrConv(Strings.StrConv(postData, VbStrConv.Narrow, 0), VbStrConv.Lowercase, 0);
                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowUpper:
                    {
                        postData = Strings.StrConv(Strings.StrConv(postData, VbStrConv.Narrow, 0), VbStrConv.Uppercase, 0);
                        break;
                    }

                default:
                    {
                        // オートキャスト対象外
                        return;
                    }
            }

            // 文字変更がない場合は抜ける
            if (src.Text == postData)
            {
                return;
            }

            // 現在入力位置を保存
            int crtPoint = src.SelectionStart;

            // 判定された形式の文字列で再設定
            src.Text = postData;

            // 現在位置の復元
            if (0 <= crtPoint & crtPoint <= col.MaxInputLength)
            {
                src.SelectionStart = crtPoint;
            }
            else
            {
                src.SelectionStart = col.MaxInputLength;
            }
        }
        #endregion

        #region "IIDataGridViewCon"
        private void EditingControlKeyDownForComboBox(object sender, KeyEventArgs e)
        {
            this._editComboKeyDownChar = e.KeyCode;
        }




        private void EditingControlKeyPressForComboBox(object sender, KeyPressEventArgs e)
        {
            // カラム
            System.Windows.Forms.DataGridViewColumn col = this.Columns[this.CurrentCellAddress.X];

            // ＩＣｏｎｔｒｏｌＳｅａｒｃｈの判定
            if (col is IControlSearch)
            {
                var iSearch = (IControlSearch)col;
                if (this.IsMustControlSearch(iSearch, this._editComboKeyDownChar))
                {
                    // 編集を抜けて検索を実行
                    this.EndEdit();
                    iSearch.ControlSearchExcute();

                    // ハンドルイベントを終了
                    e.Handled = true;
                }
            }

            if (this.IsMustEnterKeyProcess(Strings.Asc(e.KeyChar)) == true)
            {
                // ドロップダウン後にEnterキーで移動できなくなるため、ここで処理する
                this.ProcessDialogKey(Keys.Return);
            }
        }




        private void EditingControlTextChangedForComboBox(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;

            // ドロップダウンリストの場合 処理をしない
            if (cmb.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                return;
            }

            // 一致する項目がない場合は、無視する
            int selId = cmb.FindStringExact(cmb.Text);
            if (selId == -1)
            {
                return;
            }

            // 選択位置の変化がない場合は無視する
            if (cmb.SelectedIndex == selId)
            {
                return;
            }

            // 現在の入力文字位置
            int selPos = cmb.SelectionStart;

            // 再設定
            cmb.SelectedIndex = selId;

            // カーソル位置を入力位置に戻す
            cmb.SelectionStart = selPos;
        }
        #endregion

        #region "IIDataGridViewCon - イベント実装"




        private void EditingControlDrawItemForComboBox(object sender, DrawItemEventArgs e)
        {
            var col = (DataGridViewComboBoxColumnExBase)this.Columns[this.CurrentCellAddress.X];
            var cmb = (ComboBox)sender;

            // ==== 独自表示 =====
            if (!col.IsMultiColumn)
            {
                return;
            }

            List<ComboMultiColumnSetting> setting = this.GetMultiColumnSettingList(col);

            // 背景を描画
            e.DrawBackground();

            // 描画対象の項目がない場合は終了
            if (e.Index == -1)
            {
                return;
            }

            #region "描画"
            // 仕切り線のペン
            var gidPen = new Pen(Color.Gray);
            gidPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // 表示範囲
            Rectangle rect = e.Bounds;

            // 表示幅を計算
            int allWidth = 0;
            int i;
            for (i = 0; i <= setting.Count - 1; i += 1)
            {
                allWidth += setting[i].DisplayWidth;
            }

            // 文字の描画用のブラシを作成
            var drawBrush = new SolidBrush(e.ForeColor);

            // 表示位置を初期化
            int xIndex = rect.X;
            int i2;
            for (i2 = 0; i2 <= setting.Count - 1; i2 += 1)
            {
                ComboMultiColumnSetting mc = setting[i2];
                // 表示項目の指定がない場合は設定が終わったことを表す
                if (mc.DisplayMember.Length == 0)
                {
                    break;
                }

                // 紐づけ先のプロパティの情報取得
                System.Reflection.PropertyInfo info = cmb.Items[e.Index].GetType().GetProperty(mc.DisplayMember);

                // プロパティから値を取り出す処理
                string showValue = (string)info.GetValue(cmb.Items[e.Index], null);

                // 文字を描画する
                e.Graphics.DrawString(showValue, e.Font, drawBrush, xIndex, rect.Y);

                // 表示エリアを、次の表示箇所へ移動
                xIndex += mc.DisplayWidth;

                // 次列以降があり次も描画指示の場合は、仕切り線を描画
                if (i2 < setting.Count - 1 && 0 < setting[i2 + 1].DisplayMember.Length)
                {
                    e.Graphics.DrawLine(gidPen, xIndex - 3, rect.Y, xIndex - 3, rect.Y + rect.Height);
                }
            }
            e.DrawFocusRectangle();

            // 表示に使用したオブジェクトを解放
            drawBrush.Dispose();
            gidPen.Dispose();
            #endregion
        }

        private List<ComboMultiColumnSetting> GetMultiColumnSettingList(DataGridViewComboBoxColumnExBase cmd)
        {
            var ret = new List<ComboMultiColumnSetting>();
            ret.Add(cmd.MultiColumnSetting1);
            ret.Add(cmd.MultiColumnSetting2);
            ret.Add(cmd.MultiColumnSetting3);
            ret.Add(cmd.MultiColumnSetting4);
            return ret;
        }
        #endregion
        #region "Private - ErrorCheckMethod - Grid"
        private bool MyErrorCheckGridBegin()
        {
            // 行を最低でも１行以上入力させたいときは以下を使用
            if (this.IsMustLineInput == true)
            {
                // データを最低でも１件あるか
                if (this.RowCount <= 0 || this.RowCount == 1 && this.Rows[this.RowCount - 1].IsNewRow == true)
                {
                    this.SetGridErrorItem(this.MyForm().MyErrMessage.ErrMsgMustLineInput);
                    return false;
                }
            }

            return true;
        }

        private bool MyErrorCheckGridEnd()
        {
            bool retFlg = true;

            // 重複チェック
            if (this.MyDupeCheck() == false)
            {
                retFlg = false;
            }

            // 必須チェック(チェックボックス)
            if (this.MyMustCheckForCheckBox() == false)
            {
                retFlg = false;
            }

            return retFlg;
        }
        #endregion
        #region "Private - ErrorCheckMethod - Cell"
        private bool MyErrorCheckCell(int col, int row, object editValue, bool isUserInput = false)
        {
            // テキストボックス
            if (this.Columns[col] is DataGridViewTextBoxColumnExBase)
            {
                return this.MyErrorCheckForTextBox(col, row, isUserInput);
            }
            // コンボボックス
            else if (this.Columns[col] is DataGridViewComboBoxColumnExBase)
            {
                return this.MyErrorCheckForComboBox(col, row, editValue, isUserInput);
            }

            return true;
        }

        private bool MyErrorCheckForTextBox(int col, int row, bool isUserInput)
        {
            // 独自のコントロールから情報を取得
            DataGridViewTextBoxColumnExBase dgvt = (DataGridViewTextBoxColumnExBase)this.Columns[col];

            string src;
            if (base[col, row].Value is null)
            {
                src = "";
            }
            else
            {
                src = base[col, row].Value.ToString();
            }

            // 必須入力のチェック
            if (dgvt.IsMustInput == true && src.Length == 0)
            {
                this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgMustInput);
                return false;
            }

            // 文字列無しならチェック終了
            if (src.Length == 0)
            {
                return true;
            }

            // 文字数の最小値チェック(バイトチェックを行う場合は、バイト長を再計算する)
            if ((dgvt.IsMaxLengthSJis ? SharedString.GetByteCount(src) : src.Length) < dgvt.MinInputLength)
            {
                string byteStr = "";
                var sourceLength = src.Length;
                if (dgvt.IsMaxLengthSJis == true)
                {
                    sourceLength = SharedString.GetByteCount(src);
                    byteStr = " Byte";
                }

                string errMsg;
                if (dgvt.MaxInputLength == dgvt.MinInputLength)
                {
                    errMsg = this.MyForm().MyErrMessage.ErrMsgLengthRangeS.ToString().Replace("$param1$",
                        dgvt.MinInputLength.ToString() + byteStr);
                }
                else
                {
                    errMsg = this.MyForm().MyErrMessage.ErrMsgLengthRangeW.ToString().Replace("$param1$",
                        dgvt.MinInputLength.ToString() + byteStr).Replace("$param2$", dgvt.MaxInputLength.ToString() + byteStr);
                }

                // エラー情報を格納する
                this.SetCellErrorItem(base[col, row], errMsg);

                return false;
            }

            // 文字列の種類(タイプ)チェック
            switch (dgvt.ErrorCheckType)
            {
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.None: // 処理なし
                    {
                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
                    {
                        // 数字以外の場合はエラー
                        if (SharedCheck.IsNumber(src) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgNumberOnly);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NumericFloat:
                    {
                        // 数字以外の場合はエラー
                        if (SharedCheck.IsNumeric(src, dgvt.IsNumericMinus, dgvt.MaxNumericSeisu, dgvt.MaxNumericSyosu) == false)
                        {
                            string sendMsg = this.MyForm().MyErrMessage.ErrMsgNumericOnly;
                            sendMsg = sendMsg.Replace("$param1$", dgvt.MaxNumericSeisu.ToString());
                            sendMsg = sendMsg.Replace("$param2$", dgvt.MaxNumericSyosu.ToString());
                            if (dgvt.IsNumericMinus == true)
                            {
                                sendMsg = sendMsg.Replace("$param3$", "入力可能");
                            }
                            else
                            {
                                sendMsg = sendMsg.Replace("$param3$", "入力不可");
                            }

                            // エラー情報を格納する
                            this.SetCellErrorItem(base[col, row], sendMsg);

                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Narrow:
                    {
                        // 半角文字以外の場合はエラー
                        if (SharedCheck.IsNarrowChar(src) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgNarrowCharOnly);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowLower:
                    {
                        // 半角英小文字以外の場合はエラー
                        if (SharedCheck.IsNarrowChar(src) == false | SharedCheck.IsLowerChar(src) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgLowerNarrowCharOnly);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NarrowUpper:
                    {
                        // 半角英大文字以外の場合はエラー
                        if (SharedCheck.IsNarrowChar(src) == false | SharedCheck.IsUpperChar(src) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgUpperNarrowCharOnly);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateLongUf:
                    {
                        // 日付以外の場合はエラー
                        src = src.Replace("/", "");
                        if (SharedCheck.IsLongDateUf(src) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgNoDateYYYYMMDD);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateShortUf:
                    {
                        // 日付以外の場合はエラー
                        src = src.Replace("/", "");
                        if (SharedCheck.IsShortDateUf(src.Replace("/", "")) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgNoDateYYYYMM);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateLongNoCentUf:
                    {
                        // 日付以外の場合はエラー
                        src = src.Replace("/", "");
                        if (System.Text.RegularExpressions.Regex.IsMatch(src.Replace("/", ""), "^[0-9][0-9](0[1-9]|10|11|12)(31|[123]0|[012][1-9])$") == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgNoDateYYMMDD);
                            return false;
                        }

                        break;
                    }

                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.DateUmdUf:
                    {
                        // 日付以外の場合はエラー
                        src = src.Replace("/", "");
                        if (SharedCheck.IsMonthDateUf(src.Replace("/", "")) == false)
                        {
                            this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgNoDateMMDD);
                            return false;
                        }

                        break;
                    }
            }

            // ----- 範囲に関するエラーチェック -----
            if (this.RangeErrorCheck(dgvt, src) == false)
            {
                // 範囲エラー
                string mark1 = "";
                string mark2 = "";
                switch (dgvt.RangeCheckType)
                {
                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder:
                        {
                            mark1 = "以上";
                            mark2 = "以下";
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown:
                        {
                            mark1 = "以上";
                            mark2 = "未満";
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder:
                        {
                            mark1 = "より上";
                            mark2 = "以下";
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown:
                        {
                            mark1 = "より上";
                            mark2 = "未満";
                            break;
                        }
                }

                string errMsg = "";
                if (dgvt.RangeMinValue.Length != 0 && dgvt.RangeMaxValue.Length != 0 == true)
                {
                    errMsg = this.MyForm().MyErrMessage.ErrMsgRangeW;
                    errMsg = errMsg.Replace("$param1$", dgvt.RangeMinValue);
                    errMsg = errMsg.Replace("$param2$", mark1);
                    errMsg = errMsg.Replace("$param3$", dgvt.RangeMaxValue);
                    errMsg = errMsg.Replace("$param4$", mark2);
                }
                else if (dgvt.RangeMinValue.Length != 0 && dgvt.RangeMaxValue.Length == 0 == true)
                {
                    errMsg = this.MyForm().MyErrMessage.ErrMsgRangeS;
                    errMsg = errMsg.Replace("$param1$", dgvt.RangeMinValue);
                    errMsg = errMsg.Replace("$param2$", mark1);
                }
                else if (dgvt.RangeMinValue.Length == 0 && dgvt.RangeMaxValue.Length != 0 == true)
                {
                    errMsg = this.MyForm().MyErrMessage.ErrMsgRangeS;
                    errMsg = errMsg.Replace("$param1$", dgvt.RangeMaxValue);
                    errMsg = errMsg.Replace("$param2$", mark2);
                }

                // エラー保持
                this.SetCellErrorItem(base[col, row], errMsg);

                return false;
            }

            // ----- ☆ユニークカラム検査☆ユーザー入力のみ-----
            if (dgvt.IsUniqueInput == true & isUserInput == true)
            {
                int i;
                for (i = 0; i <= this.Rows.Count - 1; i += 1)
                {
                    DataGridViewRow iRow = this.Rows[i];

                    // 検査中の行は対象外
                    if (i == row)
                    {
                        continue;
                    }

                    // NewRowは対象外
                    if (iRow.IsNewRow == true)
                    {
                        continue;
                    }

                    // 非表示行 を対象外  2011.11.15
                    if (iRow.Visible == false)
                    {
                        continue;
                    }

                    string chkValue = this[col, i];
                    if (src == chkValue)
                    {
                        // 一致エラー
                        this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgColumnDupe);
                        return false;
                    }
                }
            }

            // ----- 紐づけコンボの検査 -----
            if (this.ExcuteCellLinkTextToCombo(col, row) == false)
            {
                // エラー保持
                this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgUnMatchDatabase);
                return false;
            }

            return true;
        }

        private bool RangeErrorCheck(DataGridViewTextBoxColumnExBase dvc, string src)
        {
            // いずれも指定がなかった場合はＪＵＭＰ
            if (dvc.RangeMinValue.Length == 0 & dvc.RangeMaxValue.Length == 0)
            {
                return true;
            }

            // 一度数字変換して比較を行う
            if (dvc.ErrorCheckType == DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric || dvc.ErrorCheckType == DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.NumericFloat)
            {
                var valMin = dvc.RangeMinValue.Length != 0 ? decimal.Parse(dvc.RangeMinValue) : 0m;
                var valMax = dvc.RangeMaxValue.Length != 0 ? decimal.Parse(dvc.RangeMaxValue) : 0m;
                var valInput = decimal.Parse(src);

                if (dvc.RangeMinValue.Length != 0 & dvc.RangeMaxValue.Length != 0 == true)
                {
                    if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder == true && decimal.Compare(valMin, valInput) <= 0 && decimal.Compare(valInput, valMax) <= 0)
                    {
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown == true && decimal.Compare(valMin, valInput) <= 0 && decimal.Compare(valInput, valMax) < 0)
                    {
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder == true && decimal.Compare(valMin, valInput) < 0 && decimal.Compare(valInput, valMax) <= 0)
                    {
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown == true && decimal.Compare(valMin, valInput) < 0 && decimal.Compare(valInput, valMax) < 0)
                    {
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (dvc.RangeMinValue.Length != 0 & dvc.RangeMaxValue.Length == 0 == true)
                {
                    if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder == true | dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown == true)
                    {
                        if (decimal.Compare(valMin, valInput) <= 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (decimal.Compare(valMin, valInput) < 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (dvc.RangeMinValue.Length == 0 & dvc.RangeMaxValue.Length != 0 == true)
                {
                    if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder == true | dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder == true)
                    {
                        if (decimal.Compare(valInput, valMax) <= 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown == true | dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown == true)
                    {
                        if (decimal.Compare(valInput, valMax) < 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                string valMin = dvc.RangeMinValue;
                string valMax = dvc.RangeMaxValue;
                string valInput = src;

                if (dvc.RangeMinValue.Length != 0 & dvc.RangeMaxValue.Length != 0 == true)
                {
                    if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder == true && Strings.StrComp(valMin, valInput) <= 0 && Strings.StrComp(valInput, valMax) <= 0)
                    {
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown == true && Strings.StrComp(valMin, valInput) <= 0 && Strings.StrComp(valInput, valMax) < 0)
                    {
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder == true && Strings.StrComp(valMin, valInput) < 0 && Strings.StrComp(valInput, valMax) <= 0)
                    {
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown == true && Strings.StrComp(valMin, valInput) < 0 && Strings.StrComp(valInput, valMax) < 0)
                    {
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (dvc.RangeMinValue.Length != 0 & dvc.RangeMaxValue.Length == 0 == true)
                {
                    if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder == true | dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown == true)
                    {
                        if (Strings.StrComp(valMin, valInput) <= 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (Strings.StrComp(valMin, valInput) < 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (dvc.RangeMinValue.Length == 0 & dvc.RangeMaxValue.Length != 0 == true)
                {
                    if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToUnder == true | dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToUnder == true)
                    {
                        if (Strings.StrComp(valInput, valMax) <= 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.OverToDown == true | dvc.RangeCheckType == DataGridViewTextBoxColumnExBase.RangeCheckTypeList.UpToDown == true)
                    {
                        if (Strings.StrComp(valInput, valMax) < 0)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private bool MyErrorCheckForComboBox(int col, int row, object editValue, bool isUserInput)
        {
            var dgvt = (DataGridViewComboBoxColumnExBase)this.Columns[col];

            // ドロップダウンリストタイプ以外の場合は、入力値とセルの値の一致チェック
            object cellValue = base[col, row].Value;
            if (dgvt.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                if (cellValue is null & editValue is not null | cellValue is not null & editValue is null)
                {
                    this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgUnMatchComboList);
                    return false;
                }
                else if (cellValue is not null & editValue is not null)
                {
                    if (cellValue.Equals(editValue) == false)
                    {
                        this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgUnMatchComboList);
                        return false;
                    }
                }
            }

            // 必須チェック
            if (dgvt.IsMustSelect == true && cellValue is null)
            {
                this.SetCellErrorItem(base[col, row], this.MyForm().MyErrMessage.ErrMsgMustSelect);
                return false;
            }

            return true;
        }

        private bool MyDupeCheck()
        {
            if (this.IsDupeInput.Length == 0)
            {
                return true;
            }

            // 検査用情報の作成
            var dupeData = new List<List<string>>();
            string[] wkStrs = this.IsDupeInput.Split('|');
            int i;
            for (i = 0; i <= wkStrs.Length - 1; i += 1)
            {
                var dupeRow = new List<string>();
                string[] wkKeys = wkStrs[i].Split(',');
                int j;
                for (j = 0; j <= wkKeys.Length - 1; j += 1)
                {
                    dupeRow.Add(wkKeys[j]);
                }
                dupeData.Add(dupeRow);
            }

            // 検査結果保存用
            bool isError = false;

            // 検査を行う
            foreach (var item in dupeData)
            {
                // 重複を検査用保存
                var colRows = new Dictionary<string, int>();

                int r;
                for (r = 0; r <= this.RowCount - 1; r += 1)
                {
                    if (this.Rows[r].IsNewRow == true)
                    {
                        continue;
                    }

                    // 非表示は対象外
                    if (this.Rows[r].Visible == false)
                    {
                        continue;
                    }

                    // 検査情報を生成
                    var sb = new System.Text.StringBuilder();
                    bool isNull = true;
                    foreach (var key in item)
                    {
                        // 空白以外の文字が入力されていることを表す
                        if (this[key, r].Length > 0)
                        {
                            isNull = false;
                        }
                        sb.Append(this[key, r]);
                        sb.Append('\t').Append("|");
                    }

                    // 空白をエラーとしない場合はチェックは行わない
                    if (this._isDupeInputNullError == false && isNull == true)
                    {
                        continue;
                    }

                    if ((colRows.ContainsKey(sb.ToString())))
                    {
                        isError = true;

                        // エラーを登録
                        var colNames = new System.Text.StringBuilder();
                        int j2;
                        for (j2 = 0; j2 <= item.Count - 1; j2 += 1)
                        {
                            colNames.Append(this.Columns[item[j2]].HeaderText);
                            if (j2 < item.Count - 1)
                            {
                                colNames.Append("、");
                            }
                        }
                        string errMsg = this.MyForm().MyErrMessage.ErrMsgGridDupe;
                        errMsg = errMsg.Replace("$param1$", colNames.ToString());
                        errMsg = errMsg.Replace("$param2$", colRows[sb.ToString()] + 1 + "行目、" + (r + 1) + "行目");
                        this.SetGridErrorItem(errMsg.ToString());
                    }
                    else
                    {
                        colRows.Add(sb.ToString(), r);
                    }
                }
            }

            return !isError;
        }

        private bool MyMustCheckForCheckBox()
        {
            // 行が存在しない場合
            if (this.RowCount == 0)
            {
                // エラー発生なし
                return true;
            }

            bool retVal = false;
            int i;
            for (i = 0; i <= this.Columns.Count - 1; i += 1)
            {
                if (this.Columns[i] is DataGridViewCheckBoxColumnExBase)
                {
                    // 非表示列はチェックを行わない
                    if (this.Columns[i].Visible == false)
                    {
                        continue;
                    }

                    var dgvc = (DataGridViewCheckBoxColumnExBase)this.Columns[i];
                    // 必須入力で無ければ無視
                    if (dgvc.IsMustCheck == false)
                    {
                        continue;
                    }

                    // どれか１つでも選択されていればＯＫ
                    bool selectedF = false;
                    int j;
                    for (j = 0; j <= this.Rows.Count - 1; j += 1)
                    {
                        if (this.Rows[j].IsNewRow == true)
                        {
                            continue;
                        }

                        bool isChecked = (bool)base[i, j].FormattedValue;
                        if (isChecked == true)
                        {
                            selectedF = true;
                            break;
                        }
                    }
                    if (selectedF == false)
                    {
                        retVal = true;
                        this.SetGridErrorItem("選択項目(チェックボックス)が１つも選択(チェック)されていません。項目を選択してください。");
                    }
                }
            }

            // 判定結果を戻す
            if (retVal == true)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region "Private - セルの編集処理"

        private void AutoFormatEnter(DataGridViewTextBoxColumnExBase colText, int col, int row)
        {
            if (colText.IsAutoFormat ==
                DataGridViewTextBoxColumnExBase.AutoFormatList.None)
            {
                // 即抜ける
                return;
            }

            // 空欄でなければ
            if (base[col, row].Value is not null)
            {
                if (((string)base[col, row].Value).Length == 0)
                {
                    return;
                }

                string from = (string)base[col, row].Value;

                switch (colText.IsAutoFormat)
                {
                    case DataGridViewTextBoxColumnExBase.AutoFormatList.Numeric:
                        {
                            // 数値以外は抜ける
                            if (SharedCheck.IsNumber(from) == false)
                            {
                                return;
                            }

                            // 1桁以下なら抜ける
                            if (from.Length <= 1)
                            {
                                return;
                            }

                            // 先頭のゼロを除く(最終桁は残す)
                            base[col, row].Value = from.Substring(0, from.Length - 1).TrimStart('0') + from.Substring(from.Length - 1);
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateLongF:
                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateShortF:
                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYmdF:
                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYmF:
                        {
                            base[col, row].Value = from.Replace("/", "");
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.CutAfter:
                    case DataGridViewTextBoxColumnExBase.AutoFormatList.CutBefore:
                        {
                            // 文字数が１文字の場合は、動作させずに抜ける
                            if (from.Length <= 1)
                            {
                                return;
                            }

                            base[col, row].Value = from.Substring(0, 1) + from.Substring(1).TrimEnd(' ');
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.UserFormat:
                        {
                            // ユーザー独自の書式
                            var iAP = new UserFormatCellBeginEditEventArgs(base[col, row], from);
                            if (this.UserFormatCellBeginEditEvent is not null)
                            {
                                this.UserFormatCellBeginEditEvent(this, iAP);
                            }
                            base[col, row].Value = iAP.CellValue;

                            break;
                        }
                }
            }
        }

        private void AutoFormatLeave(DataGridViewTextBoxColumnExBase colText, int col, int row)
        {
            if (colText.IsAutoFormat ==
                DataGridViewTextBoxColumnExBase.AutoFormatList.None)
            {
                // 即抜ける
                return;
            }

            // 空欄でなければ
            if (base[col, row].Value is not null)
            {
                if (((string)base[col, row].Value).Length == 0)
                {
                    return;
                }

                string from = (string)base[col, row].Value;

                switch (colText.IsAutoFormat)
                {
                    case DataGridViewTextBoxColumnExBase.AutoFormatList.Numeric:
                        {
                            // 数値以外は抜ける
                            if (SharedCheck.IsNumber(from) == false)
                            {
                                return;
                            }

                            base[col, row].Value = from.PadLeft(colText.MaxInputLength, '0');
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateLongF:
                        {
                            if (from.Length == 2 | from.Length == 4)
                            {
                                // ショートカット入力が有効なら実行
                                if (colText.IsShortCutInput == true)
                                {
                                    // 桁数が足りない部分を当日日付で補完
                                    from = DateTime.Now.ToString("yyyyMMdd").Substring(0, 8 - from.Length) + from;
                                }
                            }
                            base[col, row].Value = SharedFormat.DateYmdF(from);
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateShortF:
                        {
                            if (from.Length == 2)
                            {
                                if (colText.IsShortCutInput == true)
                                {
                                    from = DateTime.Now.ToString("yyyy") + from;
                                }
                            }
                            base[col, row].Value = SharedFormat.DateYmF(from);
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYmdF:
                        {
                            if (from.Length == 2 | from.Length == 4)
                            {
                                // ショートカット入力が有効なら実行
                                if (colText.IsShortCutInput == true)
                                {
                                    // 桁数が足りない部分を当日日付で補完
                                    from = DateTime.Now.ToString("yyMMdd").Substring(0, 6 - from.Length) + from;
                                }
                            }
                            base[col, row].Value = SharedFormat.DateSYmdF(from);
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.DateYmF:
                        {
                            if (from.Length == 2)
                            {
                                if (colText.IsShortCutInput == true)
                                {
                                    from = DateTime.Now.ToString("MM") + from;
                                }
                            }
                            base[col, row].Value = SharedFormat.DateMdF(from);
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.CutBefore:
                        {
                            // 入力文字数が0文字の場合は動作させずに抜ける
                            if (from.Length == 0)
                            {
                                return;
                            }

                            base[col, row].Value = from.PadRight(colText.MaxInputLength, ' ');
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.CutAfter:
                        {
                            // 入力文字数が0文字の場合は動作させずに抜ける
                            if (from.Length == 0)
                            {
                                return;
                            }

                            base[col, row].Value = from.TrimStart(' ').PadRight(colText.MaxInputLength, ' ');
                            break;
                        }

                    case DataGridViewTextBoxColumnExBase.AutoFormatList.UserFormat:
                        {
                            // ユーザー独自の書式
                            var iAP = new UserFormatCellEndEditEventArgs(base[col, row], from);
                            if (this.UserFormatCellEndEditEvent is not null)
                            {
                                this.UserFormatCellEndEditEvent(this, iAP);
                            }
                            base[col, row].Value = iAP.CellValue;

                            break;
                        }
                }
            }
        }

        private void SetMaxLengthBeginEdit(DataGridViewTextBoxColumnExBase clmText, int col, int row)
        {
            int setMax = 0;
            switch (clmText.ErrorCheckType)
            {
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
                    {
                        // ☆符号文字数
                        if (clmText.IsNumericMinus == true)
                        {
                            setMax += 1;
                        }

                        // ☆小数点文字数
                        if (clmText.MaxNumericSyosu > 0)
                        {
                            setMax += 1;
                        }

                        // ☆整数部
                        setMax = setMax + clmText.MaxNumericSeisu;
                        // ☆小数部
                        setMax = setMax + clmText.MaxNumericSyosu;

                        // 設定文字数を上回る場合は上回る側を制御する
                        string src = this[col, row];
                        if (src.Length > setMax)
                        {
                            // 緩和した文字数に制御
                            clmText.MaxInputLength = src.Length;
                        }
                        else
                        {
                            // 元の制御に復帰
                            clmText.MaxInputLength = setMax;
                        }

                        break;
                    }
            }
        }

        private void SetMaxLengthEndEdit(DataGridViewTextBoxColumnExBase clmText, int col, int row)
        {
            int setMax = clmText.MaxInputLength;
            switch (clmText.ErrorCheckType)
            {
                case DataGridViewTextBoxColumnExBase.ErrorCheckTypeList.Numeric:
                    {
                        // 数値の場合は止まらないように設定を行う
                        setMax = 32767;
                        clmText.MaxInputLength = setMax;
                        break;
                    }
            }
        }
        #endregion

        #region "セルの移動条件"
        private bool MySelectNextCell(int colStart, int rowStart, CellMoveModeType move)
        {
            return this.MySelectMoveCell(colStart, rowStart, move, this.IndexInc);
        }

        private bool MySelectBackCell(int colStart, int rowStart, CellMoveModeType move)
        {
            return this.MySelectMoveCell(colStart, rowStart, move, this.IndexDec);
        }

        private bool MySelectMoveCell(int colStart, int rowStart, CellMoveModeType move, CellCounter counter)
        {
            // 指定列のセルの位置から次のセルへ移動する
            // Counterは進み戻りの移動先の判定時に使用するため、NEXTかBack

            int crtCol = colStart;
            int crtRow = rowStart;

            // 列の最大を算出
            int colMax = this.ColumnCount - 1;
            int rowMax = this.RowCount - 1;

            bool isTabStop = false;
            for (int i = 1; i <= this.ColumnCount; i++)
            {
                for (int j = 1; j <= this.RowCount; j++)
                {
                    switch (move)
                    {
                        case CellMoveModeType.EnterRight:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtCol, colMax) == false)
                                {
                                    if (counter(ref crtRow, rowMax) == false)
                                    {
                                        return false;
                                    }
                                }

                                break;
                            }

                        case CellMoveModeType.EnterRightMore:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtCol, colMax) == false)
                                {
                                    // 行を移動する(範囲を超えた場合は反対端に戻る)
                                    counter(ref crtRow, rowMax);

                                    // 一回この場所に来ているのでストップ
                                    if (crtCol == colStart & crtRow == rowStart)
                                    {
                                        return false;
                                    }
                                }

                                break;
                            }

                        case CellMoveModeType.EnterRightNextControl:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtCol, colMax) == false)
                                {
                                    if (counter(ref crtRow, rowMax) == false)
                                    {
                                        return this.FindForm().SelectNextControl(this, true, true, true, true);
                                    }
                                }

                                break;
                            }

                        case CellMoveModeType.EnterBottom:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtRow, rowMax) == false)
                                {
                                    return false;
                                }

                                break;
                            }

                        case CellMoveModeType.EnterBottomMore:
                            {
                                // 行を移動する(範囲を超えた場合は反対端に戻る)
                                counter(ref crtRow, rowMax);

                                // 一回この場所に来ているのでストップ
                                if (crtCol == colStart & crtRow == rowStart)
                                {
                                    return false;
                                }

                                break;
                            }

                        case CellMoveModeType.EnterBottomNextControl:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtRow, rowMax) == false)
                                {
                                    return this.FindForm().SelectNextControl(this, true, true, true, true);
                                }

                                break;
                            }

                        case CellMoveModeType.EnterBottomRight:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtRow, rowMax) == false)
                                {
                                    if (counter(ref crtCol, colMax) == false)
                                    {
                                        return false;
                                    }
                                }

                                break;
                            }

                        case CellMoveModeType.EnterBottomRightMore:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtRow, rowMax) == false)
                                {
                                    // 列を移動する(範囲を超えた場合は反対端に戻る)
                                    counter(ref crtCol, colMax);

                                    // 一回この場所に来ているのでストップ
                                    if (crtCol == colStart & crtRow == rowStart)
                                    {
                                        return false;
                                    }
                                }

                                break;
                            }

                        case CellMoveModeType.EnterBottomRightNextControl:
                            {
                                // 移動先の場所のチェック
                                if (counter(ref crtRow, rowMax) == false)
                                {
                                    if (counter(ref crtCol, colMax) == false)
                                    {
                                        return this.FindForm().SelectNextControl(this, true, true, true, true);
                                    }
                                }

                                break;
                            }
                    }

                    // 列のTabStop相当の設定は独自のフィールドを参照する
                    isTabStop = false;
                    if ((Columns[crtCol] is IInputGridColumn))
                    {
                        isTabStop = ((IInputGridColumn)Columns[crtCol]).CellTabStop;
                    }

                    // Grid用のON判定
                    if (this.IsCellEdit(crtCol, crtRow) & isTabStop == true)
                    {
                        try
                        {
                            this.CurrentCell = base[crtCol, crtRow];
                        }

                        catch (Exception)
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// カウントアップ方式の判定
        /// </summary>
        /// <param name="val"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool IndexInc(ref int val, int max)
        {
            val += 1;

            if (val > max)
            {
                // 範囲を超えたため先頭に戻す
                val = 0;

                return false;
            }

            return true;
        }

        /// <summary>
        /// カウントダウン方式の判定
        /// </summary>
        /// <param name="val"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool IndexDec(ref int val, int max)
        {
            val -= 1;
            if (val < 0)
            {
                // 範囲を下回ったため末尾に戻す
                val = max;

                return false;
            }

            return true;
        }
        #endregion


        #region "Private - 列検索処理"

        /// <summary>
        /// 列ヘッダの検索アイコンを表示するIMAGEイメージを取得します
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private Image GetSearchIcon()
        {
            return My.Resources.Resources.search16;
        }

        /// <summary>
        /// 列ヘッダの検索アイコンを表示する座標を取得します
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private Point GetDrawSearchIconPoint(Rectangle rect)
        {
            Point iconPnt;
            using (Image img = this.GetSearchIcon())
            {
                iconPnt = this.GetDrawSearchIconPoint(img, rect);
            }

            return iconPnt;
        }

        /// <summary>
        /// 列ヘッダの検索アイコンを表示する座標を取得します
        /// </summary>
        /// <param name="img"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private Point GetDrawSearchIconPoint(Image img, Rectangle rect)
        {
            // カラムの右端に描画
            var iconPnt = new Point(rect.X + rect.Width - img.Width - 2, rect.Y + ((rect.Height - img.Height) / 2));

            return iconPnt;
        }

        /// <summary>
        /// 列ヘッダをクリックした際に検索アイコンがクリックされたか検査します
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool IsClickSearchIcon(DataGridViewCellMouseEventArgs e)
        {
            // 列ヘッダの幅と高さ
            var crtPnt = new Rectangle(0, 0, this.Columns[e.ColumnIndex].Width, this.ColumnHeadersHeight);

            // 検索アイコンの表示枠
            Rectangle descPnt;
            descPnt = default(Rectangle);
            Point descIconPnt = this.GetDrawSearchIconPoint(crtPnt);
            Image descImg = this.GetSearchIcon();
            try
            {
                descPnt = new Rectangle(descIconPnt.X, descIconPnt.Y, descImg.Width, descImg.Height);
            }
            finally
            {
                descImg.Dispose();
            }

            // 検索アイコンの範囲内に含まれているかどうかを解析する
            if (descPnt.X <= e.X & e.X <= descPnt.X + descPnt.Width & descPnt.Y <= e.Y & e.Y <= descPnt.Y + descPnt.Height)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion


    }
}
