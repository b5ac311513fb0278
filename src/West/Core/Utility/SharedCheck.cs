/*
 * Validates input strings: ASCII digits only, signed decimals within digit limits, half-width
 * characters, letter case and fixed-format dates. IsNumber is the base test for the numeric and
 * date checks, so full-width digits never pass any of those checks. Null or empty input fails the
 * digit, numeric and date checks but passes the character and case checks.
 */
using System.Globalization;
using System.Linq;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// 入力値チェックの共通処理
    /// </summary>
    public static class SharedCheck
    {
        /// <summary>
        /// 半角数字（0～9）だけの文字列か判定します。
        /// </summary>
        public static bool IsNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (char c in value)
            {
                // Only ASCII 0 to 9 pass, so full-width digits, signs and spaces all fail.
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 桁数の範囲内の数値か判定します。
        /// </summary>
        /// <param name="value">判定する文字列</param>
        /// <param name="isMinus">マイナスを許すか</param>
        /// <param name="maxSeisu">整数部の最大桁数</param>
        /// <param name="maxSyosu">小数部の最大桁数</param>
        public static bool IsNumeric(string value, bool isMinus, int maxSeisu, int maxSyosu)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            string body = value;
            // One leading minus is removed when it is allowed; for example, -12.5 with isMinus
            // false fails at once.
            if (body.StartsWith("-"))
            {
                if (!isMinus)
                {
                    return false;
                }
                body = body.Substring(1);
            }

            // Both parts must be non-empty digit runs: 12. and .5 fail, and 1.2.3 splits into
            // three parts and fails. With maxSeisu 2 and maxSyosu 1, 12.5 passes but 123 fails.
            string[] parts = body.Split('.');
            if (parts.Length > 2 || !IsNumber(parts[0]) || parts[0].Length > maxSeisu)
            {
                return false;
            }
            if (parts.Length == 2 && (!IsNumber(parts[1]) || parts[1].Length > maxSyosu))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 数値（マイナス・桁数の制限なし）か判定します。1文字なら半角数字だけが該当します。
        /// </summary>
        public static bool IsNumeric(string value)
        {
            return IsNumeric(value, false, int.MaxValue, int.MaxValue);
        }

        /// <summary>
        /// すべて半角文字（ASCII・半角カナ）か判定します。
        /// </summary>
        public static bool IsNarrowChar(string value)
        {
            // Accepts everything up to the tilde, control characters included, plus the half-width
            // katakana block; null or empty input passes.
            return (value ?? "").All(c => c <= '\u007E' || (c >= '\uFF61' && c <= '\uFF9F'));
        }

        /// <summary>
        /// 英大文字を含まないか判定します。
        /// </summary>
        public static bool IsLowerChar(string value)
        {
            // char.IsUpper also matches non-ASCII capitals such as full-width letters, so those
            // fail too.
            return !(value ?? "").Any(char.IsUpper);
        }

        /// <summary>
        /// 英小文字を含まないか判定します。
        /// </summary>
        public static bool IsUpperChar(string value)
        {
            return !(value ?? "").Any(char.IsLower);
        }

        /// <summary>
        /// yyyyMMdd 形式の正しい日付か判定します。
        /// </summary>
        public static bool IsLongDateUf(string value)
        {
            return IsDate(value, "yyyyMMdd");
        }

        /// <summary>
        /// yyyyMM 形式の正しい年月か判定します。
        /// </summary>
        public static bool IsShortDateUf(string value)
        {
            return IsDate(value, "yyyyMM");
        }

        /// <summary>
        /// MMdd 形式の正しい月日か判定します（2月29日を含みます）。
        /// </summary>
        public static bool IsMonthDateUf(string value)
        {
            // Prefixing the leap year 2000 lets 0229 pass; the IsNumber test runs first, so null
            // input is rejected before it is concatenated.
            return IsNumber(value) && IsDate("2000" + value, "yyyyMMdd");
        }

        /// <summary>
        /// 指定形式の日付か判定します。
        /// </summary>
        private static bool IsDate(string value, string format)
        {
            // The digit and exact-length tests run first, so 2024/1/1 fails; TryParseExact then
            // checks the calendar, so 20230229 fails and 20240229 passes.
            return IsNumber(value) && value.Length == format.Length
                   && System.DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }
    }
}
