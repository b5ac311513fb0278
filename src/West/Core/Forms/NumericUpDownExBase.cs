/*
 * Extends the WinForms numeric spinner with input checking, clearing to a preset value, tracking
 * whether the user changed the value, Enter-key navigation and Enabled/Visible change events.
 * ErrorCheck runs in a fixed order: a settings gate, then a cancellable ErrorChecking event, then
 * the built-in required, numeric and range checks in MyErrorCheck, then ErrorChecked for extra
 * messages. Every failure is added to _errorInfo and shown through the parent form's error
 * provider. ControlClear and the Enter handling in OnKeyPress reuse this path, so the error
 * display needs the control to sit on a FormExBase. UserModifiedReset must be called after loading
 * a value so that UserModified has a baseline to compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norroto.West.Core.Utility;
using Norroto.West.Core.Errors;
using Norroto.West.Core.Intfs;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// 数字入力用のコントロールです。
    /// (NumericUpDownに機能追加したものです。)
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class NumericUpDownExBase : System.Windows.Forms.NumericUpDown, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
    {
        /// <summary>
        /// Read by OnEnter; it starts true, so focusing the control selects its whole text.
        /// </summary>
        private bool _isSelectAll;
        /// <summary>
        /// Shared input settings; only IsMoveEnterKey is read here, by the Enter handling in
        /// OnKeyPress.
        /// </summary>
        private InputControlSetting _myControlSetting;
        /// <summary>
        /// Created once and exposed without a setter, so the designer serializes its items as
        /// content into this same list.
        /// </summary>
        private List<LinkControlSetteing> _linkControl;
        /// <summary>
        /// Messages from the latest check. ClearErrorItem swaps in a new instance, so an instance
        /// taken from ErrorInfo before a later check keeps the old messages.
        /// </summary>
        private Errors.InputErrorInfo _errorInfo;
        private Errors.InputErrorProviderSetting _errorProviderSetting;
        private Errors.InputErrorSetting _errorSetting;
        private bool _isControlClear;
        /// <summary>
        /// Value that ControlClear writes, clamped into Minimum..Maximum at the time of the clear.
        /// </summary>
        private decimal _clearValue;
        /// <summary>
        /// Baseline for UserModified; it stays 0 until UserModifiedReset copies the current Value.
        /// </summary>
        private decimal _modifiedValue;

        /// <summary>
        /// 他のコントロールのEnabledやVisibleなどの連動情報を設定します。
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        System.ComponentModel.Category("Extend - 動作"),
        System.ComponentModel.Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。"),
        System.ComponentModel.Browsable(true)]
        public List<LinkControlSetteing> LinkControl
        {
            get { return _linkControl; }
        }

        /// <summary>
        /// EnableまたはVisibleが変更された時発生します
        /// </summary>
        public event Intfs.ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;

        /// <summary>
        /// VisibleまたはEnableが変更された時発生します
        /// </summary>
        public event Intfs.ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>
        /// Hides Control.Enabled rather than overriding it, so EnabledAnyChanged is raised only
        /// when the property is set through a reference typed as this class or a subclass. Setting
        /// it through a plain Control reference changes the state without the event. The event
        /// fires on every such set, even when the value is unchanged.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                OnEnabledAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Hides Visible in the same way as Enabled: only sets made through this class's type raise
        /// VisibleAnyChanged, and every such set raises it.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                OnVisibleAnyChanged(new EventArgs());
            }
        }

        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // Suppressed in the designer, so linked-control handlers do not run while the form is
            // being edited.
            if (this.DesignMode == true) return;

            // Copying the delegate to a local first means a handler removed between the null test
            // and the call cannot cause a null invocation.
            Intfs.ILinkControl.EnabledAnyChangedEventHandler enabledAnyChanged;
            enabledAnyChanged = EnabledAnyChanged;
            if (enabledAnyChanged != null)
            {
                enabledAnyChanged(this, e);
            }
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual method, so subclass overrides also
        /// apply when the event is raised through ILinkControl.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }

        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (this.DesignMode == true) return;

            Intfs.ILinkControl.VisibleAnyChangedEventHandler visibleAnyChanged;
            visibleAnyChanged = VisibleAnyChanged;
            if (visibleAnyChanged != null)
            {
                visibleAnyChanged(this, e);
            }
        }

        /// <summary>
        /// Forwards like the Enabled counterpart, keeping overrides in effect for ILinkControl
        /// callers.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }
        
        /// <summary>
        /// エラーチェック開始時に呼ばれます
        /// </summary>
        public event Intfs.IInputError.ErrorCheckingEventHandler ErrorChecking;

        /// <summary>
        /// エラーチェック終了時に呼ばれます
        /// </summary>
        public event Intfs.IInputError.ErrorCheckedEventHandler ErrorChecked;

        /// <summary>
        /// エンターを押した時に呼ばれます
        /// </summary>
        public event Intfs.IInputControl.KeyPressEnterEventHandler KeyPressEnter;

        /// <summary>
        /// クリヤ処理の直前に呼ばれます
        /// </summary>
        public event Intfs.IControlClear.ControlClearingEventHandler ControlClearing;

        /// <summary>
        /// クリヤ処理の直後に呼ばれます
        /// </summary>
        public event Intfs.IControlClear.ControlClearedEventHandler ControlCleared;

        public NumericUpDownExBase() : base()
        {
            // These defaults match the DefaultValue attributes on IsSelectAll and IsControlClear,
            // so the designer treats untouched values as defaults.
            _isSelectAll = true;
            _myControlSetting = new InputControlSetting();
            _linkControl = new List<LinkControlSetteing>();
            _errorInfo = new InputErrorInfo();
            _errorProviderSetting = new InputErrorProviderSetting();
            _errorSetting = new InputErrorSetting();
            _isControlClear = true;
            _clearValue = 0;
            _modifiedValue = 0;
        }

        /// <summary>
        /// フォーカスを取得した時にテキストを選択状態にする場合はTrueを設定してください。
        /// </summary>
        [System.ComponentModel.Category("Extend - 動作"),
        System.ComponentModel.Description("フォーカスを取得した時にテキストを選択状態にする場合はTrueを設定してください。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true)]
        public bool IsSelectAll
        {
            get { return _isSelectAll; }
            set { _isSelectAll = value; }
        }

        /// <summary>
        /// 入力関連のコントロール全般での共通設定を行います。
        /// </summary>
        [System.ComponentModel.Category("Extend - 動作"),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        System.ComponentModel.Description("入力関連のコントロール全般での共通設定を行います。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(false)]
        public InputControlSetting ControlSetting
        {
            get { return _myControlSetting; }
        }

        /// <summary>
        /// 【プログラムからセットされます】エラーがあった時にその情報がセットされます
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get { return _errorInfo; }
        }

        /// <summary>
        /// コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        System.ComponentModel.Category("Extend - エラーチェック"),
        System.ComponentModel.Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。"),
        System.ComponentModel.Browsable(true)]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get { return _errorProviderSetting; }
        }

        /// <summary>
        /// コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。
        /// </summary>
        [System.ComponentModel.Category("Extend - エラーチェック"),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
        System.ComponentModel.Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。"),
        System.ComponentModel.Browsable(true)]
        public InputErrorSetting ErrorSetting
        {
            get { return _errorSetting; }
        }

        /// <summary>
        /// 自動でクリア処理を行う場合はTrueを設定します。
        /// </summary>
        [System.ComponentModel.Category("Extend - 初期化"),
        System.ComponentModel.Description("自動でクリア処理を行う場合はTrueを設定します。"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(true)]
        public bool IsControlClear
        {
            get { return _isControlClear; }
            set { _isControlClear = value; }
        }

        /// <summary>
        /// 自動でクリア処理が行われた場合に設定される数値です
        /// </summary>
        [System.ComponentModel.Category("Extend - 初期化"),
        System.ComponentModel.Description("自動でクリア処理が行われた場合に設定される数値です"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(0f)]
        public decimal ClearValue
        {
            get { return _clearValue; }
            set { _clearValue = value; }
        }

        /// <summary>
        /// ユーザによって値が入力されたかを取得します
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool UserModified
        {
            get
            {
                // Reads the hidden Enabled and Visible members, so a disabled or hidden control
                // never reports a change, whatever its Value.
                if (this.Enabled == false || this.Visible == false)
                {
                    return false;
                }
                // Example: after UserModifiedReset with Value 5, spinning to 6 gives true and
                // going back to 5 gives false again. Without any reset the baseline is 0.
                if (this.Value.CompareTo(_modifiedValue) == 0)
                { 
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// エラーチェックを行います
        /// </summary>
        public bool ErrorCheck()
        {
            // Clearing first removes stale messages from a previous check, even when the check is
            // skipped just below.
            this.ClearErrorItem();
            // When the shared gate says no automatic check is needed for this control's settings
            // and ReadOnly state, the control counts as valid.
            if (SharedControl.IsNeedControlAutoCheck((Control)this, this.ErrorSetting, this.ReadOnly) == false)
            {
                return true;
            }

            ErrorCheckingEventArgs e;
            Intfs.IInputError.ErrorCheckingEventHandler errorChecking;
            e = new ErrorCheckingEventArgs();
            errorChecking = ErrorChecking;
            if (errorChecking != null)
            {
                errorChecking(this, e);
            }
            // A handler that cancels the check makes the control pass without any of the built-in
            // checks.
            if (e.Cancel == true)
            {
                return true;
            }

            // The built-in checks stop at the first failure and have already shown their message,
            // so ErrorChecked is not raised in that case.
            if (this.MyErrorCheck() == false)
            {
                return false;
            }

            ErrorCheckedEventArgs e1;
            Intfs.IInputError.ErrorCheckedEventHandler errorChecked;
            e1 = new ErrorCheckedEventArgs();
            errorChecked = ErrorChecked;
            if (errorChecked != null)
            {
                errorChecked(this, e1);
            }

            // Handlers report extra problems by adding to ErrorMessage. All of them are recorded
            // and shown together as one combined text.
            if (e1.ErrorMessage.Count > 0)
            {
                foreach (var item in e1.ErrorMessage)
                {
                    _errorInfo.AddError(item);
                }
                // Passing _errorProviderSetting lets ErrorProviderSetting decide how the provider
                // presents the message for this control.
                this.MyForm().MyErrProvider.SetError((Control)this, _errorInfo.ErrorTextAll(), this._errorProviderSetting);
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Replaces the error list and blanks the provider text; this reaches the parent form
        /// through MyForm, so it needs a FormExBase parent.
        /// </summary>
        public void ClearErrorItem()
        {
            _errorInfo = new InputErrorInfo();
            // Empty text removes the error mark from this control.
            this.MyForm().MyErrProvider.SetError((Control)this, "");
        }

        /// <summary>
        /// クリア処理を行います
        /// </summary>
        public void ControlClear()
        {
            // Errors are cleared before the cancellable event, so they disappear even if a handler
            // cancels the clear.
            this.ClearErrorItem();
            ControlClearingEventArgs e;
            Intfs.IControlClear.ControlClearingEventHandler controlClearing;
            e = new ControlClearingEventArgs();
            controlClearing = ControlClearing;
            if (controlClearing != null)
            {
                controlClearing(this, e);
            }
            if (e.Cancel == true)
            {
                return;
            }
            // When IsControlClear is false the value is left as it is, but ControlCleared is still
            // raised.
            if (this.IsControlClear == true)
            {
                // Clamping keeps the assignment inside the allowed range, which NumericUpDown
                // enforces by throwing on out-of-range values. Example: ClearValue 0 with Minimum
                // 1 and Maximum 10 gives Max(0,1)=1, then Min(1,10)=1.
                this.Value = Math.Min(Math.Max(this._clearValue, this.Minimum), this.Maximum);
            }
            ControlClearedEventArgs e1;
            Intfs.IControlClear.ControlClearedEventHandler controlCleared;
            e1 = new ControlClearedEventArgs();
            controlCleared = ControlCleared;
            if (controlCleared != null)
            {
                controlCleared(this, e1);
            }
        }

        /// <summary>
        /// 初期化した時に呼び出してください
        /// </summary>
        public void UserModifiedReset()
        {
            // Call this after loading or clearing the value, so that later edits are measured from
            // this point.
            _modifiedValue = this.Value;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The length limit uses MyMaxLength and the selected text, which typing replaces. When
            // the helper reports true, the method returns at once and the base handler is skipped.
            if (SharedControl.MaxLengthSJisKeyPress(this.Text, this.MyMaxLength, this.MyTextBox.SelectedText, e, true) == true)
            {
                return;
            }
            if (this.ErrorCheckKeyPress(e) == true)
            {
                e.Handled = true;
                return;
            }

            //--------------------------
            // Enterキー処理
            //--------------------------
            if (SharedControl.IsKeyPressEnterOnly(e) == true)
            {
                try
                {
                    // Marking Enter as handled keeps it from being treated as ordinary input,
                    // including when the method falls through to base.OnKeyPress below.
                    e.Handled = true;
                    //RunErrorCheckがNoCheck、UserCallOnlyの場合はエラーチェック処理を処理しない。
                    if (ErrorSetting.RunErrorCheck != EnumType.ControlErrorCheckMode.NoCheck && ErrorSetting.RunErrorCheck != EnumType.ControlErrorCheckMode.UserCallOnly)
                    {
                        // A failed check keeps focus here and selects the text for retyping;
                        // KeyPressEnter is not raised.
                        if (ErrorCheck() == false)
                        {
                            MyTextBox.SelectAll();
                            return;
                        }
                    }
                    KeyPressEnterEventArgs e1;
                    Intfs.IInputControl.KeyPressEnterEventHandler keyPressEnter;
                    e1 = new KeyPressEnterEventArgs();
                    keyPressEnter = KeyPressEnter;
                    if (keyPressEnter != null)
                    {
                        keyPressEnter(this, e1);
                    }
                    // With IsMoveEnterKey false, focus does not move and the already handled key
                    // goes on to the base handler.
                    if (_myControlSetting.IsMoveEnterKey == true)
                    {
                        if (e1.MoveCancel == false)
                        {
                            // Moves forward to the next tab stop, searching nested controls and
                            // wrapping around. A handler can stop only this move by setting
                            // MoveCancel, because EnterKeyMoveClick below runs in either case.
                            this.FindForm().SelectNextControl((Control)this, true, true, true, true);
                        }
                        SharedControl.EnterKeyMoveClick(this.FindForm());
                        return;
                    }
                }
                finally
                {
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Selecting on entry lets typing replace the whole number instead of inserting into
            // it.
            if (_isSelectAll == true)
            {
                this.MyTextBox.SelectAll();
            }
            base.OnEnter(e);
        }

        /// <summary>
        /// キー入力されたらエラーチェック処理を行います
        /// </summary>
        /// <returns>エラー：true</returns>
        private bool ErrorCheckKeyPress(KeyPressEventArgs e)
        {
            //文字が入力不可の文字以外はリターンする
            if (SharedControl.IsKeyPressSystemKey(e) == true)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// エラーチェック本体です
        /// </summary>
        private bool MyErrorCheck()
        {
            string errMsg;

            //1.必須入力
            string inputData;
            // The typed text is what gets checked, so an empty box counts as missing input.
            inputData = this.Text;

            if (inputData.Length == 0)
            {
                this.SetErrorItem(this.MyForm().MyErrMessage.ErrMsgMustInput);
                return false;
            }

            //2.数字チェック
            if (SharedCheck.IsNumeric(inputData, true, int.MaxValue, int.MaxValue) == false)
            {
                // The message placeholders are filled with the integer-digit limit, the number of
                // decimal places and whether a minus sign is allowed.
                errMsg = this.MyForm().MyErrMessage.ErrMsgNumericOnly;
                errMsg = errMsg.Replace("$param1$", this.MaxNumericSeisu.ToString());
                errMsg = errMsg.Replace("$param2$", this.DecimalPlaces.ToString());
                if (this.IsNumericMinus == true)
                {
                    errMsg = errMsg.Replace("$param3$", "入力可能");
                }
                else
                {
                    errMsg = errMsg.Replace("$param3$", "入力不可");
                }
                this.SetErrorItem(errMsg);
                return false;
            }
            decimal valData;
            // Reached only after IsNumeric has accepted the text.
            valData = decimal.Parse(inputData);
            // Minimum.CompareTo(v) > 0 means v is below Minimum, and Maximum.CompareTo(v) < 0
            // means v is above Maximum. Both ends are inclusive, so a value equal to either bound
            // passes.
            if (this.Minimum.CompareTo(valData) > 0 || this.Maximum.CompareTo(valData) < 0)
            {
                errMsg = this.MyForm().MyErrMessage.ErrMsgRangeW;
                errMsg = errMsg.Replace("$param1$", this.Minimum.ToString());
                errMsg = errMsg.Replace("$param2$", "以上");
                errMsg = errMsg.Replace("$param3$", this.Maximum.ToString());
                errMsg = errMsg.Replace("$param4$", "以下");
                this.SetErrorItem(errMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 親フォーム取得
        /// </summary>
        private FormExBase MyForm()
        {
            // The direct cast throws if the parent form is not a FormExBase, and a control not yet
            // on a form yields null, so every error-display path needs a FormExBase parent.
            return (FormExBase)this.FindForm();
        }

        /// <summary>
        /// エラーアイテムのセット
        /// </summary>
        /// <param name="errMsg"></param>
        private void SetErrorItem(string errMsg)
        {
            // Adds to the existing list instead of replacing it, so the provider shows every
            // message collected since the last ClearErrorItem.
            _errorInfo.AddError(errMsg);
            this.MyForm().MyErrProvider.SetError((Control)this, _errorInfo.ErrorTextAll(), this._errorProviderSetting);
        }


        /// <summary>
        /// System.Windows.Forms.NumericUpDown のTextBoxコントロール
        /// </summary>
        protected TextBox MyTextBox
        {
            // The inner edit box is looked up on each access; First throws if the NumericUpDown
            // has no TextBox child.
            get {return this.Controls.OfType<TextBox>().Select(x => x).First(); }
        }

        /// <summary>
        /// テキストボックス部に入力出来る最大文字数の取得
        /// ※直接TextBoxにそのまま設定出来るわけではないので注意
        /// </summary>
        protected int MyMaxLength
        {
            get
            {
                //符号の１
                int maxLength = 0;
                // One character for the minus sign when negatives are allowed.
                if (this.Minimum.CompareTo(0) < 0)
                {
                    maxLength += 1;
                }

                //小数部　'小数部　＋小数点１桁
                if (this.DecimalPlaces > 0)
                {
                    // The decimal digits plus one for the decimal point.
                    maxLength += this.DecimalPlaces + 1;
                }

                //整数部
                int maxSeisu = 0;
                List<string> checkMustData = new List<string>();
                // Signs are stripped so only digits count, and the longer integer part of the two
                // bounds sets the width.
                checkMustData.Add(this.Minimum.ToString().Replace("-", ""));
                checkMustData.Add(this.Maximum.ToString().Replace("-", ""));

                foreach (var item in checkMustData)
                {
                    string mySeisu = item;
                    if (mySeisu.IndexOf('.') != -1)
                    {
                        mySeisu = mySeisu.Substring(0, mySeisu.IndexOf('.'));
                    }
                    if (mySeisu.Length > maxSeisu)
                    {
                        maxSeisu = mySeisu.Length;
                    }
                }
                // Example: Minimum -100, Maximum 9999.5 and DecimalPlaces 1 give 1 for the sign, 2
                // for ".5" and 4 for "9999", which is longer than "100", so the total is 7.
                maxLength += maxSeisu;
                return maxLength;
            }
        }

        /// <summary>
        /// マイナス可能な数値の場合はTrueを返します
        /// </summary>
        protected bool IsNumericMinus
        {
            get
            {
                // Negatives are allowed exactly when Minimum is below zero; Maximum is not
                // consulted.
                if (this.Minimum.CompareTo(0) < 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 数値の最大整数桁数を返します
        /// </summary>
        protected int MaxNumericSeisu
        {
            get
            {
                int temp = 0;
                List<string> targetStr = new List<string>();
                // Uses the same integer-digit count as MyMaxLength. Example: Minimum -5 and
                // Maximum 1234.56 give "5" and "1234", so the result is 4.
                targetStr.Add(this.Minimum.ToString().Replace("-", ""));
                targetStr.Add(this.Maximum.ToString().Replace("-", ""));

                foreach (var item in targetStr)
                {
                    string data;
                    data = item;
                    if (data.IndexOf('.') != -1)
                    {
                        data = data.Substring(0, data.IndexOf('.'));
                    }
                    if (data.Length > temp)
                    {
                        temp = data.Length;
                    }
                }
                return temp;
            }
        }

    }
}
