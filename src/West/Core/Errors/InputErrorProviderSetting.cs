using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Errors
{
    /// <summary>
    /// コントロール独自のエラーアイコン表示設定（未設定はエラープロバイダの既定値）
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputErrorProviderSetting
    {
        #region プロパティ群

        /// <summary>
        /// エラーアイコンとコントロールの間隔を取得設定します。
        /// </summary>
        [Category("Extend - 表示")]
        [Description("エラーアイコンとコントロールの間隔です。未設定はエラープロバイダの既定値です。")]
        [DefaultValue(null)]
        public int? IconPadding { get; set; }

        /// <summary>
        /// エラーアイコンの位置を取得設定します。
        /// </summary>
        [Category("Extend - 表示")]
        [Description("エラーアイコンの位置です。未設定はエラープロバイダの既定値です。")]
        [DefaultValue(null)]
        public ErrorIconAlignment? IconAlignment { get; set; }

        #endregion
    }
}
