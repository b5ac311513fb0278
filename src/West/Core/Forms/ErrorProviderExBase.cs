/*
 * Extends the WinForms ErrorProvider with form-wide default icon padding and alignment. Its
 * SetError turns the two-character sequence backslash-n into CRLF. Another overload applies
 * per-error padding and alignment from an InputErrorProviderSetting, sets the message, then raises
 * SetErrored with the converted text. Clearing an error through that overload skips the icon
 * settings and the event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// エラープロバイダ拡張クラス
    /// </summary>
    public class ErrorProviderExBase : ErrorProvider
    {
        /// <summary>
        /// エラープロバイダ拡張クラスデフォルトコンストラクタ
        /// </summary>
        public ErrorProviderExBase() : base()
        {
        }

        /// <summary>
        /// エラープロバイダ拡張クラスパラメータ付きコンストラクタ 
        /// </summary>
        /// <param name="parentControl"></param>
        public ErrorProviderExBase(ContainerControl parentControl) : base(parentControl)
        {
        }

        /// <summary>
        /// エラープロバイダ拡張クラスパラメータ付きコンストラクタ 
        /// </summary>
        /// <param name="container"></param>
        public ErrorProviderExBase(System.ComponentModel.IContainer container) : base(container)
        {
        }
        
        /// <summary>
        /// エラーツールチップ表示後イベント
        /// </summary>
        /// <remarks>表示後イベントを明示的に登録するデリゲート型を再定義しているので、当該イベント呼出元は、NEW文で初期化が必要</remarks>
        public event SetErroredEventHandler SetErrored;

        /// <summary>
        /// Starts at 5 to match the DefaultValue attribute, so the designer writes the property out
        /// only when it differs.
        /// </summary>
        private int _iconPadding=5;

        #region アイコンの表示位置プロバイダ用プロパティ
        /// <summary>
        /// アイコンの表示位置プロバイダ用パディング値 既定値を返却
        /// </summary>
        [Browsable(true)]
        [Category("Extend - 表示")]
        [DefaultValue(5)]
        [Description("標準でエラーアイコンを表示するコントロールとの間隔を指定します。")]
        public int IconPadding
        {
            get { return _iconPadding; }
            set { _iconPadding = value; }
        }

        /// <summary>表示位置</summary>
        private ErrorIconAlignment _iconAlignment = ErrorIconAlignment.MiddleRight;

        /// <summary>
        /// アイコンの表示位置プロバイダ用アライメント値 既定値を返却
        /// </summary>
        [Browsable(true)]
        [Category("Extend - 表示")]
        [DefaultValue(typeof(ErrorIconAlignment), "MiddleRight")]
        [Description("標準でエラーアイコンの配置される位置を指定します。")]
        public ErrorIconAlignment IconAlignment
        {
            get { return _iconAlignment; }
            set { _iconAlignment = value; }
        }
        #endregion

        #region SetIconPaddingの拡張メソッド NeedPreCheck = Falseのため、入力値確認を追加する
        /// <summary>
        /// アイコンの表示位置プロバイダ用、コントロール別パディング値を設定
        /// </summary>
        /// <param name="control"></param>
        /// <remarks>Errorを設定した後に、新たにControlIconを作成するので、後に設定するのみでよい。</remarks>
        public void SetIconPadding(Control control)
        {
            // Calls the inherited per-control overload with the class-wide IconPadding.
            this.SetIconPadding(control, this.IconPadding);
        }

        /// <summary>
        /// アイコンの表示位置プロバイダ用、コントロール別アライメントを設定
        /// </summary>
        /// <param name="control"></param>
        /// <remarks>Errorを設定した後に、新たにControlIconを作成するので、後に設定するのみでよい。</remarks>
        public void SetIconAlignment(Control control)
        {
            this.SetIconAlignment(control, this.IconAlignment);
        }

        /// <summary>
        /// エラープロバイダ入力値ENTERコードを、改行コードに変更する。
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public new void SetError(Control control, string value)
        {
            // The verbatim @"\n" is a backslash followed by n, not a newline, so messages can
            // carry line breaks in that escaped form. This method hides the base method instead of
            // overriding it, so calls through an ErrorProvider reference skip the conversion.
            // value must not be null, because Replace is called on it.
            base.SetError(control, value.Replace(@"\n", "\r\n"));
        }

        /// <summary>
        /// エラーツールチップ表示後イベントデリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void SetErroredEventHandler(object sender, SetErroredEventArgs e);
        
        /// <summary>
        /// エラープロバイダ拡張クラスメソッド
        /// ErrorSetting属性に従ってエラー設定を行う
        /// </summary>
        /// <param name="control">Errorアイコン設定対象コントロール</param>
        /// <param name="value">ツールチップ表示文字列</param>
        /// <param name="errinfo">エラープロバイダ設定</param>
        public void SetError(Control control, string value, Norroto.West.Core.Errors.InputErrorProviderSetting errinfo)
        {
            // Empty text clears the error through the two-argument SetError and returns before the
            // icon settings change or SetErrored fires.
            if (value.Length == 0)
            {
                this.SetError(control, value);
                return;
            }

            // アイコン位置
            if (errinfo.IconPadding.HasValue)
            {
                // A value in errinfo applies to this control only. Otherwise the class-wide
                // default is applied, replacing any padding left by an earlier error.
                SetIconPadding(control, errinfo.IconPadding.Value);
            }
            else
            {
                SetIconPadding(control, IconPadding);
            }

            if (errinfo.IconAlignment.HasValue)
            {
                SetIconAlignment(control, errinfo.IconAlignment.Value);
            }
            else
            {
                SetIconAlignment(control, IconAlignment);
            }

            // エラー設定実行
            SetError(control, value);

            //エラーツールチップ表示後イベント
            SetErroredEventArgs ae = new SetErroredEventArgs(control, value.Replace(@"\n", "\r\n"));
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a NullReferenceException. The event args
            // carry the same converted text that SetError shows.
            SetErroredEventHandler handler = SetErrored;
            if (handler != null)
            {
                handler(this, ae);
            }
        }
        #endregion
    }
}
