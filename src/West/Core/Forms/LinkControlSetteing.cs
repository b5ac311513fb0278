using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// EnabledやVisibleを連動させるコントロールの設定
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LinkControlSetteing
    {
        /// <summary>
        /// 連動させるコントロールを取得設定します。
        /// </summary>
        [Description("EnabledやVisibleを連動させるコントロールです。")]
        [DefaultValue(null)]
        public Control LinkControl { get; set; }
    }
}
