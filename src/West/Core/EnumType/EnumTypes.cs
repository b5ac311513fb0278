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
