using System.Data.Common;
using System.IO;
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
                string fileName = sInfo.IsSpMode ? @"\connectSp.txt" : @"\connect.txt";
                DbConnectionStringBuilder file = new DbConnectionStringBuilder { ConnectionString = File.ReadAllText(folder + fileName).Trim() };
                sInfo.DbUserName = Value(file, "User Id");
                sInfo.DbPassWord = Value(file, "Password");
                sInfo.DbName = Value(file, "Data Source");
                sInfo.ApplicationFolderPath = folder;
            }

            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["User Id"] = sInfo.DbUserName;
            builder["Password"] = sInfo.DbPassWord;
            builder["Data Source"] = sInfo.DbName;
            this.Open(builder.ConnectionString);
        }

        /// <summary>接続文字列の値（ない場合は空）</summary>
        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            return builder.TryGetValue(key, out object value) ? value.ToString() : "";
        }
    }
}
