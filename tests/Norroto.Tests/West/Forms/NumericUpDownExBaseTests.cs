/*
 * Tests NumericUpDownExBase with range -10 to 100 and one decimal place on a shown form. It covers
 * the required, format and range messages through MyErrProvider, ControlClear with ClearValue and
 * its events, the byte limit applied in KeyPress, and a linked label. Input goes into the inner
 * TextBox, so the checks see raw typed text rather than a value that has already been rounded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norroto.West.Core.Forms;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class NumericUpDownExBaseTests
    {
        private static FormExBase NewForm(out NumericUpDownExBase nud, out Label label)
        {
            var form = new FormExBase();
            // The expected messages below quote these settings: a range of -10 to 100, three
            // integer digits, one decimal digit, and minus input allowed.
            nud = new NumericUpDownExBase { Minimum = -10, Maximum = 100, DecimalPlaces = 1 };
            label = new Label();
            nud.LinkControl.Add(new LinkControlSetteing { LinkControl = label });
            form.Controls.Add(nud);
            form.Controls.Add(label);
            return WinFormsTest.Show(form);
        }

        [Fact]
        public void NumericFormatAndRangeErrorsGiveTheirMessages()
        {
            using (FormExBase form = NewForm(out NumericUpDownExBase nud, out _))
            {
                // 利用者の入力（NumericUpDown.Text は代入時に値へ丸められるため、内部のテキストボックスへ入れる）
                TextBox typed = nud.Controls.OfType<TextBox>().First();
                typed.Text = "";
                Assert.False(nud.ErrorCheck());
                Assert.Equal("入力必須項目です。入力してください。", form.MyErrProvider.GetError(nud));

                typed.Text = "1a";
                Assert.False(nud.ErrorCheck());
                Assert.Equal("数値で入力してください。\r\n(整数部3桁、小数部1桁、マイナス入力可能)", form.MyErrProvider.GetError(nud));

                // "100.5" is a valid number but is above Maximum 100, so the range message wins
                // over the format message.
                typed.Text = "100.5";
                Assert.False(nud.ErrorCheck());
                Assert.Equal("-10以上100以下の値を入力してください。", form.MyErrProvider.GetError(nud));

                // Minimum itself passes, because the range is inclusive.
                typed.Text = "-10";
                Assert.True(nud.ErrorCheck());
                Assert.Equal("", form.MyErrProvider.GetError(nud));
            }
        }

        [Fact]
        public void ControlClearSetsClearValue()
        {
            using (FormExBase form = NewForm(out NumericUpDownExBase nud, out _))
            {
                var events = new List<string>();
                nud.ControlClearing += (s, e) => events.Add("clearing");
                nud.ControlCleared += (s, e) => events.Add("cleared");
                // 5 is inside -10 to 100, so ControlClear sets Value to exactly 5.
                nud.ClearValue = 5;
                nud.Value = 50;

                nud.ControlClear();
                Assert.Equal(5, nud.Value);
                Assert.Equal(new[] { "clearing", "cleared" }, events);

                nud.Value = 50;
                // With IsControlClear off, ControlClear leaves Value at 50.
                nud.IsControlClear = false;
                nud.ControlClear();
                Assert.Equal(50, nud.Value);

                // 既定のクリア値 0 が範囲外なら最小値にする
                nud.IsControlClear = true;
                nud.ClearValue = 0;
                nud.Minimum = 1;
                nud.ControlClear();
                Assert.Equal(1, nud.Value);
            }
        }

        [Fact]
        public void TypingStopsAtTheShiftJisByteLimit()
        {
            using (FormExBase form = NewForm(out NumericUpDownExBase nud, out _))
            {
                // 最大桁数 = 符号1 + 整数部3 + 小数点1 + 小数部1 = 6 バイト
                TextBox typed = nud.Controls.OfType<TextBox>().First();
                typed.Text = "-100.";
                // "-100." is 5 bytes, so a half-width '5' makes 6 and is allowed (Handled false).
                Assert.False(WinFormsTest.KeyPress(nud, '5').Handled);
                typed.Text = "-100.5";
                // At 6 bytes the field is full, so any further digit is rejected.
                Assert.True(WinFormsTest.KeyPress(nud, '5').Handled);
                typed.Text = "-100.";
                // A full-width '５' is 2 bytes in Shift JIS, so 5 + 2 = 7 is over the limit.
                // Backspace is still let through.
                Assert.True(WinFormsTest.KeyPress(nud, '５').Handled);
                Assert.False(WinFormsTest.KeyPress(nud, '\b').Handled);
            }
        }

        [Fact]
        public void LinkedLabelFollowsEnabledAndVisible()
        {
            using (FormExBase form = NewForm(out NumericUpDownExBase nud, out Label label))
            {
                // The label follows both Visible and Enabled. Only Visible is checked again after
                // it is restored.
                nud.Visible = false;
                Assert.False(label.Visible);
                nud.Enabled = false;
                Assert.False(label.Enabled);
                nud.Visible = true;
                Assert.True(label.Visible);
            }
        }
    }
}
