/*
 * Extends TextBox with Enter-key navigation, a length limit counted in Shift_JIS bytes, input
 * validation shown through the parent form's error provider, and notifications to linked controls
 * when Enabled or Visible is set. A key press first goes through the byte check in SharedControl;
 * after that, Enter can run ErrorCheck, raise KeyPressEnter and move to the next control.
 * ErrorCheck clears the previous state, asks SharedControl whether checking applies, and lets
 * handlers cancel the check or add messages, which are gathered in a replaceable ErrorInfo. The
 * parent form must be a FormExBase, because every error display goes through its error provider
 * and message set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Errors;
using Norroto.West.Core.Intfs;
using Norroto.West.Core.Utility;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// テキストボックスの基本クラス（Enterキー移動、入力チェック、Shift_JISの桁数制限、コントロールの連動）
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(TextBox))]
    public class TextBoxExBase : TextBox, IInputControl, IInputError, ILinkControl
    {
        #region 列挙体

        /// <summary>
        /// 自動フォーマットの種類（テキストボックスは書式を付けません）
        /// </summary>
        public enum AutoFormatList
        {
            /// <summary>なし</summary>
            None
        }

        #endregion

        #region イベント

        /// <summary>Enabledが変更された時に発生します。</summary>
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;

        /// <summary>Visibleが変更された時に発生します。</summary>
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>エラーチェック開始時に発生します。</summary>
        public event IInputError.ErrorCheckingEventHandler ErrorChecking;

        /// <summary>エラーチェック終了時に発生します。</summary>
        public event IInputError.ErrorCheckedEventHandler ErrorChecked;

        /// <summary>Enterキーを押した時に発生します。</summary>
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// テキストボックスを初期化します。
        /// </summary>
        public TextBoxExBase() : base()
        {
            // All settings objects are created here so the designer can fill their contents
            // through the getter-only properties; the Shift_JIS limit starts on, matching its
            // DefaultValue of true.
            this._myControlSetting = new InputControlSetting();
            this._linkControl = new List<LinkControlSetteing>();
            this._errorInfo = new InputErrorInfo();
            this._errorProviderSetting = new InputErrorProviderSetting();
            this._errorSetting = new InputErrorSetting();
            this._isMaxLengthSJis = true;
            this._isAutoFormat = AutoFormatList.None;
        }

        #endregion

        #region プロパティ群

        /// <summary>
        /// These stay readonly because the designer edits them in place; _errorInfo alone is
        /// replaced on every check.
        /// </summary>
        private readonly InputControlSetting _myControlSetting;
        private readonly List<LinkControlSetteing> _linkControl;
        private InputErrorInfo _errorInfo;
        private readonly InputErrorProviderSetting _errorProviderSetting;
        private readonly InputErrorSetting _errorSetting;
        private bool _isMaxLengthSJis;
        private AutoFormatList _isAutoFormat;

        /// <summary>入力関連の共通設定を取得します。</summary>
        [Category("Extend - 動作")]
        [Description("入力関連のコントロール全般での共通設定を行います。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputControlSetting ControlSetting
        {
            get { return this._myControlSetting; }
        }

        /// <summary>EnabledやVisibleを連動させるコントロールを取得します。</summary>
        [Category("Extend - 動作")]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<LinkControlSetteing> LinkControl
        {
            // The list itself is returned, so the designer and callers add link entries to it
            // directly.
            get { return this._linkControl; }
        }

        /// <summary>エラー情報を取得します。</summary>
        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            // A new instance replaces this one on every ErrorCheck or ClearErrorItem, so a
            // reference kept by a caller goes stale after the next check.
            get { return this._errorInfo; }
        }

        /// <summary>コントロール独自のエラーアイコン表示設定を取得します。</summary>
        [Category("Extend - エラーチェック")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get { return this._errorProviderSetting; }
        }

        /// <summary>エラー処理の設定を取得します。</summary>
        [Category("Extend - エラーチェック")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputErrorSetting ErrorSetting
        {
            get { return this._errorSetting; }
        }

        /// <summary>必須入力とするか</summary>
        [Category("Extend - エラーチェック")]
        [Description("必須入力チェックを行う場合はTrueを設定します。")]
        [DefaultValue(false)]
        public bool IsMustInput { get; set; }

        /// <summary>最大桁数をShift_JISのバイト数で数えるかを取得設定します。</summary>
        [Category("Extend - 動作")]
        [Description("MaxLengthをShift_JISのバイト数で制限する場合はTrueを設定します。")]
        [DefaultValue(true)]
        public bool IsMaxLengthSJis
        {
            get { return this._isMaxLengthSJis; }
            set { this._isMaxLengthSJis = value; }
        }

        /// <summary>自動フォーマットの種類を取得設定します。</summary>
        [Category("Extend - 動作")]
        [Description("自動フォーマットの種類です。")]
        [DefaultValue(AutoFormatList.None)]
        public AutoFormatList IsAutoFormat
        {
            get { return this._isAutoFormat; }
            set { this._isAutoFormat = value; }
        }

        /// <summary>使用可否（変更を連動先へ通知します）</summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                // This hides Enabled instead of overriding it, so the notification fires only when
                // the property is set through a TextBoxExBase reference. It also fires when the
                // value does not change.
                base.Enabled = value;
                this.OnEnabledAnyChanged(new EventArgs());
            }
        }

        /// <summary>表示有無（変更を連動先へ通知します）</summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                // As with Enabled, setting Visible through a plain Control reference skips this
                // notification.
                base.Visible = value;
                this.OnVisibleAnyChanged(new EventArgs());
            }
        }

        #endregion

        #region ILinkControl

        /// <summary>EnabledAnyChangedを発生させます。</summary>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // While the form is being edited in the designer, changes are not passed on to linked
            // controls.
            if (this.DesignMode)
            {
                return;
            }
            this.EnabledAnyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual method, so a subclass override
        /// also runs when the call comes through ILinkControl.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            this.OnEnabledAnyChanged(e);
        }

        /// <summary>VisibleAnyChangedを発生させます。</summary>
        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            this.VisibleAnyChanged?.Invoke(this, e);
        }

        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            this.OnVisibleAnyChanged(e);
        }

        #endregion

        #region エラーチェック

        /// <summary>
        /// エラーチェックを行います。
        /// </summary>
        /// <returns>エラーがなければTrue</returns>
        public bool ErrorCheck()
        {
            // Clearing first means a skipped or cancelled check leaves no error icon from an
            // earlier run.
            this.ClearErrorItem();
            // A NoCheck setting, or a disabled, hidden or read-only box, counts as valid without
            // any test.
            if (!SharedControl.IsNeedControlAutoCheck(this, this._errorSetting, this.ReadOnly))
            {
                return true;
            }

            ErrorCheckingEventArgs eChecking = new ErrorCheckingEventArgs();
            this.ErrorChecking?.Invoke(this, eChecking);
            // A handler that sets Cancel makes the box valid without the required-input test or
            // the ErrorChecked event.
            if (eChecking.Cancel)
            {
                return true;
            }

            // A required but empty box stops here with one message, so ErrorChecked handlers are
            // not raised in that case.
            if (this.IsMustInput && this.Text.Length == 0)
            {
                this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustInput);
                return false;
            }

            ErrorCheckedEventArgs eChecked = new ErrorCheckedEventArgs();
            this.ErrorChecked?.Invoke(this, eChecked);
            // Every message from the handlers is added first and then shown together as the single
            // text built by ErrorTextAll.
            if (eChecked.ErrorMessage.Count > 0)
            {
                foreach (string item in eChecked.ErrorMessage)
                {
                    this._errorInfo.AddError(item);
                }
                this.MyForm().MyErrProvider.SetError(this, this._errorInfo.ErrorTextAll(), this._errorProviderSetting);
                return false;
            }
            return true;
        }

        /// <summary>
        /// エラー表示をクリアします。
        /// </summary>
        public void ClearErrorItem()
        {
            // Replacing the info object drops every earlier message, and an empty error string
            // removes the icon from the provider.
            this._errorInfo = new InputErrorInfo();
            this.MyForm().MyErrProvider.SetError(this, "");
        }

        /// <summary>エラーを追加して表示します。</summary>
        private void SetErrorItem(string errMsg)
        {
            this._errorInfo.AddError(errMsg);
            this.MyForm().MyErrProvider.SetError(this, this._errorInfo.ErrorTextAll(), this._errorProviderSetting);
        }

        /// <summary>親フォーム</summary>
        private FormExBase MyForm()
        {
            // FindForm returns null when the control is not on a form, and a form that is not a
            // FormExBase makes the cast throw, so the error methods need a FormExBase parent.
            return (FormExBase)this.FindForm();
        }

        #endregion

        #region キー処理

        /// <summary>
        /// Shift_JISの桁数を超える入力を取り消し、Enterキーで次のコントロールへ移動します。
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A character that would push the Shift_JIS byte count over MaxLength is marked
            // handled, and the method returns before base.OnKeyPress, so KeyPress subscribers
            // never see it.
            if (SharedControl.MaxLengthSJisKeyPress(this.Text, this.MaxLength, this.SelectedText, e, this._isMaxLengthSJis))
            {
                return;
            }

            // Only an Enter press without modifiers counts, and multiline boxes keep Enter for new
            // lines.
            if (SharedControl.IsKeyPressEnterOnly(e) && !this.Multiline)
            {
                // Marking the key handled keeps the Enter character out of the text, even when the
                // key later falls through to base.OnKeyPress.
                e.Handled = true;
                // With AllCheck, a failed check keeps the focus here and selects the text for
                // retyping; KeyPressEnter and the move are skipped.
                if (this._errorSetting.RunErrorCheck == ControlErrorCheckMode.AllCheck && !this.ErrorCheck())
                {
                    this.SelectAll();
                    return;
                }

                KeyPressEnterEventArgs eKeyPress = new KeyPressEnterEventArgs();
                this.KeyPressEnter?.Invoke(this, eKeyPress);
                // When moving is off, Enter still raises KeyPressEnter and then reaches
                // base.OnKeyPress as a handled key.
                if (this._myControlSetting.IsMoveEnterKey)
                {
                    if (!eKeyPress.MoveCancel)
                    {
                        // Moves forward among tab stops, including controls in nested containers,
                        // and wraps from the last control back to the first.
                        this.FindForm().SelectNextControl(this, true, true, true, true);
                    }
                    // This also runs when the move was cancelled; it clicks only if the form's
                    // active control is an enabled Button.
                    SharedControl.EnterKeyMoveClick(this.FindForm());
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        #endregion
    }
}
