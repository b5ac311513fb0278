namespace Norroto.ImpMasterBat.Smartcat.Forms
{

    /// <summary>
    /// タブコントロールを表すコンポーネント。
    /// </summary>
    public class TabControlEx : System.Windows.Forms.TabControl
    {
        /// <summary>コンストラクタ</summary>
        public TabControlEx() : base() { }
    }

}
