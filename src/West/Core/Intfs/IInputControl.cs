using Norroto.West.Core.Forms;

namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// 入力コントロールの共通インターフェース
    /// </summary>
    public interface IInputControl
    {
        /// <summary>Enterキー押下時のイベントデリゲート</summary>
        delegate void KeyPressEnterEventHandler(object sender, KeyPressEnterEventArgs e);

        /// <summary>Enterキーを押した時に発生します。</summary>
        event KeyPressEnterEventHandler KeyPressEnter;

        /// <summary>入力関連の共通設定</summary>
        InputControlSetting ControlSetting { get; }
    }
}
