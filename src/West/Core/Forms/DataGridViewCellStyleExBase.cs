using System.ComponentModel;
using System.Drawing;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// グリッドの独自の既定セルスタイル
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DataGridViewCellStyleExBase
    {
        /// <summary>背景色</summary>
        public Color BackColor { get; set; } = SystemColors.Window;

        /// <summary>フォント（未設定はグリッドのフォント）</summary>
        [DefaultValue(null)]
        public Font Font { get; set; }

        /// <summary>文字色</summary>
        public Color ForeColor { get; set; } = SystemColors.ControlText;

        /// <summary>選択時の背景色</summary>
        public Color SelectionBackColor { get; set; } = SystemColors.Highlight;

        /// <summary>選択時の文字色</summary>
        public Color SelectionForeColor { get; set; } = SystemColors.HighlightText;
    }
}
