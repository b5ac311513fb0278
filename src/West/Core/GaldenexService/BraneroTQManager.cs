/*
 * Validates, creates and steps through TQ numbers, formats them, and builds check digits for
 * sorting codes. A TQ number is 11 digits plus one check digit, which is the 11-digit value modulo
 * 7, and hyphens are stripped before any check. MoveTQNumber does the stepping: it adds an offset,
 * keeps the result within 11 digits and recomputes the check digit. BackTQNumber, NextTQNumber and
 * RangeTQNumber are built on it. RangeTQNumber also keeps generated numbers inside a list of
 * allowed ranges, jumping forward to the next range start and wrapping to the lowest one. Sorting
 * codes use the same modulo-7 rule over 7 digits.
 */
using System;
using System.Linq;

using System.Collections.Generic;
using Norroto.West.Core.Exceptions;
using Norroto.West.Core.GaldenexService.Entity;

namespace Norroto.West.Core.GaldenexService
{
    /// <summary>
    /// TQ管理クラス。
    /// </summary>
    public class BraneroTQManager
    {

        /// <summary>
        /// TQ番号のチェックデジットを判定します。
        /// </summary>
        public static bool IsTQCheckDigit(string tqNumber)
        {
            if (tqNumber == null)
            {
                // A null number is reported as invalid instead of throwing, unlike the other
                // methods here.
                return false;
            }

            tqNumber = tqNumber.Replace("-", "");
            if (tqNumber.Length != 12)
            {
                // Only a complete number passes: after hyphens are removed it must be exactly 12
                // characters, so an 11-digit number without its check digit is rejected.
                return false;
            }

            // The first 11 characters decide the expected digit. If they are not numeric,
            // CreateTQCheckDigit throws and the exception is not caught here.
            string after = CreateTQCheckDigit(tqNumber);

            // The expected digit is compared as text with the twelfth character.
            if (tqNumber.Substring(11, 1) != after)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// TQ番号のチェックデジットを作成します。
        /// </summary>
        public static string CreateTQCheckDigit(string tqNumber)
        {
            if (tqNumber == null)
            {
                throw new BaseException("CreateTQCheckDigitの引数(tqNumber)にNothingが指定されています。", false);
            }

            tqNumber = tqNumber.Replace("-", "");
            // Both the bare 11-digit form and the full 12-digit form are accepted. In the 12-digit
            // form the existing check digit is ignored.
            if (tqNumber.Length != 11 && tqNumber.Length != 12)
            {
                throw new BaseException("CreateTQCheckDigitの引数(tqNumber：" + tqNumber + ")の桁数に誤りがあります。", false);
            }

            long top11;
            if (!long.TryParse(tqNumber.Substring(0, 11), out top11))
            {
                throw new BaseException("CreateTQCheckDigitの引数(tqNumber：" + tqNumber + ")を数値に変換できません。", false);
            }

            // The check digit is a single character from 0 to 6. For example, 12345678901 % 7 = 3,
            // so "1234-5678-901" yields "3".
            long remainder = top11 % 7;

            return remainder.ToString();
        }

        /// <summary>
        /// TQ番号にチェックデジットを追加します。
        /// </summary>
        public static string AddTQCheckDigit(string tqNumber)
        {
            // Calling CreateTQCheckDigit first rejects null, non-numeric input and wrong lengths
            // before the stricter 11-digit check below.
            string after = CreateTQCheckDigit(tqNumber);

            if (tqNumber.Replace("-", "").Length != 11)
            {
                throw new BaseException("AddTQCheckDigitの引数(tqNumber：" + tqNumber + ")の桁数に誤りがあります。", false);
            }

            // The input is returned as given, hyphens included, so "1234-5678-901" becomes
            // "1234-5678-9013".
            return tqNumber + after;
        }

        /// <summary>
        /// 振分コードのチェックデジットを作成します。
        /// </summary>
        public static string CreateSwkCheckDigit(string swkCode)
        {
            if (swkCode == null)
            {
                throw new BaseException("CreateSwkCheckDigitの引数(swkCode)にNothingが指定されています。", false);
            }

            // Unlike TQ numbers, sorting codes keep their hyphens, so a formatted code such as
            // "123-45-67" fails this length check.
            if (swkCode.Length != 7)
            {
                throw new BaseException("CreateSwkCheckDigitの引数(swkCode：" + swkCode + ")の桁数に誤りがあります。", false);
            }

            long top7;
            if (!long.TryParse(swkCode, out top7))
            {
                throw new BaseException("CreateSwkCheckDigitの引数(swkCode：" + swkCode + ")を数値に変換できません。", false);
            }

            // For example, 1234567 % 7 = 5, so "1234567" yields "5".
            long remainder = top7 % 7;

            return remainder.ToString();
        }

        /// <summary>
        /// 振分コードにチェックデジットを追加します。
        /// </summary>
        public static string AddSwkCheckDigit(string swkCode, bool addSsBit)
        {
            string after = CreateSwkCheckDigit(swkCode);

            if (!addSsBit)
            {
                return swkCode + after;
            }
            // With addSsBit set, the code and its digit are wrapped in a leading and trailing "a":
            // "1234567" becomes "a12345675a".
            return "a" + swkCode + after + "a";
        }

        /// <summary>
        /// TQ番号を加減算します。
        /// </summary>
        public static string MoveTQNumber(string tqNumber, bool isFormat, int moveValue)
        {
            if (tqNumber == null)
            {
                throw new BaseException("MoveTQNumberの引数(tqNumber)にNothingが指定されています。", false);
            }

            tqNumber = tqNumber.Replace("-", "");
            if (tqNumber.Length != 11 && tqNumber.Length != 12)
            {
                throw new BaseException("MoveTQNumberの引数(tqNumber：" + tqNumber + ")の桁数に誤りがあります。", false);
            }

            long top11;
            // Any existing check digit is dropped; only the first 11 digits are moved.
            if (!long.TryParse(tqNumber.Substring(0, 11), out top11))
            {
                throw new BaseException("MoveTQNumberの引数(tqNumber：" + tqNumber + ")を数値に変換できません。", false);
            }

            top11 = top11 + moveValue;

            // These bounds keep the result within 11 digits. Stepping back from zero, or forward
            // past 99999999999, throws instead of wrapping.
            if (top11 < 0)
            {
                throw new BaseException("MoveTQNumberの引数(tqNumber：" + tqNumber + ")を加減算した結果、最小値を下回っています。", false);
            }

            if (top11 > 99999999999)
            {
                throw new BaseException("MoveTQNumberの引数(tqNumber：" + tqNumber + ")を加減算した結果、最大値を上回っています。", false);
            }

            // Padding restores leading zeros lost in the numeric conversion, so the result stays
            // 11 characters long.
            string next11 = top11.ToString().PadLeft(11, '0');

            string check1 = CreateTQCheckDigit(next11);

            if (isFormat)
            {
                // Formatted output is 4-4-3 digits followed by the check digit. For example,
                // moving "0000-0000-0006" by 1 gives 7, whose check digit is 0, producing
                // "0000-0000-0070".
                return string.Format("{0}-{1}-{2}{3}", next11.Substring(0, 4), next11.Substring(4, 4), next11.Substring(8, 3), check1);
            }
            else
            {
                return next11 + check1;
            }
        }

        /// <summary>
        /// TQ番号を1つ前に戻します。
        /// </summary>
        public static string BackTQNumber(string tqNumber, bool isFormat)
        {
            return MoveTQNumber(tqNumber, isFormat, -1);
        }

        /// <summary>
        /// TQ番号を1つ進めます。
        /// </summary>
        public static string NextTQNumber(string tqNumber, bool isFormat)
        {
            return MoveTQNumber(tqNumber, isFormat, 1);
        }

        /// <summary>
        /// TQ番号を1つ進めます。
        /// </summary>
        public static string NextTQNumber(List<TQRangeEntity> tqRanges, string tqNumber, bool isFormat)
        {
            // With isNextStart true, RangeTQNumber yields the number after tqNumber within the
            // ranges, and First takes it from the one-element list.
            return RangeTQNumber(tqRanges, tqNumber, 1, true, isFormat).First();
        }

        /// <summary>
        /// TQ番号を範囲取得します。
        /// </summary>
        public static List<string> RangeTQNumber(List<TQRangeEntity> tqRanges, string tqStart, int tqCount, bool isNextStart, bool isFormat)
        {
            string startNumber = tqStart.Replace("-", "");

            // 次のスタートTQ番号を取得する場合は、指定されたTQ番号まで戻す
            if (!isNextStart)
            {
                // Stepping back one makes the loop's first advance land on tqStart itself, so with
                // isNextStart false the start number is the first result.
                startNumber = BackTQNumber(startNumber, false);
            }

            List<string> result = new List<string>();
            // TQ番号を取得
            for (int no = 1; no <= tqCount; no++)
            {

                // TQ番号を進める
                startNumber = NextTQNumber(startNumber, false);

                // Range bounds are compared ordinally against the first 11 digits only. Ordinal
                // order matches numeric order only when all bounds are unhyphenated strings of the
                // same width.
                string checkNumber = startNumber.Substring(0, 11);

                // TQ番号が範囲内にあるかを確認
                var range = from x in tqRanges
                            where string.CompareOrdinal(x.StartNumberToFormat ?? "", checkNumber) <= 0
                            & string.CompareOrdinal(x.EndNumberToFormat ?? "", checkNumber) >= 0
                            select x;

                // 範囲外の場合、範囲内で最も小さいTQ番号を取得
                if (!range.Any())
                {
                    // When the advanced number falls outside every range, it jumps to the lowest
                    // range start at or above it, which is the start of the next range.
                    startNumber = (from x in tqRanges
                                   where string.CompareOrdinal(x.StartNumberToFormat ?? "", checkNumber) >= 0
                                   select x.StartNumberToFormat).Min();

                    // 取得できなかった場合は、最も小さいTQ番号
                    if (startNumber == null)
                    {
                        // Past the last range it wraps to the lowest start of all. With an empty
                        // range list both lookups give null, and AddTQCheckDigit then throws.
                        startNumber = (from x in tqRanges select x.StartNumberToFormat).Min();
                    }

                    // Range starts carry no check digit, so one is added. Later iterations keep
                    // counting from this jumped-to number.
                    startNumber = AddTQCheckDigit(startNumber);
                }

                if (isFormat)
                {
                    // Each number held here is 12 digits without hyphens, so FormatTQNumber splits
                    // it 4-4-4.
                    result.Add(FormatTQNumber(startNumber));
                }
                else
                {
                    result.Add(startNumber);
                }
            }


            return result;
        }

        /// <summary>
        /// TQ番号を指定した形式に変換する
        /// TQ番号以外の12桁でない文字列の場合は、
        /// 元の値をそのまま返す
        /// </summary>
        /// <param name="tqNumber">変換するTQ番号</param>
        /// <returns>変換後のTQ番号</returns>
        public static string FormatTQNumber(string tqNumber)
        {
            if (tqNumber == null)
            {
                return tqNumber;
            }

            if (tqNumber.Length != 12)
            {
                // Any value that is not exactly 12 characters, including an already hyphenated
                // number, comes back unchanged.
                return tqNumber;
            }

            return string.Format("{0}-{1}-{2}", tqNumber.Substring(0, 4), tqNumber.Substring(4, 4), tqNumber.Substring(8, 4));
        }

        /// <summary>
        /// 振分コードを指定した形式に変換する
        /// 振分コード以外の7桁でない文字列の場合は、
        /// 元の値をそのまま返す
        /// </summary>
        /// <param name="swkCode">変換する振分コード</param>
        /// <returns>変換後の振分コード</returns>
        public static string FormatSwkNumber(string swkCode)
        {
            if (swkCode == null)
            {
                return swkCode;
            }

            if (swkCode.Length != 7)
            {
                return swkCode;
            }

            // A leading zero is dropped and the other six digits are split 2-2-2: "0123456"
            // becomes "12-34-56". Otherwise the split is 3-2-2: "1234567" becomes "123-45-67".
            if (swkCode.Substring(0, 1) == "0")
            {
                return string.Format("{0}-{1}-{2}", swkCode.Substring(1, 2), swkCode.Substring(3, 2), swkCode.Substring(5, 2));

            }
            else
            {
                return string.Format("{0}-{1}-{2}", swkCode.Substring(0, 3), swkCode.Substring(3, 2), swkCode.Substring(5, 2));
            }
        }

    }
}
