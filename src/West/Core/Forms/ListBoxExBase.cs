/*
 * A WinForms ListBox extended with the project's input-control contract. It raises link events
 * when Enabled or Visible is set through its own properties, and it checks for a required
 * selection. It also resets the selection on clear, tracks whether the user changed the selection,
 * and looks up items by ValueMember. ErrorCheck, ClearErrorItem, ControlClear and OnKeyPress
 * report through the FormExBase that hosts the control, so the control must sit on such a form
 * before those paths run. UserModified compares the current SelectedIndices with a snapshot taken
 * by UserModifiedReset. Handlers can cancel a check or a clear, or add messages after the built-in
 * check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Errors;
using Norroto.West.Core.Intfs;
using Norroto.West.Core.Utility;

namespace Norroto.West.Core.Forms
{
    [ToolboxBitmap(typeof(ListBox))]
    public class ListBoxExBase : ListBox, IInputControl, IInputError, IControlClear, IUserModified, ILinkControl
    {
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>
        /// Because this hides the base property with new, EnabledAnyChanged is raised only when the
        /// value is set through a ListBoxExBase-typed reference. A set through a Control reference
        /// skips it. The event fires even when the value does not change.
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

        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                OnVisibleAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// In the designer no handlers run, so linked controls are not toggled while the form is
        /// being designed.
        /// </summary>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            if (EnabledAnyChanged != null)
            {
                EnabledAnyChanged(this, e);
            }
        }
        /// <summary>
        /// The explicit interface member forwards to the overridable method, so callers holding an
        /// ILinkControl reach any subclass override.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }

        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            if (VisibleAnyChanged != null)
            {
                VisibleAnyChanged(this, e);
            }
        }
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }

        public event IInputError.ErrorCheckingEventHandler ErrorChecking;
        public event IInputError.ErrorCheckedEventHandler ErrorChecked;
        public event IInputControl.KeyPressEnterEventHandler KeyPressEnter;
        public event IControlClear.ControlClearingEventHandler ControlClearing;
        public event IControlClear.ControlClearedEventHandler ControlCleared;

        /// <summary>
        /// Chooses what ControlClear does when IsControlClear is true: select the first item or
        /// deselect everything.
        /// </summary>
        public enum ClearValueMode
        {
            SelectTop,
            UnSelect
        }

        /// <summary>
        /// Get-only, with Content serialization, so the designer writes the settings into the
        /// instance built in the constructor instead of replacing it.
        /// </summary>
        InputControlSetting _myControlSetting;
        [Category("Extend - 動作")]
        [DefaultValue(false), Browsable(true)]
        [Description("入力関連のコントロール全般での共通設定を行います。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputControlSetting ControlSetting
        {
            get { return _myControlSetting; }
        }

        List<LinkControlSetteing> _linkControl;
        [Category("Extend - 動作")]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<LinkControlSetteing> LinkControl
        {
            get { return _linkControl; }
        }

        /// <summary>
        /// ClearErrorItem replaces this instance, so a reference read from ErrorInfo before a check
        /// goes stale afterwards.
        /// </summary>
        InputErrorInfo _errorInfo;
        [Browsable(false)]
        public InputErrorInfo ErrorInfo
        {
            get { return _errorInfo; }
        }

        InputErrorProviderSetting _errorProviderSetting;
        [Category("Extend - エラーチェック")]
        [Description("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputErrorProviderSetting ErrorProviderSetting
        {
            get { return _errorProviderSetting; }
        }

        InputErrorSetting _errorSetting;
        [Description("コントロールで処理するエラー処理(動作など)を指定する場合に設定する内容です。")]
        [Category("Extend - エラーチェック")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputErrorSetting ErrorSetting
        {
            get { return _errorSetting; }
        }

        bool _isMustSelect;
        [Description("必須選択チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。")]
        [DefaultValue(true), Category("Extend - エラーチェック")]
        [Browsable(true)]
        public bool IsMustSelect
        {
            get { return _isMustSelect; }
            set { _isMustSelect = value; }
        }

        bool _isControlClear;
        [Description("自動でクリア処理を行う場合はTrueを設定します。")]
        [DefaultValue(true), Category("Extend - 初期化")]
        [Browsable(true)]
        public bool IsControlClear
        {
            get { return _isControlClear; }
            set { _isControlClear = value; }
        }

        ClearValueMode _clearValue;
        [Description("[ IsControlClearプロパティ = True ]が選択されている場合に実行されるクリア内容です")]
        [DefaultValue(ClearValueMode.SelectTop), Category("Extend - 初期化")]
        [Browsable(true)]
        public ClearValueMode ClearValue
        {
            get { return _clearValue; }
            set { _clearValue = value; }
        }

        public ListBoxExBase()
            : base()
        {
            _myControlSetting = new InputControlSetting();
            _linkControl = new List<LinkControlSetteing>();

            _errorInfo = new InputErrorInfo();
            _errorProviderSetting = new InputErrorProviderSetting();
            _errorSetting = new InputErrorSetting();
            _isMustSelect = true;

            _isControlClear = true;
            _clearValue = ClearValueMode.SelectTop;

            // The snapshot starts empty, so a selection made before the first UserModifiedReset
            // makes UserModified report true.
            _modifiedValue = new List<int>();
        }

        /// <summary>
        /// Selected indices copied by UserModifiedReset, in the order SelectedIndices yields them.
        /// </summary>
        List<int> _modifiedValue;

        [Browsable(false)]
        public bool UserModified
        {
            get
            {
                // A disabled or hidden list never counts as modified, whatever its selection.
                if (!Enabled || !Visible)
                {
                    return false;
                }

                // For example, snapshot [2] against current [2, 5] differs in count and reports
                // true without comparing elements.
                if (SelectedIndices.Count != _modifiedValue.Count)
                {
                    return true;
                }

                // Counts match here, so the comparison is position by position: snapshot [1, 4]
                // against current [1, 3] returns true at i = 1.
                for (int i = 0; i <= SelectedIndices.Count - 1; i++)
                {
                    if (SelectedIndices[i] != _modifiedValue[i])
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true when the input is acceptable. The steps run in order: clear old errors, let
        /// ErrorChecking cancel, skip an empty optional list, run the built-in required check, then
        /// let ErrorChecked handlers add messages.
        /// </summary>
        public bool ErrorCheck()
        {
            ClearErrorItem();

            ErrorCheckingEventArgs eChecking = new ErrorCheckingEventArgs();
            if (ErrorChecking != null)
            {
                ErrorChecking(this, eChecking);
            }
            // A cancelled check counts as passing, and no later step runs, including ErrorChecked.
            if (eChecking.Cancel)
            {
                return true;
            }

            // An optional list with nothing selected passes without raising ErrorChecked. With a
            // selection, the check continues.
            if (!IsMustSelect && SelectedIndex == -1)
            {
                return true;
            }

            // MyErrorCheck has already shown its message, so ErrorChecked is not raised for a
            // missing required selection.
            if (!MyErrorCheck())
            {
                return false;
            }

            ErrorCheckedEventArgs eChecked = new ErrorCheckedEventArgs();
            if (ErrorChecked != null)
            {
                ErrorChecked(this, eChecked);
            }
            if (eChecked.ErrorMessage.Count > 0)
            {
                foreach (var item in eChecked.ErrorMessage)
                {
                    _errorInfo.AddError(item);
                }
                // Handler messages are added to the fresh error info and shown together, using the
                // InputErrorInfo indexer with a CRLF argument, through the form's error provider.
                MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
                return false;
            }

            return true;
        }

        public void ClearErrorItem()
        {
            // A new instance drops every earlier message, and the provider text for this control
            // is set to an empty string.
            _errorInfo = new InputErrorInfo();
            MyForm().MyErrProvider.SetError(this, "");
        }

        /// <summary>
        /// The order is: clear errors, let ControlClearing cancel, apply ClearValue if
        /// IsControlClear, then raise ControlCleared.
        /// </summary>
        public void ControlClear()
        {
            ClearErrorItem();

            ControlClearingEventArgs eClearing = new ControlClearingEventArgs();
            if (ControlClearing != null)
            {
                ControlClearing(this, eClearing);
            }
            if (eClearing.Cancel)
            {
                return;
            }

            if (this.IsControlClear)
            {
                switch (this.ClearValue)
                {
                    case ClearValueMode.SelectTop:
                        // On an empty list SelectTop does nothing, since index 0 does not exist.
                        if (this.Items.Count > 0)
                        {
                            this.SelectedIndex = 0;
                        }
                        break;
                    case ClearValueMode.UnSelect:
                        this.ClearSelected();
                        break;
                    default:
                        break;
                }
            }

            // Raised whether or not IsControlClear changed the selection, but not after a cancel.
            ControlClearedEventArgs eCleared = new ControlClearedEventArgs();
            if (ControlCleared != null)
            {
                ControlCleared(this, eCleared);
            }
        }

        /// <summary>
        /// Takes a new baseline: after this, UserModified is false until the selected indices
        /// change.
        /// </summary>
        public void UserModifiedReset()
        {
            _modifiedValue = new List<int>();
            for (int i = 0; i <= SelectedIndices.Count - 1; i++)
            {
                _modifiedValue.Add(SelectedIndices[i]);
            }
        }

        public bool IsValueMember(object key)
        {
            if (GetValueMemberIndex(key) == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns -1 when there is no DataSource or no items. The ValueMember property is read
        /// from the first item's runtime type, so every item must expose it. Matching uses
        /// object.Equals on the boxed values, so a key of int 3 does not match a long 3. When
        /// several items match, the first matching index is returned.
        /// </summary>
        public int GetValueMemberIndex(object key)
        {
            if (this.DataSource == null || this.Items.Count == 0)
            {
                return -1;
            }
            var pInfo = this.Items[0].GetType().GetProperty(this.ValueMember);

            var idxList = Items.Cast<object>()
                .Where(x => object.Equals(pInfo.GetValue(x, null), key))
                .Select(x => Items.IndexOf(x));
            if (idxList.Count() == 0)
            {
                return -1;

            }
            return idxList.First();
        }

        public object GetValueMemberItem(object key)
        {
            int idx = GetValueMemberIndex(key);
            if (idx == -1)
            {
                return null;
            }
            else
            {
                return Items[idx];
            }
        }

        /// <summary>
        /// Returns an empty string when the key is not found. Otherwise the DisplayMember value of
        /// the matched item is cast to string.
        /// </summary>
        public string GetValueMemberDisplayMember(object key)
        {
            int idx = GetValueMemberIndex(key);
            if (idx == -1)
            {
                return "";
            }
            else
            {
                return (string)SharedReflection.GetProperty(Items[idx], this.DisplayMember);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The key is marked handled before the check, so base.OnKeyPress sees Handled already
            // set whenever this branch falls through.
            if (SharedControl.IsKeyPressEnterOnly(e))
            {
                e.Handled = true;
                // The check runs on Enter unless the mode is NoCheck or UserCallOnly. A failed
                // check stops here, so KeyPressEnter is not raised and focus stays.
                if (ErrorSetting.RunErrorCheck != ControlErrorCheckMode.NoCheck &&
                    ErrorSetting.RunErrorCheck != ControlErrorCheckMode.UserCallOnly &&
                    !ErrorCheck())
                {
                    return;
                }
                KeyPressEnterEventArgs eKeyPress = new KeyPressEnterEventArgs();
                if (KeyPressEnter != null)
                {
                    KeyPressEnter(this, eKeyPress);
                }
                // With IsMoveEnterKey, focus moves forward through tab stops, nested and wrapping,
                // unless a handler set MoveCancel. EnterKeyMoveClick then runs either way, and
                // base.OnKeyPress is skipped.
                if (_myControlSetting.IsMoveEnterKey)
                {
                    if (!eKeyPress.MoveCancel)
                    {
                        this.FindForm().SelectNextControl(this, true, true, true, true);
                    }
                    SharedControl.EnterKeyMoveClick(this.FindForm());
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Only the required rule is checked here. The message text comes from the hosting form's
        /// message set.
        /// </summary>
        private bool MyErrorCheck()
        {
            if (_isMustSelect &&
                this.SelectedIndex == -1)
            {
                this.SetErrorItem(MyForm().MyErrMessage.ErrMsgMustSelect);
                return false;
            }
            return true;
        }

        private void SetErrorItem(string errMsg)
        {
            _errorInfo.AddError(errMsg);
            MyForm().MyErrProvider.SetError(this, _errorInfo["\r\n"], _errorProviderSetting);
        }

        /// <summary>
        /// The cast requires the control to sit on a FormExBase. Every error-provider call goes
        /// through this method.
        /// </summary>
        private FormExBase MyForm()
        {
            return (FormExBase)this.FindForm();
        }
    }
}
