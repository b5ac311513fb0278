/*
 * Exposes one SaveFileDialog through a designer component, hidden from the property grid, together
 * with a target folder string. The folder string starts empty and is only stored here. The
 * component owns the dialog for its whole life and disposes it along with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// 保存ダイアログのコンポーネント
    /// </summary>
    public class SaveFileDialogExBase : Component
    {
        /// <summary>保存ダイアログ</summary>
        private readonly SaveFileDialog _mySaveFileDialog = new SaveFileDialog();

        /// <summary>
        /// 保存ダイアログを取得します。
        /// </summary>
        [Browsable(false)]
        public SaveFileDialog MySaveFileDialog
        {
            get { return this._mySaveFileDialog; }
        }

        /// <summary>
        /// ファイルパスの保存先フォルダのパス(ファイル名含まず)を取得設定します。
        /// </summary>
        [Category("Extend - 保存設定")]
        [DefaultValue("")]
        public virtual string FilePathSaveDir { get; set; } = "";

        /// <summary>保存ダイアログを破棄します。</summary>
        protected override void Dispose(bool disposing)
        {
            // The dialog is disposed only on the explicit Dispose path, not when this runs from a
            // finalizer.
            if (disposing)
            {
                this._mySaveFileDialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
