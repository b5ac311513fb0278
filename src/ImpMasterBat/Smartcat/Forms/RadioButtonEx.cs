namespace Norroto.ImpMasterBat.Smartcat.Forms
{

    /// <summary>
    /// 単独で使用可能なコントロール部品。
    /// </summary>
    public class RadioButtonEx : Norroto.West.Core.Forms.RadioButtonExBase
    {
        /// <summary>RadioButtonExクラスのデファルトのインスタンスを初期化する</summary>
        public RadioButtonEx() { }
    }

}
