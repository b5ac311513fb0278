using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// フォームの入力エリアの設定
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputAreaPanelsSetting
    {
        /// <summary>
        /// 入力エリアのパネルを取得設定します。
        /// </summary>
        [Description("入力エリアのパネルです。")]
        [DefaultValue(null)]
        public Control InputPanel { get; set; }
    }
}
