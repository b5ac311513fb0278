using Norroto.West.Core.Errors;

namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// 入力エラーチェックを行うコントロールのインターフェース
    /// </summary>
    public interface IInputError
    {
        /// <summary>エラーチェック開始時のイベントデリゲート</summary>
        delegate void ErrorCheckingEventHandler(object sender, ErrorCheckingEventArgs e);

        /// <summary>エラーチェック終了時のイベントデリゲート</summary>
        delegate void ErrorCheckedEventHandler(object sender, ErrorCheckedEventArgs e);

        /// <summary>エラーチェック開始時に発生します。</summary>
        event ErrorCheckingEventHandler ErrorChecking;

        /// <summary>エラーチェック終了時に発生します。</summary>
        event ErrorCheckedEventHandler ErrorChecked;

        /// <summary>エラー情報</summary>
        InputErrorInfo ErrorInfo { get; }

        /// <summary>エラーチェックを行い、エラーがなければTrueを返します。</summary>
        bool ErrorCheck();

        /// <summary>エラー表示をクリアします。</summary>
        void ClearErrorItem();
    }
}
