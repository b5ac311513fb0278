namespace Norroto.West.Core
{
    /// <summary>
    /// アプリケーションの共有情報の基本クラス（各プログラムが継承して、FormExBase.SharedInfo に渡します）
    /// </summary>
    public class SharedInformationBase
    {
        /// <summary>
        /// コントロールの値（前回の保存先など）を保存するXMLファイルのパスを取得設定します。
        /// 既定はローカルのアプリケーションデータの「Norroto\アプリケーション名\ControlValue.xml」です。
        /// </summary>
        public string ControlValueManagementPath { get; set; } = System.IO.Path.Combine(
            Utility.SharedApplication.GetSpFolderLocalApplicationData(), "Norroto",
            (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(SharedInformationBase).Assembly).GetName().Name, "ControlValue.xml");
    }
}
