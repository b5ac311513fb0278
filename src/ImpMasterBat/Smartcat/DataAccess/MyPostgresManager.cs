/*
 * Opens the PostgreSQL connection from the shared information and writes every value it used back
 * into that object. When no DB user is set, it reads them from a connection file first. Host and
 * port fall back to localhost and the caller's default port. The final connection string carries
 * only host, port, database, username and password.
 */
using Norroto.ImpMasterBat.Smartcat.MyApplication;
using Norroto.West.Postgres;

namespace Norroto.ImpMasterBat.Smartcat.DataAccess
{
    /// <summary>
    /// SmartCat の PostgreSQL への接続
    /// </summary>
    public class MyPostgresManager : DatabaseManagerPostgres
    {
        /// <summary>接続ファイルを使って接続したか</summary>
        public bool UseConnectText { get; private set; }

        /// <summary>接続ファイルを復号しないか（暗号化されていないファイル）</summary>
        public bool NoDecrypt { get; set; }

        /// <summary>
        /// 共有情報の接続情報で接続します。DBユーザが空の場合は ApplicationFolderPath の接続ファイル
        /// （connect2.txt、SPは connect2Sp.txt、EXSPSは connect.txt）を読みます。
        /// 使った接続情報は共有情報へ書き戻します。接続できなければ例外になります。
        /// </summary>
        /// <param name="sInfo">共有情報</param>
        /// <param name="defaultPort">ポートの指定がない場合のポート</param>
        public void MyOpen(SharedInformation sInfo, string defaultPort)
        {
            // This is recorded before the shared values are filled, so UseConnectText tells
            // whether this call took its settings from a file.
            this.UseConnectText = string.IsNullOrEmpty(sInfo.DbUserName);
            if (this.UseConnectText)
            {
                // EXSPS takes precedence over SP: when both arguments are present, connect.txt is
                // read.
                string fileName = sInfo.IsExSps ? @"\connect.txt" : sInfo.IsSpMode ? @"\connect2Sp.txt" : @"\connect2.txt";
                // NoDecrypt starts as false, so the file is decrypted unless a caller sets
                // NoDecrypt before calling.
                ConnectFile file = new ConnectFile(sInfo.ApplicationFolderPath + fileName, !this.NoDecrypt);
                sInfo.DbAddress = file["Host"];
                sInfo.DbPort = file["Port"];
                sInfo.DbName = file["Database"];
                sInfo.DbUserName = file["Username"];
                sInfo.DbPassWord = file["Password"];
            }

            // The defaults apply whether the values came from the file or were set earlier. For
            // example, an empty Port with defaultPort "5432" stores and uses "5432".
            if (string.IsNullOrEmpty(sInfo.DbAddress))
            {
                sInfo.DbAddress = "localhost";
            }
            if (string.IsNullOrEmpty(sInfo.DbPort))
            {
                sInfo.DbPort = defaultPort;
            }

            this.Open(ConnectFile.ConnectionString("Host", sInfo.DbAddress, "Port", sInfo.DbPort, "Database", sInfo.DbName,
                                                   "Username", sInfo.DbUserName, "Password", sInfo.DbPassWord));
        }
    }
}
