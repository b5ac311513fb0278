namespace Norroto.West.Core.EnumType
{
    /// <summary>
    /// コントロールが自動でエラーチェックを行うタイミング
    /// </summary>
    public enum ControlErrorCheckMode
    {
        /// <summary>エラーチェックを行わない</summary>
        NoCheck,
        /// <summary>プログラムから呼び出された時だけ行う</summary>
        UserCallOnly,
        /// <summary>Enterキーなどの操作時にも行う</summary>
        AllCheck
    }

    /// <summary>
    /// 定型の確認メッセージ
    /// </summary>
    public enum MsgEnumQuestion
    {
        /// <summary>実行確認</summary>
        Excute,
        /// <summary>更新確認</summary>
        DataUpdate
    }

    /// <summary>
    /// 定型の情報メッセージ
    /// </summary>
    public enum MsgEnumInformation
    {
        /// <summary>処理完了</summary>
        ExcuteComp
    }

    /// <summary>
    /// SQLの実行方法
    /// </summary>
    public enum DbExecuteMode
    {
        /// <summary>SQLをそのまま実行する</summary>
        NoBindMode,
        /// <summary>SqlBuilderのバインド変数を適用して実行する</summary>
        BindMode
    }
}

namespace Norroto.West.Core.EnumType
{
    /// <summary>
    /// 列の検索の実行方法
    /// </summary>
    public enum ControlSearchModeList
    {
        /// <summary>検索しない</summary>
        None,
        /// <summary>グリッドのColumnUserControlSearchイベントで利用者が検索する</summary>
        UserControlSearch
    }

    /// <summary>
    /// 列ヘッダの検索アイコンの表示
    /// </summary>
    public enum DataGridViewColumnShowSearchIcon
    {
        /// <summary>検索の実行方法があれば表示する</summary>
        Auto,
        /// <summary>常に表示する</summary>
        Show,
        /// <summary>表示しない</summary>
        Hide
    }
}
