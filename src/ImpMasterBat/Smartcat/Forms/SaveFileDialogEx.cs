/*
 * Sets a fixed default folder for the save dialog's stored file path and re-exposes that folder as
 * a designer-visible property whose getter and setter pass straight through to the base class.
 */
using System.Windows.Forms;

namespace Norroto.ImpMasterBat.Smartcat.Forms
{
    /// <summary>
    /// データ保存用のダイアログボックスを表すクラスです。
    /// </summary>
    public class SaveFileDialogEx : Norroto.West.Core.Forms.SaveFileDialogExBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SaveFileDialogEx() : base() {
            // This value matches the DefaultValue attribute on FilePathSaveDir, so the designer
            // treats it as the default and does not write it into form code.
            this.FilePathSaveDir = @"\YamatoSystem\SmartCat2\UserSetting";
        }

        /// <summary>
        /// ファイルパスの保存先フォルダのパス(ファイル名含まず)を取得設定します。
        /// </summary>
        [
            System.ComponentModel.Description("ファイルパスの保存先フォルダのパス(ファイル名含まず)を設定します。相対パスでの設定も可能です。Ex.[ .\\Sample ]と指定するとカレント直下のSampleフォルダが保存先となります。"),
            System.ComponentModel.DefaultValue(@"\YamatoSystem\SmartCat2\UserSetting"),
            System.ComponentModel.Browsable(true),
            System.ComponentModel.Category("Extend - 保存設定")
        ]
        public override string FilePathSaveDir
        {
            get { return base.FilePathSaveDir; }
            set { base.FilePathSaveDir = value; }
        }

    }

}
