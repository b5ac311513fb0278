// スタブ: VB ランタイム(Microsoft.VisualBasic)の代替。ソースが呼ぶメンバーだけを実装する。
using System;
using System.Text;

namespace Microsoft.VisualBasic
{
    /// <summary>
    /// 比較方法
    /// </summary>
    public enum CompareMethod
    {
        Binary = 0,
        Text = 1
    }

    /// <summary>
    /// StrConv の変換種別
    /// </summary>
    [Flags]
    public enum VbStrConv
    {
        None = 0,
        Uppercase = 1,
        Lowercase = 2,
        Narrow = 8
    }

    /// <summary>
    /// 定数
    /// </summary>
    public sealed class Constants
    {
        public const string vbCrLf = "\r\n";
    }

    /// <summary>
    /// 日付関数
    /// </summary>
    public sealed class DateAndTime
    {
        /// <summary>現在日時</summary>
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }

    /// <summary>
    /// 文字列関数
    /// </summary>
    public sealed class Strings
    {
        #region 全角→半角の変換表

        /// <summary>全角カタカナ・記号（濁点・半濁点なし）</summary>
        private const string WIDE_KANA = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";

        /// <summary>半角カタカナ・記号</summary>
        private const string NARROW_KANA = "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";

        /// <summary>濁点付き全角カタカナ</summary>
        private const string WIDE_DAKUTEN = "ガギグゲゴザジズゼゾダヂヅデドバビブベボヴ";

        /// <summary>濁点付きの元になる半角カタカナ</summary>
        private const string NARROW_DAKUTEN = "ｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾊﾋﾌﾍﾎｳ";

        /// <summary>半濁点付き全角カタカナ</summary>
        private const string WIDE_HANDAKUTEN = "パピプペポ";

        /// <summary>半濁点付きの元になる半角カタカナ</summary>
        private const string NARROW_HANDAKUTEN = "ﾊﾋﾌﾍﾎ";

        #endregion

        /// <summary>
        /// 文字列を比較し、-1、0、1 を返します。
        /// </summary>
        public static int StrComp(string string1, string string2, CompareMethod compare = CompareMethod.Binary)
        {
            return CompilerServices.Operators.CompareString(string1, string2, compare == CompareMethod.Text);
        }

        /// <summary>
        /// 文字列を変換します（Narrow、Uppercase、Lowercase）。
        /// </summary>
        public static string StrConv(string str, VbStrConv conversion, int localeID = 0)
        {
            // localeID is ignored in this stub, whereas the real StrConv uses it for the
            // conversion.
            if (str == null)
            {
                return null;
            }

            if ((conversion & VbStrConv.Narrow) == VbStrConv.Narrow)
            {
                str = ToNarrow(str);
            }
            // Uppercase together with Lowercase is value 3, which real VB treats as ProperCase,
            // capitalizing each word. This stub uppercases and then lowercases, giving an
            // all-lowercase result.
            if ((conversion & VbStrConv.Uppercase) == VbStrConv.Uppercase)
            {
                str = str.ToUpper();
            }
            if ((conversion & VbStrConv.Lowercase) == VbStrConv.Lowercase)
            {
                str = str.ToLower();
            }
            return str;
        }

        /// <summary>
        /// 全角英数記号・全角スペース・全角カタカナを半角にします。
        /// </summary>
        private static string ToNarrow(string str)
        {
            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                int idx;
                if (c >= '\uFF01' && c <= '\uFF5E')
                {
                    sb.Append((char)(c - 0xFEE0));
                }
                else if (c == '\u3000')
                {
                    sb.Append(' ');
                }
                else if ((idx = WIDE_DAKUTEN.IndexOf(c)) >= 0)
                {
                    sb.Append(NARROW_DAKUTEN[idx]).Append('ﾞ');
                }
                else if ((idx = WIDE_HANDAKUTEN.IndexOf(c)) >= 0)
                {
                    sb.Append(NARROW_HANDAKUTEN[idx]).Append('ﾟ');
                }
                else if ((idx = WIDE_KANA.IndexOf(c)) >= 0)
                {
                    sb.Append(NARROW_KANA[idx]);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 区切り文字で分割します。
        /// </summary>
        public static string[] Split(string expression, string delimiter = " ", int limit = -1, CompareMethod compare = CompareMethod.Binary)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return new string[] { "" };
            }
            if (string.IsNullOrEmpty(delimiter))
            {
                return new string[] { expression };
            }
            StringComparison comparison = compare == CompareMethod.Text ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
            var result = new System.Collections.Generic.List<string>();
            int start = 0;
            while (limit < 0 || result.Count < limit - 1)
            {
                int idx = expression.IndexOf(delimiter, start, comparison);
                if (idx < 0)
                {
                    break;
                }
                result.Add(expression.Substring(start, idx - start));
                start = idx + delimiter.Length;
            }
            result.Add(expression.Substring(start));
            return result.ToArray();
        }

        /// <summary>
        /// 文字数を返します（Nothing は 0）。
        /// </summary>
        public static int Len(string expression)
        {
            return expression == null ? 0 : expression.Length;
        }

        /// <summary>
        /// 文字コード（Shift_JIS）を返します。
        /// </summary>
        public static int Asc(char @string)
        {
            if (@string < 0x80)
            {
                return @string;
            }
            // This stub always uses code page 932, whereas the real Asc uses the ANSI code page of
            // the current culture.
            byte[] bytes = Encoding.GetEncoding(932).GetBytes(new char[] { @string });
            if (bytes.Length == 1)
            {
                return bytes[0];
            }
            return (short)((bytes[0] << 8) | bytes[1]);
        }
    }

    /// <summary>
    /// モジュール名を隠す属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HideModuleNameAttribute : Attribute
    {
    }

    /// <summary>
    /// My グループコレクション属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class MyGroupCollectionAttribute : Attribute
    {
        /// <summary>
        /// The stub discards these arguments, whereas the real attribute exposes them through
        /// properties.
        /// </summary>
        public MyGroupCollectionAttribute(string typeToCollect, string createInstanceMethodName, string disposeInstanceMethodName, string defaultInstanceAlias)
        {
        }
    }
}
