/*
 * Tests the form's error provider: SetError with an InputErrorProviderSetting applies icon padding
 * and alignment, turns the literal \n into CRLF and raises SetErrored with the control and text.
 * An empty setting falls back to padding 5 and MiddleRight. Empty text only clears the error and
 * raises no event.
 */
using System.Windows.Forms;
using Norroto.West.Core.Errors;
using Norroto.West.Core.Forms;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class ErrorProviderExBaseTests
    {
        [Fact]
        public void SetErrorWithSettingAppliesIconAndRaisesSetErrored()
        {
            var form = new FormExBase();
            var box = new TextBox();
            form.Controls.Add(box);
            using (WinFormsTest.Show(form))
            {
                ErrorProviderExBase provider = form.MyErrProvider;
                SetErroredEventArgs raised = null;
                provider.SetErrored += (s, e) => raised = e;

                // The verbatim string holds a backslash and an n, not a newline, so the CRLF in
                // the result comes from the provider.
                provider.SetError(box, @"一行目\n二行目", new InputErrorProviderSetting { IconPadding = 12, IconAlignment = ErrorIconAlignment.TopLeft });
                Assert.Equal(12, provider.GetIconPadding(box));
                Assert.Equal(ErrorIconAlignment.TopLeft, provider.GetIconAlignment(box));
                Assert.Same(box, raised.Control);
                Assert.Equal("一行目\r\n二行目", raised.ErrorText);
                Assert.Equal("一行目\r\n二行目", provider.GetError(box));

                // 未設定は既定値
                provider.SetError(box, "エラー", new InputErrorProviderSetting());
                Assert.Equal(5, provider.GetIconPadding(box));
                Assert.Equal(ErrorIconAlignment.MiddleRight, provider.GetIconAlignment(box));

                // 空文字はクリアだけでイベントなし
                raised = null;
                provider.SetError(box, "", new InputErrorProviderSetting());
                // Raised was reset above, so null shows that clearing raised no event.
                Assert.Null(raised);
                Assert.Equal("", provider.GetError(box));
            }
        }
    }
}
