namespace Norroto.ImpMasterBat.Smartcat.Forms
{
    /// <summary>
    /// ラベルを表すコンポーネント。
    /// </summary>
    public class LabelEx : Norroto.West.Core.Forms.LabelExBase
    {
        /// <summary>LabelExクラスのデファルトのインスタンスを初期化する</summary>
        public LabelEx() { }
    }

    /// <summary>
    /// ボタンを表すコンポーネント。
    /// </summary>
    public class ButtonEx : Norroto.West.Core.Forms.ButtonExBase
    {
        /// <summary>ButtonExクラスのデファルトのインスタンスを初期化する</summary>
        public ButtonEx() { }
    }

    /// <summary>
    /// チェックボックスを表すコンポーネント。
    /// </summary>
    public class CheckBoxEx : Norroto.West.Core.Forms.CheckBoxExBase
    {
        /// <summary>CheckBoxExクラスのデファルトのインスタンスを初期化する</summary>
        public CheckBoxEx() { }
    }

    /// <summary>
    /// パネルを表すコンポーネント。
    /// </summary>
    public class PanelEx : Norroto.West.Core.Forms.PanelExBase
    {
        /// <summary>PanelExクラスのデファルトのインスタンスを初期化する</summary>
        public PanelEx() { }
    }
}
