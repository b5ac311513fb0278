/*
 * Holds when a control's error check runs, with AllCheck as the default. ExpandableObjectConverter
 * lets the designer show it as an expandable property.
 */
using System.ComponentModel;
using Norroto.West.Core.EnumType;

namespace Norroto.West.Core.Errors
{
    /// <summary>
    /// コントロールのエラー処理の設定
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InputErrorSetting
    {
        #region コンストラクタ

        /// <summary>エラー処理の設定を初期化します。</summary>
        public InputErrorSetting()
        {
            // This value matches the DefaultValue attribute, so the designer treats AllCheck as
            // unchanged and does not serialize it.
            this._runErrorCheck = ControlErrorCheckMode.AllCheck;
        }

        #endregion

        #region プロパティ群

        /// <summary>エラーチェックを行うタイミング</summary>
        private ControlErrorCheckMode _runErrorCheck;

        /// <summary>
        /// エラーチェックを行うタイミングを取得設定します。
        /// </summary>
        [Category("Extend - エラーチェック")]
        [Description("エラーチェックを行うタイミングを指定します。")]
        [DefaultValue(ControlErrorCheckMode.AllCheck)]
        public ControlErrorCheckMode RunErrorCheck
        {
            get { return this._runErrorCheck; }
            set { this._runErrorCheck = value; }
        }

        #endregion
    }
}
