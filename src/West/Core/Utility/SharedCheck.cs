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
            if (body.StartsWith("-"))
            {
                if (!isMinus)
                {
                    return false;
                }
                body = body.Substring(1);
            }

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
    }
}
