using System.Data.Common;
using System.IO;
using Norroto.ImpMasterBat.Smartcat.MyApplication;
using Norroto.West.Core.Utility;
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
            this.UseConnectText = string.IsNullOrEmpty(sInfo.DbUserName);
            if (this.UseConnectText)
            {
                string fileName = sInfo.IsExSps ? @"\connect.txt" : sInfo.IsSpMode ? @"\connect2Sp.txt" : @"\connect2.txt";
                string text = File.ReadAllText(sInfo.ApplicationFolderPath + fileName).Trim();
                if (!this.NoDecrypt)
                {
                    text = SharedCrypto.Decrypt(text);
                }
                DbConnectionStringBuilder file = new DbConnectionStringBuilder { ConnectionString = text };
                sInfo.DbAddress = Value(file, "Host");
                sInfo.DbPort = Value(file, "Port");
                sInfo.DbName = Value(file, "Database");
                sInfo.DbUserName = Value(file, "Username");
                sInfo.DbPassWord = Value(file, "Password");
            }

            if (string.IsNullOrEmpty(sInfo.DbAddress))
            {
                sInfo.DbAddress = "localhost";
            }
            if (string.IsNullOrEmpty(sInfo.DbPort))
            {
                sInfo.DbPort = defaultPort;
            }

            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Host"] = sInfo.DbAddress;
            builder["Port"] = sInfo.DbPort;
            builder["Database"] = sInfo.DbName;
            builder["Username"] = sInfo.DbUserName;
            builder["Password"] = sInfo.DbPassWord;
            this.Open(builder.ConnectionString);
        }

        /// <summary>接続文字列の値（ない場合は空）</summary>
        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            return builder.TryGetValue(key, out object value) ? value.ToString() : "";
        }
    }
}
