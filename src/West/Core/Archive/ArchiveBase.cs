/*
 * Base for archive readers that keeps the archive path and the lists of entries read from it.
 * Subclasses supply three hooks: OnReadFileList fills ReadFilePaths, and the two OnUnCompress
 * overloads extract everything or one named file. ReadFileList resets both lists, calls the hook,
 * then derives ReadFileNames from the collected paths by taking the part after the last separator.
 * The UnCompress methods check that the archive file exists before calling their hook and throw
 * BaseException when it does not.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Norroto.West.Core.Archive
{
    /// <summary>
    /// 圧縮ファイルクラス用ベースクラス
    /// </summary>
    public abstract class ArchiveBase
    {
        /// <summary>
        /// アーカイブファイル名　※パス付き
        /// </summary>
        private string _arcFileName = "";

        /// <summary>
        /// 読込済みファイル名　※パスなし
        /// </summary>
        private List<string> _readFileNames = new List<string>();

        /// <summary>
        /// 読込済みファイル名　※パス付き
        /// </summary>
        private List<string> _readFilePaths = new List<string>();

        /// <summary>
        /// メソッドファイルリストの読込（子クラスで実装する）
        /// _readFilePathsにファイルパスを追加する
        /// </summary>
        protected abstract void OnReadFileList(string arcFileName);

        /// <summary>
        /// ファイルを解凍する
        /// </summary>
        protected abstract void OnUnCompress(string arcFileName, string expDir);

        /// <summary>
        /// 指定したファイルを解凍する
        /// </summary>
        protected abstract void OnUnCompress(string arcFileName, string expDir, string expFile);


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ArchiveBase()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ArchiveBase(string arcFileName) : this()
        {
            _arcFileName = arcFileName;
        }

        /// <summary>
        /// アーカイブファイル名を設定または取得する
        /// </summary>
        public string ArcFileName
        {
            get
            {
                return _arcFileName;
            }
            set
            {
                _arcFileName = value;
            }
        }

        /// <summary>
        /// 読込ファイル名を取得する
        /// </summary>
        public List<string> ReadFileNames
        {
            get
            {
                return _readFileNames;
            }
            protected set
            {
                _readFileNames = value;
            }
        }

        /// <summary>
        /// 読込ファイルへのパスを取得する
        /// </summary>
        public List<string> ReadFilePaths
        {
            get
            {
                return _readFilePaths;
            }
            // A subclass that replaces the list here also changes what ReadFileList loops over,
            // because the loop reads the field after the hook returns.
            protected set
            {
                _readFilePaths = value;
            }
        }

        /// <summary>
        /// ファイルリストを作成
        /// ReadFileNameにファイル名リスト
        /// ReadFilePathsにファイルパスリスト
        /// を設定する
        /// </summary>
        public void ReadFileList()
        {
            // Both lists are recreated so a repeated call does not append to earlier results; the
            // hook must add to ReadFilePaths after this reset.
            _readFileNames = new List<string>();
            _readFilePaths = new List<string>();

            this.OnReadFileList(_arcFileName);

            foreach (string s in _readFilePaths)
            {
                // Null and empty paths add no name.
                if (s == null)
                {
                    continue;
                }
                if (s == "")
                {
                    continue;
                }

                // A forward slash wins: a path containing one is split only on '/', so
                // dir/sub\a.txt gives sub\a.txt.
                if (s.IndexOf('/') >= 0)
                {
                    string[] fileSplits = s.Split('/');

                    // A path ending in a separator, such as docs/, has an empty last part and adds
                    // no name, so ReadFileNames can be shorter than ReadFilePaths and their
                    // indexes need not match.
                    if (fileSplits.Last() != "")
                    {
                        _readFileNames.Add(fileSplits.Last());
                    }
                }
                else
                {
                    if (s.IndexOf('\\') >= 0)
                    {
                        string[] fileSplits = s.Split('\\');

                        if (fileSplits.Last() != "")
                        {
                            _readFileNames.Add(fileSplits.Last());
                        }
                    }
                    else
                    {
                        // A path with neither separator is already a bare name.
                        _readFileNames.Add(s);
                    }
                }
            }
        }

        /// <summary>
        /// 指定したフォルダに解凍する
        /// </summary>
        public void UnCompress(string expDir)
        {
            //解凍対象ファイルの確認
            if (File.Exists(_arcFileName) == false)
            {

                StringBuilder msg = new StringBuilder();
                msg.Append("指定された圧縮ファイルが存在しません。").AppendLine();
                msg.Append("ファイル名：").Append(_arcFileName);

                throw new Exceptions.BaseException(msg.ToString(), false);
            }

            // Only the archive's existence is checked here; expDir is passed to the hook
            // unchecked.
            this.OnUnCompress(_arcFileName, expDir);
        }

        /// <summary>
        /// 指定したフォルダに解凍する
        /// </summary>
        public void UnCompress(string expDir, string expFile)
        {
            //解凍対象ファイルの確認
            if (File.Exists(ArcFileName) == false)
            {

                StringBuilder msg = new StringBuilder();
                msg.Append("指定された圧縮ファイルが存在しません。").AppendLine();
                msg.Append("ファイル名：").Append(ArcFileName);

                throw new Exceptions.BaseException(msg.ToString(), false);
            }

            // ArcFileName above reads the same field, so both overloads check and extract the same
            // file.
            this.OnUnCompress(_arcFileName, expDir, expFile);
        }
    }

}
