/*
 * Opens the Oracle connection from the shared information. When no DB user is set, it first fills
 * the user, password and Data Source from a plain-text connection file and records the folder it
 * read from. It then builds a fresh connection string from those three shared values and opens it.
 */
using Norroto.ImpMasterBat.Smartcat.MyApplication;
using Norroto.West.Oracle;

namespace Norroto.ImpMasterBat.Smartcat.DataAccess
{
    /// <summary>
    /// SmartCat の Oracle への接続
    /// </summary>
    public class MyOracleManager : DatabaseManagerOracle
    {
        /// <summary>
        /// 共有情報の接続情報で接続します。DBユーザが空の場合は接続ファイル（connect.txt、SPは connectSp.txt）を
        /// ApplicationFolderPath（空ならプログラムのフォルダ）から読み、ApplicationFolderPath をそのフォルダにします。
        /// DB名は接続文字列（Data Source）です。接続できなければ例外になります。
        /// </summary>
        public void MyOpen(SharedInformation sInfo)
        {
            if (string.IsNullOrEmpty(sInfo.DbUserName))
            {
                string folder = string.IsNullOrEmpty(sInfo.ApplicationFolderPath)
                    ? My.MyProject.Application.Info.DirectoryPath
                    : sInfo.ApplicationFolderPath;
                // The file is read without decryption (false). SP mode picks connectSp.txt, and
                // otherwise connect.txt is read.
                ConnectFile file = new ConnectFile(folder + (sInfo.IsSpMode ? @"\connectSp.txt" : @"\connect.txt"), false);
                sInfo.DbUserName = file["User Id"];
                sInfo.DbPassWord = file["Password"];
                sInfo.DbName = file["Data Source"];
                sInfo.ApplicationFolderPath = folder;
            }

            // Only the user, password and Data Source are passed on, so any other keys in the file
            // are not used.
            this.Open(ConnectFile.ConnectionString("User Id", sInfo.DbUserName, "Password", sInfo.DbPassWord, "Data Source", sInfo.DbName));
        }
    }
}
