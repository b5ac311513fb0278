/*
 * Extends the base text box with two behaviours. When the text changes, an entry longer than
 * MaxLength in bytes is cut back, the caret is restored and a warning is shown. When focus leaves,
 * the box's text is copied into a linked target box that is still empty.
 */
using System;
using Norroto.West.Core.Forms;
using Norroto.West.Core.Utility;

namespace Norroto.ImpMasterBat.Smartcat.Forms
{
    /// <summary>
    /// テキストボックスを表すコンポーネント。
    /// </summary>
    public class TextBoxEx : Norroto.West.Core.Forms.TextBoxExBase
    {

        /// <summary>
        /// TextBoxExクラスのデファルトのインスタンスを初期化する
        /// </summary>
        public TextBoxEx(){}

        /// <summary>文字列が変更された時の処理。</summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            //Max桁数以上の入力があった場合、切り捨てて、警告デリゲートオブジェクトを実行する。
            if (this.MaxLengthTextChanged())
            {
                // The warning appears only after the text has already been replaced, so the user
                // sees the shortened value behind the message.
                MessageBoxExBase.ShowWarning("入力情報が最大桁数を超えているため切り捨てられました。ご確認ください。");
            }

            // Runs for every change, truncated or not, so TextChanged subscribers still receive
            // the event.
            base.OnTextChanged(e);
        }

        /// <summary>Max桁数以上の入力があった場合、切り捨てて、警告デリゲートオブジェクトを実行する。</summary>
        /// <returns></returns>
        private bool MaxLengthTextChanged()
        {
            //【処理設計対象外】
            //【考慮事項】
            //バイト数ベースでのチェックなので、1byteの入力を最大2バイト以上で受け付けている場合には実行しない。
            //フラグがTrueの場合実行する。
            if (!(this.IsMaxLengthSJis)) return false;

            //フォーマットが設定されていない場合、Max桁数の切り捨て処理を行う。
            if ((this.IsAutoFormat == AutoFormatList.None) && (Norroto.West.Core.Utility.SharedString.GetByteCount(this.Text) > this.MaxLength))
            {
                // The caret is read before Text is replaced because assigning Text moves it. The
                // assignment also re-enters OnTextChanged, where this check runs again on the
                // shortened text.
                int intSsStart = SelectionStart;
                this.Text = Norroto.West.Core.Utility.SharedString.ByteSubString(this.Text, this.MaxLength);

                //元のカーソル位置が、範囲内の場合はセットしなおし、範囲外の場合はMaxにセットする。
                if ((0 <= intSsStart) && (intSsStart <= this.MaxLength))
                {
                    // With MaxLength 10, a caret at 4 is put back at 4. A caret at 12 falls to the
                    // else branch and is set to 10.
                    this.SelectionStart = intSsStart;
                }
                else
                {
                    this.SelectionStart = this.MaxLength;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// From入力時にToが空欄ならばFromの入力内容をセットします。
        /// </summary>
        [
            System.ComponentModel.Browsable(true),
            System.ComponentModel.Description("From入力時にToが空欄ならばFromの入力内容をセットします。"),
            System.ComponentModel.DefaultValue(false),
            System.ComponentModel.Category("Extend - 初期化")
        ]
        public TextBoxEx ControlFromToTarget
        {
            get { return this._ControlFromToTarget; }
            set { this._ControlFromToTarget = value; }
        }

        /// <summary>
        /// From入力時にToが空欄ならばFromの入力内容をセットします
        /// </summary>
        private TextBoxEx _ControlFromToTarget;

        /// <summary>コントロール部品からフォーカスが外れる時</summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(System.EventArgs e)
        {
            // A null target is skipped, and a target that already has text is left alone. Only a
            // target whose Text is exactly "" receives this box's text, and this happens before
            // the base handler runs.
            if (this.ControlFromToTarget != null)
            {
                if (this.ControlFromToTarget.Text == "")
                {
                    this.ControlFromToTarget.Text = this.Text;
                }
            }

            base.OnLostFocus(e);
        }

    }

}
