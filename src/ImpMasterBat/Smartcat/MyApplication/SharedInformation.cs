/*
 * Holds the settings that one run of the program shares: database connection values, the
 * PostgreSQL and Oracle managers, the exception handler and the command-line arguments. The
 * connection values start as empty strings and are filled by the managers' MyOpen. MyOpen also
 * reads IsSpMode and IsExSps to pick the connection file. IsPostgres and IsOracle are derived from
 * the DbType code.
 */
using System;
using System.Linq;
using Norroto.ImpMasterBat.Smartcat.DataAccess;
using Norroto.ImpMasterBat.Smartcat.Errors;

namespace Norroto.ImpMasterBat.Smartcat.MyApplication
{
    /// <summary>
    /// アプリケーションの共有情報（接続情報、接続、起動引数）
    /// </summary>
    public class SharedInformation : Norroto.West.Core.SharedInformationBase
    {
        #region 接続情報

        /// <summary>DBユーザ</summary>
        public string DbUserName { get; set; } = "";

        /// <summary>DBパスワード</summary>
        public string DbPassWord { get; set; } = "";

        /// <summary>DB名（PostgreSQL）またはDB接続文字列（Oracle の Data Source）</summary>
        public string DbName { get; set; } = "";

        /// <summary>DBホスト</summary>
        public string DbAddress { get; set; } = "";

        /// <summary>DBポート</summary>
        public string DbPort { get; set; } = "";

        /// <summary>接続したDBの種類（"1":PostgreSQL、"2":Oracle）</summary>
        public string DbType { get; set; } = "";

        /// <summary>PostgreSQLに接続したか</summary>
        public bool IsPostgres
        {
            // Only "1" and "2" are recognized, so an empty or unknown DbType makes both IsPostgres
            // and IsOracle false.
            get { return this.DbType == "1"; }
        }

        /// <summary>Oracleに接続したか</summary>
        public bool IsOracle
        {
            get { return this.DbType == "2"; }
        }

        /// <summary>接続ファイル（connect*.txt）のあるフォルダ</summary>
        public string ApplicationFolderPath { get; set; } = "";

        #endregion

        #region 接続と例外処理

        /// <summary>PostgreSQLの接続</summary>
        public MyPostgresManager MyPostgres { get; set; }

        /// <summary>Oracleの接続</summary>
        public MyOracleManager MyOracle { get; set; }

        /// <summary>未処理の例外の処理</summary>
        public ExceptionHandlerEx MyExHandler { get; set; }

        #endregion

        #region 起動引数

        /// <summary>起動時のコマンド引数</summary>
        public string[] CommandLineArgs { get; set; } = new string[0];

        /// <summary>セキュリティーパッケージ版か（引数 SP）</summary>
        public bool IsSpMode
        {
            // This matches an argument equal to "SP" in any case, such as "sp", but a longer
            // argument like "SPX" does not count.
            get { return this.HasArg("SP"); }
        }

        /// <summary>エキスプレス版か（引数 EXSPS）</summary>
        public bool IsExSps
        {
            get { return this.HasArg("EXSPS"); }
        }

        /// <summary>引数があるか（大文字・小文字を区別しない）</summary>
        private bool HasArg(string name)
        {
            // A null CommandLineArgs is treated as an empty argument list rather than throwing.
            return (this.CommandLineArgs ?? new string[0]).Any(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
