namespace Norroto.ImpMasterBat.Smartcat.Forms
{
    /// <summary>
    /// 画像コントロール。
    /// </summary>
    public class PictureBoxEx : Norroto.West.Core.Forms.PictureBoxExBase
    {

        /// <summary>コンストラクタ</summary>
        public PictureBoxEx() {}

    }
}
