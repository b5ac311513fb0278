/*
 * Starts the application. It logs startup and clears old logs, refuses to run a second copy, and
 * builds the shared information object with the command-line arguments and an exception handler.
 * It then wires that handler to unhandled errors and runs the main form until it closes.
 */
using Norroto.West.Core.Utility;
using Norroto.West.Core.Forms;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Norroto.ImpMasterBat.Smartcat
{
    static class MainModule
    {

        #region メインエントリーポイント

        /// <summary>アプリケーションのメインエントリーポイント</summary>
        [STAThread()]
        public static void Main()
        {
            //ログサービスを有効化します。
            System.Collections.Hashtable htLog = null;
            // Logging must work before anything else. If adding, writing or cleaning logs throws,
            // the user sees an error and Main returns without opening a form.
            try
            {
                htLog = Logger.LogWriterUtility.LogAdd("バージョン", SharedApplication.GetVersionForAssembly());
                Logger.LogWriterUtility.LogInfo("起動処理開始しました。", htLog);
                Logger.LogWriterUtility.LogClean(); //保管期限を過ぎたログは削除します。
            }
            catch (Exception ex)
            {
                MessageBoxExBase.ShowError("ログ出力に失敗するため起動できません。");
                Application.Exit();
                return;
            }

            //重複起動確認。
            if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // The count includes this process itself, so any count above one means another
                // process with the same name is already running.
                Utility.LogMessageUtility.ErrorMessage("既に起動しています。", true);
                Application.Exit();
                return;
            }

            //コマンド引数を取得します。
            string[] myArgs = System.Environment.GetCommandLineArgs();

            //アプリケーションプロパティ 環境設定 [シャットダウン設定] 項目【すべてのフォームが閉じたときにアプリケーションを終了する】のチェックは外してください。Mainメソッドの終了はモーダル表示に依存させない旨を明示とする。

            //アプリケーションの共有インスタンスオブジェクトを生成する。共有オブジェクト存続期間は、プロセスが終了するまで(アプリケーションプロパティ 環境設定 シャットダウン設定【すべてのフォームが閉じたときにアプリケーションを終了する】のチェックは外すとのこと)。

            MyApplication.SharedInformation sInfo = null;

            //共有オブジェクトを生成。
            sInfo = new MyApplication.SharedInformation();
            sInfo.CommandLineArgs = myArgs;

            //今のところデフォルトで良い。
            sInfo.MyExHandler = new Errors.ExceptionHandlerEx();

            //ログの出力を有効化する。
            sInfo.MyExHandler.IsExportLog = true;

            //出力先のファイルパスを指定する。未作成でも落ちない。
            sInfo.MyExHandler.LogFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\" + "Norroto.ImpMasterBat.Smartcat.log";
            // Both handlers are attached before Application.Run, so UI-thread exceptions and other
            // unhandled domain exceptions reach the same handler configured above.
            Application.ThreadException += sInfo.MyExHandler.ApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += sInfo.MyExHandler.DomainUnhandledException;

            //テーマを有効にします。
            Application.EnableVisualStyles();

            using (b2_masterpack_err_bat mainForm = new b2_masterpack_err_bat())
            {
                // SharedInfo is assigned before Run, so the form holds it from the start. The
                // using block disposes the form once Run returns.
                mainForm.SharedInfo = sInfo;
                Application.Run(mainForm);
            }
        }

        #endregion

    }
}
