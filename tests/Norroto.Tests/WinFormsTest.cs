/*
 * Helpers that drive WinForms without real user input. They show forms and run pending messages,
 * call protected handlers such as OnKeyPress through reflection, and answer modal message boxes
 * and save dialogs from a timer that fires while the action is blocked. The dialog helpers find
 * the Mono forms by type name and read a private field for message text, falling back to the
 * form's Text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Norroto.Tests
{
    /// <summary>
    /// WinForms のテスト用の補助（フォームの表示、キー操作、メッセージボックスへの応答）
    /// </summary>
    internal static class WinFormsTest
    {
        /// <summary>フォームを表示してイベントを処理します。</summary>
        public static T Show<T>(T form) where T : Form
        {
            // Manual keeps the form at its own Location. DoEvents lets load and layout messages
            // run before the test touches the controls.
            form.StartPosition = FormStartPosition.Manual;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>保護されたメソッドを呼び出します（キー操作の代わり）。</summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            // A method matches only on name, parameter count and the exact runtime type of each
            // argument, so a subclass argument finds no match, and First then throws. A null
            // argument makes GetType throw.
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length
                            && x.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())));
            return info.Invoke(target, args);
        }

        /// <summary>キー入力（KeyPress）を送ります。</summary>
        public static KeyPressEventArgs KeyPress(Control control, char key)
        {
            // The same args object is returned, so callers can read Handled as the handler left
            // it.
            var e = new KeyPressEventArgs(key);
            Invoke(control, "OnKeyPress", e);
            Application.DoEvents();
            return e;
        }

        /// <summary>
        /// 処理中に表示されたメッセージボックスに順に応答し、その本文を返します。
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action, params DialogResult[] answers)
        {
            var shown = new List<string>();
            var queue = new Queue<DialogResult>(answers);
            // A WinForms Timer ticks on the UI thread, and a modal message box's loop still
            // dispatches its ticks, so the handler runs while action is blocked inside the box.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // A snapshot list is used because setting DialogResult closes forms and changes
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The DialogResult None test keeps a box that has been answered but not yet
                    // closed from being recorded and answered twice.
                    if (f.GetType().FullName.Contains("MessageBox") && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        shown.Add(MessageText(f));
                        // Boxes beyond the given answers are answered with OK.
                        f.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is stopped even if action throws, so a later tick cannot answer
                // unrelated dialogs.
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>
        /// 処理中に表示された保存ダイアログ（Mono の DialogForm）を調べてから、ファイル名を入れて保存します（null は取消）。
        /// </summary>
        public static void AnswerSaveDialog(Action action, Action<Form> inspect, string fileName)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (dialog == null)
                {
                    return;
                }
                // The timer is stopped before inspect runs, so the dialog is handled only once,
                // even if inspect or the click lets messages run.
                timer.Stop();
                inspect(dialog);
                if (fileName == null)
                {
                    Buttons(dialog).First(b => b.Text == "Cancel").PerformClick();
                    return;
                }
                // The file name box is the plain ComboBox (exact type, not a subclass) that has no
                // items.
                Descendants(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Items.Cast<object>().Any()).Text = fileName;
                Buttons(dialog).First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>コントロールの子孫</summary>
        public static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first and pre-order: each control is yielded before its own children.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                {
                    yield return d;
                }
            }
        }

        private static IEnumerable<Button> Buttons(Form form)
        {
            return Descendants(form).OfType<Button>();
        }

        /// <summary>Mono のメッセージボックスの本文</summary>
        private static string MessageText(Form box)
        {
            // Reads the message from the Mono message box's private msgbox_text field. Without
            // that field, the form's Text is used.
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field != null ? (string)field.GetValue(box) : box.Text;
        }
    }
}
