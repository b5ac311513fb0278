/*
 * Implements the archive hooks by calling the native unlha32 library through P/Invoke. Every hook
 * first runs CheckDLL, which finds the library with the Windows SearchPath call, refuses to go on
 * while the library reports it is running, and asks it whether the archive can be handled. The
 * file list is parsed from the text output of a "v" command between two separator lines, and
 * extraction runs an "x" command for everything or an "e" command for one named file. A nonzero
 * return from Unlha throws ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualBasic;
using Norroto.West.Core.Exceptions;

namespace Norroto.West.Core.Archive
{
    /// <summary>
    /// 解凍ライブラリ(unlha32.dll)を利用したLhaファイルの解凍クラス
    /// </summary>
    public class ArchiveUnlha : ArchiveBase
    {
        [DllImport("kernel32", EntryPoint = "SearchPath", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern uint SearchPath([MarshalAs(UnmanagedType.LPTStr)] string lpPath,
            [MarshalAs(UnmanagedType.LPTStr)] string lpFileName,
            [MarshalAs(UnmanagedType.LPTStr)] string lpExtension, uint nBufferLength,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpBuffer, ref IntPtr lpFilePart);

        /// <summary>
        /// Unlha32のバージョンを取得する
        /// </summary>
        [DllImport("unlha32", EntryPoint = "UnlhaGetVersion", ExactSpelling = true)]
        private static extern ushort UnlhaGetVersion();

        /// <summary>
        /// Unlha32が他プロセスで使用されてるか判定する
        /// </summary>
        [DllImport("unlha32", EntryPoint = "UnlhaGetRunning", ExactSpelling = true)]
        private static extern bool UnlhaGetRunning();

        /// <summary>
        /// ディスク上の圧縮ファイルがUnlha32にて解凍可能か判定する
        /// </summary>
        [DllImport("unlha32", EntryPoint = "UnlhaCheckArchive", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern bool UnlhaCheckArchive([MarshalAs(UnmanagedType.LPStr)] string _szFileName,
                                                  int _iMode);

        /// <summary>
        /// 指定した圧縮ファイルに対し、指定されたコマンドを実行する
        /// </summary>
        [DllImport("unlha32", EntryPoint = "Unlha", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern int Unlha(IntPtr _hwnd, [MarshalAs(UnmanagedType.LPStr)]
                                      string _szCmdLine, [MarshalAs(UnmanagedType.LPStr)]
                                      StringBuilder _szOutput, uint _dwSize);


        //コンストラクタ
        public ArchiveUnlha()
        {

        }

        //コンストラクタ
        public ArchiveUnlha(string arcFileName) : base(arcFileName)
        {
        }

        /// <summary>
        /// ファイルリストの読込（子クラスで実装する）
        /// </summary>
        protected override void OnReadFileList(string arcFileName)
        {
            //指定したパスにUnlha32.dllが存在しているか確認
            this.CheckDLL();
            //パス付編集
            arcFileName = "\"" + arcFileName + "\"";
            //dllを実行
            StringBuilder sb = new StringBuilder(1024);
            //ファイルの状態取得（一覧がバッファで切れた場合は、バッファを広げて取り直す）
            for (; ; sb = new StringBuilder(sb.Capacity * 2))
            {
                // The buffer starts at 1024 and doubles on each retry, 2048, then 4096, until the
                // whole listing fits.
                if (Unlha(IntPtr.Zero, "v " + arcFileName, sb, (uint)sb.Capacity) != 0)
                {
                    //0以外ならエラー

                    throw new ApplicationException("圧縮ファイルからファイル情報の取得に失敗しました。");
                }
                // The ANSI output is measured in default-encoding bytes; reaching Capacity - 1
                // counts as cut off, so with a 1024 buffer, 1023 bytes or more triggers a retry.
                if (Encoding.Default.GetByteCount(sb.ToString()) < sb.Capacity - 1)
                {
                    break;
                }
            }
            //ファイルリストを取得（フォルダ名、ファイル名、ファイル付く数）
            string[] sString = Strings.Split(sb.ToString(), "\r\n", -1, CompareMethod.Binary);
            List<string> splitlist = sString.ToList();
            //セパレータ確認
            bool kSeparator = false;
            // fListCnt counts lines after the first separator and also tells the opening separator
            // (count 0) from the closing one (count above 0).
            int fListCnt = 0;
            for (int i = 0; i <= splitlist.Count - 1; i++)
            {
                string s = splitlist[i];
                // Every line before the first separator is skipped.
                if (!kSeparator && s != "--------------  --------  -------- ------ -------- -------- ---- ----- ----")
                {
                    //セパレータ以外
                    continue;
                }
                if (!kSeparator && s == "--------------  --------  -------- ------ -------- -------- ---- ----- ----" && fListCnt == 0)
                {
                    //最初のセパレータ
                    kSeparator = true;
                }
                else if (s == "--------------  --------  -------- ------ -------- -------- ---- ----- ----" && fListCnt > 0)
                {
                    //次のセパレータ
                    break;
                }
                else
                {
                    //ファイルリスト
                    fListCnt += 1;
                    if (fListCnt % 2 != 0)
                    {
                        //ファイルパスを追加
                        ReadFilePaths.Add(s);
                    }
                }
            }
        }

        /// <summary>
        /// 指定したフォルダに解凍する
        /// </summary>
        protected override void OnUnCompress(string arcFileName, string expDir)
        {
            //指定したパスにUnlha32.dllが存在しているか確認
            this.CheckDLL();
            //パス付編集
            arcFileName = "\"" + arcFileName + "\"";
            // A trailing backslash is added before quoting, so C:\out is passed as "C:\out\", and
            // the quotes keep paths with spaces as one argument.
            if (!expDir.EndsWith("\\"))
            {
                expDir += "\\";
            }
            expDir = "\"" + expDir + "\"";
            //dllを実行
            StringBuilder sb = new StringBuilder(1024);
            //解凍します
            if (Unlha(IntPtr.Zero, string.Format("x {0} {1} *", arcFileName, expDir), sb, (uint)sb.Capacity) != 0)
            {
                //0以外ならエラー

                throw new ApplicationException("圧縮ファイルの解凍に失敗しました。");
            }
        }

        /// <summary>
        /// 指定したファイルを解凍する
        /// </summary>
        protected override void OnUnCompress(string arcFileName, string expDir, string expFile)
        {
            //指定したパスにUnlha32.dllが存在しているか確認
            this.CheckDLL();
            //パス付編集
            string arc = "\"" + arcFileName + "\"";
            // Folder handling matches the full extraction; only the command letter and the quoted
            // file name differ.
            if (!expDir.EndsWith("\\"))
            {
                expDir += "\\";
            }
            expDir = "\"" + expDir + "\"";
            //dllを実行
            StringBuilder sb = new StringBuilder(1024);
            //解凍します
            if (Unlha(IntPtr.Zero, string.Format("e {0} {1} \"{2}\"", arc, expDir, expFile), sb, (uint)sb.Capacity) != 0)
            {
                //0以外ならエラー

                throw new ApplicationException("圧縮ファイルの解凍に失敗しました。");
            }
        }

        /// <summary>
        /// DLLが存在してるか、使用可能な状態か、解凍できるか確認する
        /// 　例外エラー！
        /// </summary>
        private void CheckDLL()
        {
            //指定したパスにUnlha32.dllが存在しているか確認
            IntPtr lngIndex = IntPtr.Zero;
            // With a null, zero-length buffer SearchPath returns the size a found path would need,
            // or 0 when the file is not on the search path; only that zero result is checked.
            if (SearchPath(null, "unlha32.dll", null, 0, null, ref lngIndex) == 0)
            {

                throw new BaseException("UNLHA32.DLLが見つかりません。", false);
            }
            //実行中は使わない
            if (UnlhaGetRunning())
            {

                // A running library stops the call with BaseException, while the archive check
                // below throws ApplicationException.
                throw new BaseException("UNLHA32.DLLが現在動作中です。", false);
            }
            //解凍対象か確認
            if (UnlhaCheckArchive(ArcFileName, 0) == false)
            {

                // The check uses the unquoted ArcFileName property and mode 0, not the quoted
                // argument built in the calling hook.
                throw new ApplicationException("UNLHA32.DLLでは解凍できません。");
            }
        }
    }


}
