namespace Norroto.ImpMasterBat.Smartcat.Errors
{
    /// <summary>
    /// 未処理の例外の処理
    /// </summary>
    public class ExceptionHandlerEx
    {
        /// <summary>例外をログファイルに出力するか</summary>
        public bool IsExportLog { get; set; }

        /// <summary>ログファイルのパス（未作成でもよい）</summary>
        public string LogFilePath { get; set; } = "";
    }
}
