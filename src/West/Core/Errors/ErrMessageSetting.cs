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
        public string ErrMsgMustSelect { get; set; } = "選択必須項目です。選択してください。";

        /// <summary>必須入力</summary>
        public string ErrMsgMustInput { get; set; } = "入力必須項目です。入力してください。";

        /// <summary>数値（$param1$:整数部桁数、$param2$:小数部桁数、$param3$:マイナスの入力可否）</summary>
        public string ErrMsgNumericOnly { get; set; } = "数値で入力してください。\\n(整数部$param1$桁、小数部$param2$桁、マイナス$param3$)";

        /// <summary>範囲（$param1$:最小値、$param2$:以上/より上、$param3$:最大値、$param4$:以下/未満）</summary>
        public string ErrMsgRangeW { get; set; } = "$param1$$param2$$param3$$param4$の値を入力してください。";

        /// <summary>明細の必須入力</summary>
        public string ErrMsgMustLineInput { get; set; } = "明細を1行以上入力してください。";

        /// <summary>文字数（$param1$:文字数）</summary>
        public string ErrMsgLengthRangeS { get; set; } = "$param1$で入力してください。";

        /// <summary>文字数の範囲（$param1$:最小、$param2$:最大）</summary>
        public string ErrMsgLengthRangeW { get; set; } = "$param1$～$param2$で入力してください。";

        /// <summary>半角数字</summary>
        public string ErrMsgNumberOnly { get; set; } = "半角数字で入力してください。";

        /// <summary>半角文字</summary>
        public string ErrMsgNarrowCharOnly { get; set; } = "半角文字で入力してください。";

        /// <summary>半角英小文字</summary>
        public string ErrMsgLowerNarrowCharOnly { get; set; } = "半角英小文字で入力してください。";

        /// <summary>半角英大文字</summary>
        public string ErrMsgUpperNarrowCharOnly { get; set; } = "半角英大文字で入力してください。";

        /// <summary>日付（年月日）</summary>
        public string ErrMsgNoDateYYYYMMDD { get; set; } = "日付(YYYYMMDD)を入力してください。";

        /// <summary>日付（年月）</summary>
        public string ErrMsgNoDateYYYYMM { get; set; } = "年月(YYYYMM)を入力してください。";

        /// <summary>日付（年2桁月日）</summary>
        public string ErrMsgNoDateYYMMDD { get; set; } = "日付(YYMMDD)を入力してください。";

        /// <summary>日付（月日）</summary>
        public string ErrMsgNoDateMMDD { get; set; } = "月日(MMDD)を入力してください。";

        /// <summary>片側の範囲（$param1$:値、$param2$:以上/より上/以下/未満）</summary>
        public string ErrMsgRangeS { get; set; } = "$param1$$param2$の値を入力してください。";

        /// <summary>列内の重複</summary>
        public string ErrMsgColumnDupe { get; set; } = "同じ値が他の行に入力されています。";

        /// <summary>紐づけ先に存在しないコード</summary>
        public string ErrMsgUnMatchDatabase { get; set; } = "該当するデータが存在しません。";

        /// <summary>コンボの一覧にない値</summary>
        public string ErrMsgUnMatchComboList { get; set; } = "一覧にない値です。一覧から選択してください。";

        /// <summary>グリッドの重複（$param1$:列名、$param2$:行）</summary>
        public string ErrMsgGridDupe { get; set; } = "$param1$が重複しています。\\n($param2$)";

        #endregion
    }
}
