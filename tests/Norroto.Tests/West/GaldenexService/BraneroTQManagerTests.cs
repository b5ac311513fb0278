/*
 * Tests the BraneroTQManager number helpers. A TQ number is an 11-digit body plus one check digit
 * (the body mod 7), shown either as 12 plain digits or in 4-4-4 form with hyphens. The helpers
 * make and check check digits, step numbers forwards and backwards, issue numbers from ranges, and
 * format TQ and Swk numbers. Invalid input raises BaseException, except in IsTQCheckDigit and the
 * formatters.
 */
using System.Collections.Generic;
using Norroto.West.Core.Exceptions;
using Norroto.West.Core.GaldenexService;
using Norroto.West.Core.GaldenexService.Entity;
using Xunit;

namespace Norroto.Tests.West.GaldenexService
{
    public class BraneroTQManagerTests
    {
        [Fact]
        public void TQCheckDigitIsMadeCheckedAndAdded()
        {
            // 12345678901 mod 7 = 3
            Assert.Equal("3", BraneroTQManager.CreateTQCheckDigit("12345678901"));
            // Hyphens are ignored, and this 12-digit input gives the same 3 as its first 11
            // digits.
            Assert.Equal("3", BraneroTQManager.CreateTQCheckDigit("1234-5678-9019"));
            Assert.Equal("123456789013", BraneroTQManager.AddTQCheckDigit("12345678901"));
            Assert.True(BraneroTQManager.IsTQCheckDigit("1234-5678-9013"));
            Assert.False(BraneroTQManager.IsTQCheckDigit("123456789012"));
            // An 11-digit body without a check digit fails, and null gives false rather than
            // throwing.
            Assert.False(BraneroTQManager.IsTQCheckDigit("12345678901"));
            Assert.False(BraneroTQManager.IsTQCheckDigit(null));

            Assert.Throws<BaseException>(() => BraneroTQManager.CreateTQCheckDigit(null));
            // Inputs of 10 digits or with a letter throw, and so does adding a check digit to a
            // number that already has 12 digits.
            Assert.Throws<BaseException>(() => BraneroTQManager.CreateTQCheckDigit("1234567890"));
            Assert.Throws<BaseException>(() => BraneroTQManager.CreateTQCheckDigit("1234567890A"));
            Assert.Throws<BaseException>(() => BraneroTQManager.AddTQCheckDigit("123456789013"));
        }

        [Fact]
        public void TQNumberMovesWithAndWithoutFormat()
        {
            // 12345678902 mod 7 = 4, 12345678900 mod 7 = 2, 12345678911 mod 7 = 6
            Assert.Equal("123456789024", BraneroTQManager.NextTQNumber("123456789013", false));
            // NextTQNumber steps 12345678901 up to 12345678902 with check digit 4. BackTQNumber
            // steps down to 12345678900 with check digit 2, and true gives the hyphenated form.
            Assert.Equal("1234-5678-9002", BraneroTQManager.BackTQNumber("1234-5678-9013", true));
            // The move takes an 11-digit body without a check digit: 12345678901 + 10 =
            // 12345678911, check digit 6.
            Assert.Equal("123456789116", BraneroTQManager.MoveTQNumber("12345678901", false, 10));

            // A body of 00000000000 cannot step down, and a body of 99999999999 cannot step up.
            BaseException under = Assert.Throws<BaseException>(() => BraneroTQManager.BackTQNumber("000000000000", false));
            Assert.Contains("最小値を下回っています", under.Message);
            BaseException over = Assert.Throws<BaseException>(() => BraneroTQManager.NextTQNumber("999999999996", false));
            Assert.Contains("最大値を上回っています", over.Message);
            Assert.Throws<BaseException>(() => BraneroTQManager.MoveTQNumber(null, false, 1));
            Assert.Throws<BaseException>(() => BraneroTQManager.MoveTQNumber("123", false, 1));
            Assert.Throws<BaseException>(() => BraneroTQManager.MoveTQNumber("1234567890X", false, 1));
        }

        [Fact]
        public void RangeTQNumberStaysInsideRangesAndMovesOn()
        {
            // The ranges are not in order (200 to 201 comes before 100 to 102), and their bounds
            // are 11-digit bodies.
            var ranges = new List<TQRangeEntity>
            {
                new TQRangeEntity { StartNumberToFormat = "00000000200", EndNumberToFormat = "00000000201" },
                new TQRangeEntity { StartNumberToFormat = "00000000100", EndNumberToFormat = "00000000102" },
            };
            string start = BraneroTQManager.AddTQCheckDigit("00000000101");

            // 範囲を超えたら次の範囲の先頭へ、最後の範囲を超えたら最小の番号へ戻る
            List<string> next = BraneroTQManager.RangeTQNumber(ranges, start, 4, true, false);
            // Trace from 101: 102 (102 mod 7 = 4); past 102, on to 200 (mod 7 = 4); then 201 (mod
            // 7 = 5); past the last range, back to 100 (mod 7 = 2).
            Assert.Equal(new[] { "000000001024", "000000002004", "000000002015", "000000001002" }, next);

            // 次からでない場合は指定した番号から払い出す
            Assert.Equal(new[] { "0000-0000-1013" }, BraneroTQManager.RangeTQNumber(ranges, start, 1, false, true));
            // The range overload returns the single next number, 102 with check digit 4, in
            // formatted form.
            Assert.Equal("0000-0000-1024", BraneroTQManager.NextTQNumber(ranges, start, true));
        }

        [Fact]
        public void FormatTQAndSwkNumbers()
        {
            Assert.Equal("1234-5678-9013", BraneroTQManager.FormatTQNumber("123456789013"));
            // Only a 12-character input is hyphenated; other lengths come back unchanged, and null
            // gives null.
            Assert.Equal("12345", BraneroTQManager.FormatTQNumber("12345"));
            Assert.Null(BraneroTQManager.FormatTQNumber(null));

            // A 7-digit Swk number is split 3-2-2. A leading zero is dropped, so "0123456" becomes
            // "12-34-56", while 6 digits stay unchanged.
            Assert.Equal("12-34-56", BraneroTQManager.FormatSwkNumber("0123456"));
            Assert.Equal("123-45-67", BraneroTQManager.FormatSwkNumber("1234567"));
            Assert.Equal("123456", BraneroTQManager.FormatSwkNumber("123456"));
            Assert.Null(BraneroTQManager.FormatSwkNumber(null));
        }

        [Fact]
        public void SwkCheckDigitWithAndWithoutMarks()
        {
            // 1234567 mod 7 = 5
            Assert.Equal("5", BraneroTQManager.CreateSwkCheckDigit("1234567"));
            Assert.Equal("12345675", BraneroTQManager.AddSwkCheckDigit("1234567", false));
            // With true, the result is wrapped in an "a" at each end.
            Assert.Equal("a12345675a", BraneroTQManager.AddSwkCheckDigit("1234567", true));

            Assert.Throws<BaseException>(() => BraneroTQManager.CreateSwkCheckDigit(null));
            // A 6-digit or non-numeric Swk body throws.
            Assert.Throws<BaseException>(() => BraneroTQManager.CreateSwkCheckDigit("123456"));
            Assert.Throws<BaseException>(() => BraneroTQManager.AddSwkCheckDigit("12345A7", false));
        }
    }
}
