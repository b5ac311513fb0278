using System.Windows.Forms;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Forms;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class FormExBaseTests
    {
        [Fact]
        public void ErrorsAreCheckedAddedShownAndCleared()
        {
            var form = new FormExBase();
            var name = new TextBoxExBase { IsMustInput = true, TabIndex = 1 };
            name.ControlSetting.ViewItemName = "氏名";
            var memo = new TextBoxExBase { TabIndex = 2 };
            var first = new TextBoxExBase { TabIndex = 0 };
            form.Controls.AddRange(new Control[] { memo, name, first });
            using (WinFormsTest.Show(form))
            {
                memo.Focus();
                Assert.False(form.MyErrorCheck(form));
                form.MyErrorAdd("独自エラー", memo);
                Assert.Equal("独自エラー", form.MyErrProvider.GetError(memo));

                var shown = WinFormsTest.AnswerMessageBoxes(form.MyErrorShow, DialogResult.OK);
                Assert.Equal(new[] { "【氏名】入力必須項目です。入力してください。\r\n独自エラー" }, shown);
                Assert.True(name.Focused);

                form.MyErrorClear();
                Assert.Equal("", form.MyErrProvider.GetError(name));
                Assert.Equal("", form.MyErrProvider.GetError(memo));
                Assert.Empty(WinFormsTest.AnswerMessageBoxes(form.MyErrorShow));

                name.Text = "山田";
                Assert.True(form.MyErrorCheck(form));
            }
        }

        [Fact]
        public void TextBoxEnterChecksAndMovesUnlessCancelled()
        {
            var form = new FormExBase();
            var box = new TextBoxExBase { IsMustInput = true, TabIndex = 0 };
            var next = new TextBoxExBase { TabIndex = 1 };
            form.Controls.AddRange(new Control[] { box, next });
            using (WinFormsTest.Show(form))
            {
                box.Focus();
                WinFormsTest.KeyPress(box, '\r');
                Assert.True(box.Focused);
                Assert.Equal("入力必須項目です。入力してください。", form.MyErrProvider.GetError(box));

                box.Text = "入力";
                bool cancel = true;
                box.KeyPressEnter += (s, e) => e.MoveCancel = cancel;
                WinFormsTest.KeyPress(box, '\r');
                Assert.True(box.Focused);

                cancel = false;
                WinFormsTest.KeyPress(box, '\r');
                Assert.True(next.Focused);
            }
        }

        [Fact]
        public void EscClosesOnlyWithCloseNoMessage()
        {
            var form = WinFormsTest.Show(new FormExBase());
            Assert.False((bool)WinFormsTest.Invoke(form, "ProcessDialogKey", Keys.Escape));
            Assert.True(form.Visible);

            form.EscKeyAction = FormExBase.EscKeyActionList.CloseNoMessage;
            Assert.True((bool)WinFormsTest.Invoke(form, "ProcessDialogKey", Keys.Escape));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ExitButtonClickRunsWithWaitCursorAndClosesForm()
        {
            var form = new FormExBase();
            var button = new ButtonExBase { IsExitButton = true, ShowWaitWindow = ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain };
            Cursor during = null;
            button.Click += (s, e) => during = Cursor.Current;
            form.Controls.Add(button);
            WinFormsTest.Show(form);

            button.PerformClick();
            Assert.Equal(Cursors.WaitCursor, during);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void QuestionsShowTheirTextAndGiveTheAnswer()
        {
            DialogResult excute = DialogResult.None, update = DialogResult.None;
            var shown = WinFormsTest.AnswerMessageBoxes(() =>
            {
                excute = MessageBoxExBase.ShowQues(MsgEnumQuestion.Excute);
                update = MessageBoxExBase.ShowQues(MsgEnumQuestion.DataUpdate);
            }, DialogResult.Yes, DialogResult.No);

            Assert.Equal(new[] { "実行してもよろしいですか？", "更新してもよろしいですか？" }, shown);
            Assert.Equal(DialogResult.Yes, excute);
            Assert.Equal(DialogResult.No, update);
        }
    }
}
