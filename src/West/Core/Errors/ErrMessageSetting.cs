using System.ComponentModel;

namespace Norroto.West.Core.Errors
{
    /// <summary>
    /// 入力チェックのエラーメッセージ（$paramN$ は呼出し元が置き換えます。\n は改行になります）
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ErrMessageSetting
    {
        #region プロパティ群

        /// <summary>必須選択</summary>
        [DefaultValue("選択必須項目です。選択してください。")]
        public string ErrMsgMustSelect { get; set; } = "選択必須項目です。選択してください。";

        /// <summary>必須入力</summary>
        [DefaultValue("入力必須項目です。入力してください。")]
        public string ErrMsgMustInput { get; set; } = "入力必須項目です。入力してください。";

        /// <summary>数値（$param1$:整数部桁数、$param2$:小数部桁数、$param3$:マイナスの入力可否）</summary>
        [DefaultValue("数値で入力してください。\\n(整数部$param1$桁、小数部$param2$桁、マイナス$param3$)")]
        public string ErrMsgNumericOnly { get; set; } = "数値で入力してください。\\n(整数部$param1$桁、小数部$param2$桁、マイナス$param3$)";

        /// <summary>範囲（$param1$:最小値、$param2$:以上/より上、$param3$:最大値、$param4$:以下/未満）</summary>
        [DefaultValue("$param1$$param2$$param3$$param4$の値を入力してください。")]
        public string ErrMsgRangeW { get; set; } = "$param1$$param2$$param3$$param4$の値を入力してください。";

        #endregion
    }
}
