using System.ComponentModel;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// 入力関連のコントロール全般での共通設定
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputControlSetting
    {
        #region プロパティ群

        /// <summary>
        /// メッセージに表示する項目名を取得設定します。
        /// </summary>
        [Category("Extend - 動作")]
        [Description("メッセージに表示する項目名です。")]
        [DefaultValue("")]
        public string ViewItemName { get; set; } = "";

        /// <summary>
        /// Enterキーで次のコントロールへ移動するかを取得設定します。
        /// </summary>
        [Category("Extend - 動作")]
        [Description("Enterキーで次のコントロールへ移動する場合はTrueを設定します。")]
        [DefaultValue(true)]
        public bool IsMoveEnterKey { get; set; } = true;

        #endregion
    }
}
