/*
 * Drives ListBoxExBase on a shown FormExBase and checks results through the form's MyErrProvider,
 * the control's events and its selection. The shared NewForm fixture holds a three-item list box
 * and a TextBox for focus to move to. Handlers capture local flags, so a test can change a
 * handler's answer without subscribing again. Each test disposes the form with using.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Norroto.West.Core.Forms;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class ListBoxExBaseTests
    {
        /// <summary>
        /// Bound as DataSource in the lookup test. One row has a null Code, and it still counts
        /// when indexes are computed.
        /// </summary>
        private class Item
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Returns the form already shown, so focus and key handling behave as they do at run time.
        /// Items "A", "B" and "C" take indexes 0 to 2, and nothing is selected at start.
        /// </summary>
        private static FormExBase NewForm(out ListBoxExBase lb, out TextBox next)
        {
            var form = new FormExBase();
            lb = new ListBoxExBase { TabIndex = 0 };
            lb.Items.AddRange(new object[] { "A", "B", "C" });
            next = new TextBox { TabIndex = 1 };
            form.Controls.Add(lb);
            form.Controls.Add(next);
            return WinFormsTest.Show(form);
        }

        [Fact]
        public void MustSelectErrorIsShownThroughFormProvider()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out _))
            {
                // With nothing selected the must-select check fails and records exactly one error.
                Assert.False(lb.ErrorCheck());
                Assert.Equal("選択必須項目です。選択してください。", form.MyErrProvider.GetError(lb));
                Assert.Equal(1, lb.ErrorInfo.ErrorCount);

                lb.SelectedIndex = 1;
                Assert.True(lb.ErrorCheck());
                // A passing check also clears the message left by the failed one.
                Assert.Equal("", form.MyErrProvider.GetError(lb));

                // The selection is cleared before IsMustSelect is turned off, so this pass comes
                // from the flag and not from a selection.
                lb.ClearSelected();
                lb.IsMustSelect = false;
                Assert.True(lb.ErrorCheck());
            }
        }

        [Fact]
        public void ErrorCheckingCancelSkipsTheCheck()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out _))
            {
                // Cancelling in ErrorChecking skips the whole check, so it passes with nothing
                // selected and sets no message.
                lb.ErrorChecking += (s, e) => e.Cancel = true;

                Assert.True(lb.ErrorCheck());
                Assert.Equal("", form.MyErrProvider.GetError(lb));
            }
        }

        [Fact]
        public void MessageAddedInErrorCheckedFailsTheCheck()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out _))
            {
                lb.SelectedIndex = 0;
                // The selection is valid, so the failure comes only from the messages added in
                // ErrorChecked. They are shown in order, joined by CRLF.
                lb.ErrorChecked += (s, e) => { e.ErrorMessage.Add("一つ目"); e.ErrorMessage.Add("二つ目"); };

                Assert.False(lb.ErrorCheck());
                Assert.Equal("一つ目\r\n二つ目", form.MyErrProvider.GetError(lb));
            }
        }

        [Fact]
        public void EnterMovesToNextControlUnlessCancelledOrInError()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out TextBox next))
            {
                // 未選択はエラーで移動しない
                lb.Focus();
                // Handled is true, so the Enter key is consumed even though the error keeps focus
                // on the list box.
                Assert.True(WinFormsTest.KeyPress(lb, '\r').Handled);
                Assert.True(lb.Focused);
                Assert.NotEqual("", form.MyErrProvider.GetError(lb));

                // MoveCancel で移動しない
                lb.SelectedIndex = 0;
                bool cancel = true;
                // The handler reads the captured cancel variable on each press, so setting cancel
                // to false below lets the next Enter move focus.
                lb.KeyPressEnter += (s, e) => e.MoveCancel = cancel;
                WinFormsTest.KeyPress(lb, '\r');
                Assert.True(lb.Focused);

                cancel = false;
                WinFormsTest.KeyPress(lb, '\r');
                Assert.True(next.Focused);
            }
        }

        [Fact]
        public void ControlClearFollowsItsModeAndEvents()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out _))
            {
                var events = new List<string>();
                bool cancel = false;
                // cancel is captured, so the last clear in the test is cancelled without
                // subscribing again.
                lb.ControlClearing += (s, e) => { events.Add("clearing"); e.Cancel = cancel; };
                lb.ControlCleared += (s, e) => events.Add("cleared");

                lb.SelectedIndex = 2;
                lb.ControlClear();
                // The default ClearValue mode selects the first item: index 2 becomes 0.
                Assert.Equal(0, lb.SelectedIndex);

                lb.ClearValue = ListBoxExBase.ClearValueMode.UnSelect;
                lb.ControlClear();
                Assert.Equal(-1, lb.SelectedIndex);

                lb.SelectedIndex = 1;
                // With IsControlClear off the selection stays at 1. The event list below shows
                // that clearing and cleared are still raised for this call.
                lb.IsControlClear = false;
                lb.ControlClear();
                Assert.Equal(1, lb.SelectedIndex);

                cancel = true;
                lb.IsControlClear = true;
                lb.ControlClear();
                Assert.Equal(1, lb.SelectedIndex);
                // Seven entries: three calls raise both events (including the one with
                // IsControlClear off), and the cancelled call stops after "clearing".
                Assert.Equal(new[] { "clearing", "cleared", "clearing", "cleared", "clearing", "cleared", "clearing" }, events);
            }
        }

        [Fact]
        public void UserModifiedFollowsSelectionUntilReset()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out _))
            {
                Assert.False(lb.UserModified);
                lb.SelectedIndex = 1;
                // Setting SelectedIndex from code also counts as a modification.
                Assert.True(lb.UserModified);

                lb.UserModifiedReset();
                Assert.False(lb.UserModified);
                lb.SelectedIndex = 2;
                Assert.True(lb.UserModified);

                lb.Enabled = false;
                // A disabled control reports UserModified as false even after its selection
                // changed.
                Assert.False(lb.UserModified);
            }
        }

        [Fact]
        public void ValueMemberLookups()
        {
            using (FormExBase form = NewForm(out ListBoxExBase lb, out _))
            {
                // Before binding, the items are plain strings, and a lookup finds nothing and
                // returns -1.
                Assert.Equal(-1, lb.GetValueMemberIndex("02"));

                var items = new List<Item>
                {
                    new Item { Code = "01", Name = "東京" },
                    new Item { Code = null, Name = "未設定" },
                    new Item { Code = "02", Name = "大阪" },
                };
                // DataSource is set before ValueMember and DisplayMember.
                lb.DataSource = items;
                lb.ValueMember = "Code";
                lb.DisplayMember = "Name";

                Assert.True(lb.IsValueMember("02"));
                Assert.Equal(2, lb.GetValueMemberIndex("02"));
                Assert.Same(items[2], lb.GetValueMemberItem("02"));
                Assert.Equal("大阪", lb.GetValueMemberDisplayMember("02"));

                Assert.False(lb.IsValueMember("99"));
                Assert.Null(lb.GetValueMemberItem("99"));
                // An unknown value gives false, a null item and an empty display string rather
                // than null.
                Assert.Equal("", lb.GetValueMemberDisplayMember("99"));
            }
        }

        [Fact]
        public void LinkedLabelFollowsEnabledAndVisible()
        {
            var form = new FormExBase();
            var lb = new ListBoxExBase();
            var label = new Label();
            // The label is linked, and the test then checks that it follows the list box both when
            // disabled or hidden and when enabled or shown again.
            lb.LinkControl.Add(new LinkControlSetteing { LinkControl = label });
            form.Controls.Add(lb);
            form.Controls.Add(label);
            using (WinFormsTest.Show(form))
            {
                lb.Enabled = false;
                Assert.False(label.Enabled);
                lb.Visible = false;
                Assert.False(label.Visible);

                lb.Enabled = true;
                lb.Visible = true;
                Assert.True(label.Enabled);
                Assert.True(label.Visible);
            }
        }
    }
}
