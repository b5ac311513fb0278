using Norroto.West.Core.Utility;
using Xunit;

namespace Norroto.Tests.West.Utility
{
    public class SharedStringTests
    {
        [Fact]
        public void MixedWidthTextIsCountedAndCutInShiftJisBytes()
        {
            // 半角英字 1、全角かな 2、半角カナ 1 バイト
            Assert.Equal(6, SharedString.GetByteCount("aあｱ漢"));
            Assert.Equal(0, SharedString.GetByteCount(null));

            // 2 バイト文字の途中では切らない
            Assert.Equal("a", SharedString.ByteSubString("aあｱ漢", 2));
            Assert.Equal("aあｱ", SharedString.ByteSubString("aあｱ漢", 5));
            Assert.Equal("aあｱ漢", SharedString.ByteSubString("aあｱ漢", 10));

            Assert.Equal("ｱ漢", SharedString.RightSubstring("aあｱ漢", 2));
            Assert.Equal("ab", SharedString.RightSubstring("ab", 4));
            Assert.Equal("", SharedString.RightSubstring(null, 4));
        }
    }
}
