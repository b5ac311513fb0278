using Norroto.West.Core.Forms;

namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// クリア処理を行うコントロールのインターフェース
    /// </summary>
    public interface IControlClear
    {
        /// <summary>クリア処理直前のイベントデリゲート</summary>
        delegate void ControlClearingEventHandler(object sender, ControlClearingEventArgs e);

        /// <summary>クリア処理直後のイベントデリゲート</summary>
        delegate void ControlClearedEventHandler(object sender, ControlClearedEventArgs e);

        /// <summary>クリア処理の直前に発生します。</summary>
        event ControlClearingEventHandler ControlClearing;

        /// <summary>クリア処理の直後に発生します。</summary>
        event ControlClearedEventHandler ControlCleared;

        /// <summary>自動でクリア処理を行うか</summary>
        bool IsControlClear { get; set; }

        /// <summary>クリア処理を行います。</summary>
        void ControlClear();
    }
}
