namespace Norroto.ImpMasterBat.Smartcat.Forms
{

    /// <summary>
    /// 印刷プレビューコンポーネント。
    /// </summary>
    public class PrintManagerEx : Norroto.West.Core.Forms.PrintManager
    {
        /// <summary>
        /// PrintManagerExクラスのデフォルトコンストラクタ
        /// </summary>
        public PrintManagerEx(){}
    }

}
