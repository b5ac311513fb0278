/*
 * Counts Shift_JIS bytes and cuts strings either by byte length or from the right end. Both byte
 * methods share one encoding instance, which is created once.
 */
using System.Text;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// 文字列の共通処理（バイト数は Shift_JIS で数えます）
    /// </summary>
    public static class SharedString
    {
        /// <summary>Shift_JIS</summary>
        private static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// Shift_JIS でのバイト数を返します。
        /// </summary>
        public static int GetByteCount(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null counts as zero bytes, the same as an empty string.
                return 0;
            }
            return SJIS.GetByteCount(value);
        }

        /// <summary>
        /// 先頭から指定バイト数（Shift_JIS）までの文字列を返します。2バイト文字の途中では切りません。
        /// </summary>
        public static string ByteSubString(string value, int byteCount)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            int total = 0;
            int length = 0;
            while (length < value.Length)
            {
                // Each character is measured on its own, and the loop stops before the first one
                // that would go over the limit. For example, aあb with 2 bytes gives a, because あ
                // adds 2 and the total would become 3.
                int size = SJIS.GetByteCount(value.Substring(length, 1));
                if (total + size > byteCount)
                {
                    break;
                }
                total += size;
                length++;
            }
            return value.Substring(0, length);
        }

        /// <summary>
        /// 末尾から指定文字数の文字列を返します。
        /// </summary>
        public static string RightSubstring(string value, int length)
        {
            if (value == null)
            {
                return "";
            }
            // A length equal to or greater than the string length returns the whole string; a
            // negative length makes Substring throw.
            if (value.Length <= length)
            {
                return value;
            }
            return value.Substring(value.Length - length);
        }
    }
}
