/*
 * A button that can show the wait cursor while its click handlers run and can close its form after
 * them. The handlers run through base.OnClick inside try/finally, so the cursor is restored even
 * if a handler throws. The exit step comes last, so the handlers finish before the form closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// ボタンの基本クラス
    /// </summary>
    public class ButtonExBase : Button
    {
        #region 列挙体

        /// <summary>
        /// クリック処理中の表示
        /// </summary>
        public enum ShowWaitWindowList
        {
            /// <summary>表示しない</summary>
            None,
            /// <summary>クリック処理（メインスレッド）の間、待機カーソルを表示する</summary>
            DispForNewJobIsMain
        }

        #endregion

        #region プロパティ群

        /// <summary>
        /// クリック処理中の表示を取得設定します。
        /// </summary>
        [Category("Extend - 動作")]
        [Description("クリック処理中に待機カーソルを表示するかを指定します。")]
        [DefaultValue(ShowWaitWindowList.None)]
        public ShowWaitWindowList ShowWaitWindow { get; set; } = ShowWaitWindowList.None;

        /// <summary>
        /// クリックでフォームを閉じるかを取得設定します。
        /// </summary>
        [Category("Extend - 動作")]
        [Description("クリックでフォームを閉じる終了ボタンの場合はTrueを設定します。")]
        [DefaultValue(false)]
        public bool IsExitButton { get; set; }

        #endregion

        #region オーバーライド

        /// <summary>
        /// クリック処理。待機カーソルを表示し、終了ボタンならフォームを閉じます。
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // The current cursor is saved so that the finally block restores exactly this cursor.
            Cursor before = Cursor.Current;
            if (this.ShowWaitWindow != ShowWaitWindowList.None)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            try
            {
                base.OnClick(e);
            }
            finally
            {
                if (this.ShowWaitWindow != ShowWaitWindowList.None)
                {
                    Cursor.Current = before;
                }
            }

            // This step is reached only when no handler threw, because an exception leaves the
            // method before this point.
            if (this.IsExitButton)
            {
                // FindForm returns null when the button is not on a form, and then nothing is
                // closed.
                Form form = this.FindForm();
                if (form != null)
                {
                    form.Close();
                }
            }
        }

        #endregion
    }
}
