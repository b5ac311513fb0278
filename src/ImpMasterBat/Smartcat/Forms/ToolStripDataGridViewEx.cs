namespace Norroto.ImpMasterBat.Smartcat.Forms
{
    /// <summary>
    /// ツールスプリットDatagridView部品。
    /// </summary>
    public class ToolStripDataGridViewEx : Norroto.West.Core.ToolStripDataGridViewExBase
    {
        /// <summary>
        /// ToolStripDataGridViewExクラスのデファルトのインスタンスを初期化する
        /// </summary>
        public ToolStripDataGridViewEx() {}
    }

}
