/*
 * A form base that collects input errors in one list shared by its error methods, marks controls
 * with an error provider, and shows every collected error in one message. The expected order is
 * MyErrorClear, then MyErrorCheck and/or MyErrorAdd, then MyErrorShow. Every walk over controls
 * uses ChildControls, which goes depth-first in tab order, so checks, focus and link setup all see
 * nested controls in the same sequence. The form also closes on Esc when configured to, copies
 * Enabled and Visible changes from linking controls to their targets, and stores the key
 * combination used for searching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Norroto.West.Core.Errors;
using Norroto.West.Core.Intfs;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// フォームの基本クラス（エラー表示、Escキー、コントロールの連動）
    /// </summary>
    public class FormExBase : Form
    {
        #region 列挙体

        /// <summary>
        /// Escキーを押した時の動作
        /// </summary>
        public enum EscKeyActionList
        {
            /// <summary>何もしない</summary>
            None,
            /// <summary>確認メッセージなしでフォームを閉じる</summary>
            CloseNoMessage
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// フォームを初期化します。エラープロバイダは派生クラスのInitializeComponentより前に作成します。
        /// </summary>
        public FormExBase() : base()
        {
            this._myErrProvider = new ErrorProviderExBase(this);
            this._myErrMessage = new ErrMessageSetting();
            this._myErrorList = new List<KeyValuePair<Control, string>>();
            this._inputAreaPanels = new List<InputAreaPanelsSetting>();
            this._escKeyAction = EscKeyActionList.None;
            // F4 matches the DefaultValue attribute, so the designer leaves the search key out of
            // generated code unless it is changed.
            this._controlSearchKey = Keys.F4;
        }

        #endregion

        #region プロパティ群

        /// <summary>エラープロバイダ</summary>
        private readonly ErrorProviderExBase _myErrProvider;

        /// <summary>エラーメッセージ</summary>
        private readonly ErrMessageSetting _myErrMessage;

        /// <summary>MyErrorCheck・MyErrorAddで集めたエラー</summary>
        private readonly List<KeyValuePair<Control, string>> _myErrorList;

        /// <summary>入力エリア</summary>
        private readonly List<InputAreaPanelsSetting> _inputAreaPanels;

        /// <summary>Escキーの動作</summary>
        private EscKeyActionList _escKeyAction;

        /// <summary>検索キー</summary>
        private Keys _controlSearchKey;

        /// <summary>
        /// フォームのエラープロバイダを取得します。
        /// </summary>
        [Browsable(false)]
        public ErrorProviderExBase MyErrProvider
        {
            get { return this._myErrProvider; }
        }

        /// <summary>
        /// 入力チェックのエラーメッセージを取得します。
        /// </summary>
        [Category("Extend - エラーチェック")]
        [Description("入力チェックのエラーメッセージです。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ErrMessageSetting MyErrMessage
        {
            // With Content serialization, the designer writes the settings object's sub-properties
            // instead of replacing the object, which is why a getter alone is enough.
            get { return this._myErrMessage; }
        }

        /// <summary>
        /// フォームの入力エリアを取得します。
        /// </summary>
        [Category("Extend - 動作")]
        [Description("フォームの入力エリアのパネルです。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<InputAreaPanelsSetting> InputAreaPanels
        {
            // The designer fills this existing list with items, because the property has no
            // setter.
            get { return this._inputAreaPanels; }
        }

        /// <summary>
        /// Escキーを押した時の動作を取得設定します。
        /// </summary>
        [Category("Extend - 動作")]
        [Description("Escキーを押した時の動作です。")]
        [DefaultValue(EscKeyActionList.None)]
        public EscKeyActionList EscKeyAction
        {
            get { return this._escKeyAction; }
            set { this._escKeyAction = value; }
        }

        /// <summary>
        /// アプリケーションの共有情報を取得設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SharedInformationBase SharedInfo { get; set; }

        /// <summary>
        /// 入力中の項目の検索を実行するキーを取得設定します。
        /// </summary>
        [Category("Extend - 検索")]
        [Description("入力中の項目の検索を実行するキーです。")]
        [DefaultValue(Keys.F4)]
        public Keys ControlSearchKey
        {
            get { return this._controlSearchKey; }
            set { this._controlSearchKey = value; }
        }

        /// <summary>検索キーとCtrlキーを同時に押すか</summary>
        [Category("Extend - 検索")]
        [DefaultValue(false)]
        public bool ControlSearchUseCtrlKey { get; set; }

        /// <summary>検索キーとAltキーを同時に押すか</summary>
        [Category("Extend - 検索")]
        [DefaultValue(false)]
        public bool ControlSearchUseAltKey { get; set; }

        /// <summary>検索キーとShiftキーを同時に押すか</summary>
        [Category("Extend - 検索")]
        [DefaultValue(false)]
        public bool ControlSearchUseShiftKey { get; set; }

        #endregion

        #region エラー処理

        /// <summary>
        /// コンテナ内の入力コントロールのエラーチェックをタブ順に行います。
        /// </summary>
        /// <returns>エラーがなければTrue</returns>
        public bool MyErrorCheck(Control container)
        {
            bool result = true;
            // Every failing control is recorded, not just the first, and in tab order. New entries
            // are appended to any already collected, and no error icon is set here.
            foreach (Control ctl in ChildControls(container))
            {
                if (ctl is IInputError input && !input.ErrorCheck())
                {
                    // The stored text is the control's full error text from ErrorTextAll, kept as
                    // a single entry.
                    this._myErrorList.Add(new KeyValuePair<Control, string>(ctl, input.ErrorInfo.ErrorTextAll()));
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// エラーを追加し、コントロールにエラーアイコンを表示します。
        /// </summary>
        public void MyErrorAdd(string message, Control control)
        {
            this._myErrorList.Add(new KeyValuePair<Control, string>(control, message));
            // The icon shows every message collected for this control, matched by reference,
            // including any added by MyErrorCheck. For example, adding "A" and then "B" to the
            // same box gives the icon text "A\r\nB".
            string text = string.Join("\r\n", this._myErrorList.Where(x => x.Key == control).Select(x => x.Value));
            this._myErrProvider.SetError(control, text);
        }

        /// <summary>
        /// 集めたエラーとエラーアイコンをクリアします。
        /// </summary>
        public void MyErrorClear()
        {
            this._myErrorList.Clear();
            // Clearing the provider removes the icons from all controls, not only those in the
            // list.
            this._myErrProvider.Clear();
        }

        /// <summary>
        /// 集めたエラーをメッセージで表示し、最初のエラーのコントロールにフォーカスを移します。
        /// </summary>
        public void MyErrorShow()
        {
            // With no collected errors, no message appears and focus stays where it is.
            if (this._myErrorList.Count == 0)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            foreach (var item in this._myErrorList)
            {
                // A bracketed item name is added only for controls that implement IInputControl
                // and have a non-empty ViewItemName.
                string name = item.Key is IInputControl input ? input.ControlSetting.ViewItemName : "";
                if (!string.IsNullOrEmpty(name))
                {
                    sb.Append("【").Append(name).Append("】");
                }
                // The verbatim @"\n" matches a literal backslash followed by n in the message text
                // and turns it into a real line break. For example, the text Too long\nMax 10
                // shows as two lines.
                sb.Append(item.Value.Replace(@"\n", "\r\n")).Append("\r\n");
            }
            // TrimEnd removes the line break added after the last message.
            MessageBoxExBase.ShowError(sb.ToString().TrimEnd());

            // Focus goes to the first entry collected. After MyErrorCheck, that is the first
            // failing control in tab order; entries from MyErrorAdd come after whatever was
            // already in the list.
            this._myErrorList[0].Key.Focus();
        }

        #endregion

        #region フォーカス

        /// <summary>
        /// コンテナ内でタブ順の最初のコントロールにフォーカスを移します。
        /// </summary>
        public void FocusControlTop(Control container)
        {
            // The container itself is never a candidate. Controls are tried depth-first in tab
            // order, so a selectable child of an earlier panel wins over a later sibling.
            Control top = ChildControls(container).FirstOrDefault(x => x.CanSelect && x.TabStop);
            if (top != null)
            {
                top.Focus();
            }
        }

        /// <summary>
        /// コンテナ内のコントロールをタブ順に列挙します（入れ子を含む）。
        /// </summary>
        private static IEnumerable<Control> ChildControls(Control container)
        {
            // Siblings are sorted by TabIndex, and because OrderBy is stable, equal indexes keep
            // their Controls order. Each control is yielded before its descendants. For example, a
            // panel with index 0 holding b(1) and a(0), followed by a box with index 1, gives:
            // panel, a, b, box. The walk is lazy, so it reads Controls at the moment of iteration.
            foreach (Control ctl in container.Controls.Cast<Control>().OrderBy(x => x.TabIndex))
            {
                yield return ctl;
                foreach (Control child in ChildControls(ctl))
                {
                    yield return child;
                }
            }
        }

        #endregion

        #region コントロールの連動

        /// <summary>
        /// 読込み時に、ILinkControlのEnabled・Visibleの変更を連動先のコントロールへ反映するよう登録します。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Only controls present when the form loads are subscribed. Subscribing before
            // base.OnLoad, which raises the Load event, means Enabled or Visible changes made in
            // Load handlers are passed on to the targets.
            foreach (ILinkControl link in ChildControls(this).OfType<ILinkControl>())
            {
                link.EnabledAnyChanged += this.LinkControlEnabledAnyChanged;
                link.VisibleAnyChanged += this.LinkControlVisibleAnyChanged;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Enabledを連動先へ反映します。
        /// </summary>
        private void LinkControlEnabledAnyChanged(object sender, EventArgs e)
        {
            // Entries with no target control are skipped. The value copied is the sender's Enabled
            // as read now, which is false when any of its parents is disabled.
            foreach (LinkControlSetteing item in ((ILinkControl)sender).LinkControl.Where(x => x.LinkControl != null))
            {
                item.LinkControl.Enabled = ((Control)sender).Enabled;
            }
        }

        /// <summary>
        /// Visibleを連動先へ反映します。
        /// </summary>
        private void LinkControlVisibleAnyChanged(object sender, EventArgs e)
        {
            foreach (LinkControlSetteing item in ((ILinkControl)sender).LinkControl.Where(x => x.LinkControl != null))
            {
                // Visible reads false while the sender or any parent is hidden, and targets
                // receive that effective value.
                item.LinkControl.Visible = ((Control)sender).Visible;
            }
        }

        #endregion

        #region キー処理

        /// <summary>
        /// Escキーの動作が「確認なしで閉じる」ならフォームを閉じます。
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // keyData includes modifier keys, so only a bare Esc closes the form; Shift+Esc and
            // similar combinations go to the base handling. Returning true marks the key as
            // handled.
            if (keyData == Keys.Escape && this._escKeyAction == EscKeyActionList.CloseNoMessage)
            {
                this.Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region 破棄

        /// <summary>
        /// エラープロバイダを破棄します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The provider is released only on an explicit Dispose, not when the method is called
            // from a finalizer.
            if (disposing)
            {
                this._myErrProvider.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
