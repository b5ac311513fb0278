/*
 * Returns the running application's version string and the current user's local application data
 * folder.
 */
using System;
using System.Reflection;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// アプリケーション情報の共通処理
    /// </summary>
    public static class SharedApplication
    {
        /// <summary>
        /// 実行中のアプリケーション（エントリアセンブリ）のバージョンを返します。
        /// </summary>
        public static string GetVersionForAssembly()
        {
            // GetEntryAssembly is null when the process did not start from a managed entry point,
            // and the fallback then reports the assembly that called this method; ToString gives
            // all four parts, such as 1.2.0.0.
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            return asm.GetName().Version.ToString();
        }

        /// <summary>
        /// ローカルのアプリケーションデータのフォルダを返します。
        /// </summary>
        public static string GetSpFolderLocalApplicationData()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
    }
}
