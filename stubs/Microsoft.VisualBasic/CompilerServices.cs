// スタブ: VB ランタイム(Microsoft.VisualBasic.CompilerServices)の代替。ソースが呼ぶメンバーだけを実装する。
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.VisualBasic.CompilerServices
{
    /// <summary>
    /// 型変換（VB の CStr、CInt などに相当）
    /// </summary>
    public sealed class Conversions
    {
        /// <summary>文字列に変換します。</summary>
        public static string ToString(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is DBNull)
            {
                throw new InvalidCastException("DBNull から String への変換は無効です。");
            }
            return Convert.ToString(value);
        }

        /// <summary>Integer に変換します（小数は偶数丸め）。</summary>
        public static int ToInteger(object value)
        {
            return Convert.ToInt32(ToNumber(value));
        }

        /// <summary>Long に変換します（小数は偶数丸め）。</summary>
        public static long ToLong(object value)
        {
            return Convert.ToInt64(ToNumber(value));
        }

        /// <summary>Double に変換します。</summary>
        public static double ToDouble(object value)
        {
            return Convert.ToDouble(ToNumber(value));
        }

        /// <summary>Decimal に変換します。</summary>
        public static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(ToNumber(value));
        }

        /// <summary>
        /// 文字列は数値として解釈し、Nothing は 0 とします。
        /// </summary>
        private static object ToNumber(object value)
        {
            if (value == null)
            {
                return 0;
            }
            if (value is string s)
            {
                // Strings are parsed as decimal here, so text beyond decimal range such as 1E300
                // throws OverflowException, and hex text such as &HFF or unreadable text throws
                // FormatException. The VB runtime parses these as Double, accepts &H and &O
                // prefixes, and reports bad text as InvalidCastException.
                return decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
            }
            return value;
        }
    }

    /// <summary>
    /// 演算子（VB の文字列比較）
    /// </summary>
    public sealed class Operators
    {
        /// <summary>
        /// 文字列を比較します。Nothing は空文字として扱い、-1、0、1 を返します。
        /// </summary>
        public static int CompareString(string left, string right, bool textCompare)
        {
            int result;
            if (textCompare)
            {
                result = string.Compare(left ?? "", right ?? "", StringComparison.CurrentCultureIgnoreCase);
            }
            else
            {
                result = string.CompareOrdinal(left ?? "", right ?? "");
            }
            return Math.Sign(result);
        }
    }

    /// <summary>
    /// Like 演算子
    /// </summary>
    public sealed class LikeOperator
    {
        /// <summary>
        /// 文字列がパターン（* ? # [文字リスト] [!文字リスト]）に一致するか判定します。
        /// </summary>
        public static bool LikeString(string source, string pattern, CompareMethod compareOption)
        {
            StringBuilder regex = new StringBuilder("^");
            string p = pattern ?? "";
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                switch (c)
                {
                    case '*':
                        regex.Append(".*");
                        break;
                    case '?':
                        regex.Append('.');
                        break;
                    case '#':
                        regex.Append("[0-9]");
                        break;
                    case '[':
                        int end = p.IndexOf(']', i + 1);
                        if (end < 0)
                        {
                            throw new ArgumentException("パターン文字列が無効です。", nameof(pattern));
                        }
                        string list = p.Substring(i + 1, end - i - 1);
                        if (list.Length == 0)
                        {
                            // [] は長さ 0 の文字列に一致する
                            i = end;
                            break;
                        }
                        bool negate = list[0] == '!';
                        if (negate)
                        {
                            list = list.Substring(1);
                        }
                        regex.Append(negate ? "[^" : "[");
                        foreach (char lc in list)
                        {
                            regex.Append(lc == '-' ? "-" : Regex.Escape(lc.ToString()).Replace("]", "\\]"));
                        }
                        regex.Append(']');
                        i = end;
                        break;
                    default:
                        regex.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            regex.Append('$');

            RegexOptions options = RegexOptions.Singleline;
            if (compareOption == CompareMethod.Text)
            {
                options |= RegexOptions.IgnoreCase;
            }
            return Regex.IsMatch(source ?? "", regex.ToString(), options);
        }
    }

    /// <summary>
    /// デザイナ生成クラスを示す属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DesignerGeneratedAttribute : Attribute
    {
    }

    /// <summary>
    /// 標準モジュールを示す属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class StandardModuleAttribute : Attribute
    {
    }
}
