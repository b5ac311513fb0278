/*
 * Inserts slashes into fixed-length digit dates and normalises text for partial-match searching.
 * The date helpers all go through Slash, which returns the input unchanged unless it has exactly
 * the expected number of ASCII digits.
 */
using System.Text;
using Microsoft.VisualBasic;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// 書式の共通処理（形式に合わない値はそのまま返します）
    /// </summary>
    public static class SharedFormat
    {
        /// <summary>yyyyMMdd を yyyy/MM/dd にします。</summary>
        public static string DateYmdF(string value)
        {
            return Slash(value, 8, 4, 6);
        }

        /// <summary>yyyyMM を yyyy/MM にします。</summary>
        public static string DateYmF(string value)
        {
            return Slash(value, 6, 4);
        }

        /// <summary>yyMMdd を yy/MM/dd にします。</summary>
        public static string DateSYmdF(string value)
        {
            return Slash(value, 6, 2, 4);
        }

        /// <summary>MMdd を MM/dd にします。</summary>
        public static string DateMdF(string value)
        {
            return Slash(value, 4, 2);
        }

        /// <summary>
        /// 部分一致の検索用に、ひらがなをカタカナに、全角を半角に、英字を大文字にそろえます。
        /// </summary>
        public static string SearchFormatString(string value)
        {
            StringBuilder sb = new StringBuilder(value ?? "");
            for (int i = 0; i < sb.Length; i++)
            {
                if (sb[i] >= '\u3041' && sb[i] <= '\u3096')
                {
                    // Adding 0x60 moves each hiragana in this range to the matching katakana; for
                    // example, U+3042 becomes U+30A2.
                    sb[i] = (char)(sb[i] + 0x60);
                }
            }
            // StrConv Narrow then converts full-width characters to half-width, and the uppercase
            // step runs last so the narrowed letters are also upper-cased. Null input becomes an
            // empty string.
            return Strings.StrConv(sb.ToString(), VbStrConv.Narrow, 0).ToUpperInvariant();
        }

        /// <summary>
        /// 指定桁数の数字に、指定位置で「/」を入れます。
        /// </summary>
        private static string Slash(string value, int length, params int[] positions)
        {
            if (value == null || value.Length != length || !SharedCheck.IsNumber(value))
            {
                return value;
            }
            // Inserting from the last position backwards keeps the earlier indices valid: 20240315
            // with positions 4 and 6 becomes 202403/15, then 2024/03/15.
            for (int i = positions.Length - 1; i >= 0; i--)
            {
                value = value.Insert(positions[i], "/");
            }
            return value;
        }
    }
}
