using System.ComponentModel;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// コンボの複数列表示の1列の設定
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ComboMultiColumnSetting
    {
        /// <summary>表示する項目のプロパティ名（空は表示の終わり）</summary>
        [DefaultValue("")]
        public string DisplayMember { get; set; } = "";

        /// <summary>表示幅（ピクセル）</summary>
        [DefaultValue(0)]
        public int DisplayWidth { get; set; }
    }

    /// <summary>
    /// コンボの選択変更で連動させる項目の設定
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ComboChangeItemLinkSetting
    {
    }
}
