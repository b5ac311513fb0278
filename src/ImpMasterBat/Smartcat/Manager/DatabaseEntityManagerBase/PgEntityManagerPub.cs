/*
 * Reads and writes a PostgreSQL database through a MyPostgresManager handle, which comes from
 * SharedInformation or is passed in directly. ExecuteSql runs caller-supplied SQL text. Each Read
 * method builds a ROW_NUMBER subquery with SqlBuilder, registers its binds with the handle,
 * executes it, and returns the first row as two strings, or null when the result is empty. Dispose
 * releases the stored handle.
 */
using System.Collections.Generic;
using Norroto.ImpMasterBat.Smartcat.DataAccess;
using Norroto.ImpMasterBat.Smartcat.MyApplication;
using Norroto.West.Core.DataAccess;
using Norroto.West.Core.EnumType;
using Norroto.West.Postgres;

namespace Norroto.ImpMasterBat.Smartcat.Manager.DatabaseEntityManagerBase
{
    /// <summary>
    /// PostgreSQLエンティティマネージャークラス。
    /// </summary>
    public class PgEntityManagerPub : System.IDisposable
    {

        #region コンストラクタとデストラクタ

        /// <summary>
        /// PgEntityManagerPubクラスのインスタンスを初期化する
        /// </summary>
        /// <param name="sInfo">共通変数セットオブジェクト。</param>
        public PgEntityManagerPub(SharedInformation sInfo)
        {
            // Whatever sInfo.MyPostgres returns is stored here, and that same handle is disposed
            // when this object is disposed.
            _sharedInfo = sInfo;
            _myDatabase = sInfo.MyPostgres;
        }

        /// <summary>
        /// PgEntityManagerPubクラスのインスタンスを初期化する
        /// </summary>
        /// <param name="sInfo">共通変数セットオブジェクト。</param>
        /// <param name="db">PostgreSQLデータベースハンドルオブジェクト。</param>
        public PgEntityManagerPub(MyApplication.SharedInformation sInfo, MyPostgresManager db)
        {
            // The caller's handle is kept as given and is disposed by Dispose along with this
            // object.
            _sharedInfo = sInfo;
            _myDatabase = db;
        }

        #endregion

        #region プロパティ群

        /// <summary>
        /// 利用したい(したかった)アプリケーション共通変数セットオブジェクトを取得設定します。
        /// </summary>
        public SharedInformation SharedInfo
        {
            get { return this._sharedInfo; }
        }

        /// <summary>
        /// PostgreSQLデータベースクラスハンドルを取得設定します。
        /// </summary>
        public Norroto.ImpMasterBat.Smartcat.DataAccess.MyPostgresManager MyDatabase
        {
            get { return this._myDatabase; }
        }

        /// <summary> 利用したい(したかった)アプリケーション共通変数セットオブジェクト</summary>
        private SharedInformation _sharedInfo;

        /// <summary> PostgreSQLデータベースクラスハンドル。</summary>
        private MyPostgresManager _myDatabase;


        #endregion

        #region プライベートメソッド群

        #region  IDisposable Support

        /// <summary>
        /// このオブジェクトが使用しているリソースを解放します。 
        /// </summary>
        /// <remarks></remarks>
        public void Dispose()
        {

            //アプリケーション共通変数セットオブジェクト
            _sharedInfo = null;

            // The shared information object is only released, not disposed. The null check plus
            // reset makes repeated Dispose calls harmless.
            if (_myDatabase != null)
            {
                _myDatabase.Dispose();
                _myDatabase = null;
            }

        }

        #endregion

        #endregion

        #region パブリックメソッド群

        /// <summary>
        /// Executes the string as is in NoBindMode. No result is returned, and values must already
        /// be written into the SQL text.
        /// </summary>
        public void ExecuteSql(string sql)
        {
            this.MyDatabase.ExecuteNonQuery(sql, DbExecuteMode.NoBindMode);
        }

        public List<string> ReadLastupdateEntitys(decimal limit)
        {
            // The value -1 maps to a null bind value for the ROW_NO cap. Any other number, such as
            // 5, is bound as given.
            decimal? w_limit = null;
            if (limit != -1)
            {
                w_limit = limit;
            }
            SqlBuilder sBuilder = new SqlBuilder();
            List<string> w_Lst = new List<string>();

            sBuilder.AddSqlLine("Select SBQ.*");
            sBuilder.AddSqlLine("  From");
            sBuilder.AddSqlLine("(");
            sBuilder.AddSqlLine("Select MHM.*");
            // Numbering by ascending HANYO_KEY makes ROW_NO 1 the row with the smallest key for
            // this HANYO_CODE.
            sBuilder.AddSqlLine("      ,Row_Number() Over (Order By MHM.HANYO_KEY Asc) As ROW_NO");
            sBuilder.AddSqlLine("  From M_HANYO_M MHM");
            sBuilder.AddSqlLine(" Where MHM.HANYO_CODE = 'B2_MASTERPACK_LASTUPDATE'");
            sBuilder.AddSqlLine(") SBQ");
            sBuilder.AddSqlLine(" Where 1 = 1");
            sBuilder.AddSqlBind("   And SBQ.ROW_NO <= ", ":P_ROW_NO", w_limit);
            sBuilder.AddSqlLine(" Order By");
            sBuilder.AddSqlLine("       SBQ.ROW_NO");

            // This call is placed between the last AddSqlBind and ExecuteReader, so that BindMode
            // execution has the builder's collected bind values.
            this.MyDatabase.AddBindInfo(sBuilder);
            using (DataReaderPostgres dr = this.MyDatabase.ExecuteReader(sBuilder.ToSql(), DbExecuteMode.BindMode))
            {
                // A reader with no rows returns null, not an empty list. Otherwise only the first
                // row is read, so a limit above 1 does not change the result.
                if (!dr.HasRows) return null;
                dr.Read();
                string strResult;
                // The list order is fixed: NAIYO1_CHAR at index 0, NAIYO2_CHAR at index 1.
                strResult = dr.get_ItemStr("NAIYO1_CHAR");
                w_Lst.Add(strResult);
                strResult = dr.get_ItemStr("NAIYO2_CHAR");
                w_Lst.Add(strResult);
            }

            return w_Lst;

        }

        public List<string> ReadHanyoMLogEntitys(decimal limit, string nowMstTimeStamp = "", string nowEigyoTimeStamp = "")
        {
            decimal? w_limit = null;
            if (limit != -1)
            {
                w_limit = limit;
            }
            SqlBuilder sBuilder = new SqlBuilder();
            List<string> w_Lst = new List<string>();

            sBuilder.AddSqlLine("Select SBQ.*");
            sBuilder.AddSqlLine("  From");
            sBuilder.AddSqlLine("(");
            sBuilder.AddSqlLine("Select LHM.*");
            // Descending M_HANYO_M_UPD_SEQ numbering makes row 1 the newest log row that passes
            // the HANYO_CODE, status and time filters.
            sBuilder.AddSqlLine("      ,Row_Number() Over (Order By M_HANYO_M_UPD_SEQ Desc) As ROW_NO");
            sBuilder.AddSqlLine("  From L_HANYO_M LHM");
            sBuilder.AddSqlLine(" Where LHM.HANYO_CODE = 'B2_MASTERPACK_LASTUPDATE'");
            sBuilder.AddSqlLine("   And LHM.MST_DATA_STAT_KBN = '0'");

            //システム連携した時刻から抜き出す
            if (!string.IsNullOrEmpty(nowMstTimeStamp))
            {
                // The timestamps are compared with < against the character columns. With only
                // nowMstTimeStamp set, the condition is "And (LHM.NAIYO1_CHAR < :P_NAIYO1_CHAR )".
                sBuilder.AddSqlBind("   And (LHM.NAIYO1_CHAR < ", ":P_NAIYO1_CHAR", nowMstTimeStamp);
            }
            else if (!string.IsNullOrEmpty(nowEigyoTimeStamp))
            {
                // Used only when nowMstTimeStamp is empty. The Or line below then also tests
                // NAIYO2_CHAR, so the same value is bound as both P_NAIYO2_CHAR and P_NAIYO3_CHAR.
                sBuilder.AddSqlBind("   And (LHM.NAIYO2_CHAR < ", ":P_NAIYO2_CHAR", nowEigyoTimeStamp);
            }
            if (!string.IsNullOrEmpty(nowEigyoTimeStamp))
            {
                sBuilder.AddSqlBind("    Or  LHM.NAIYO2_CHAR < ", ":P_NAIYO3_CHAR", nowEigyoTimeStamp);
            }
            // Closes the parenthesis opened by whichever branch ran above. With both timestamps
            // empty, neither the opening nor the closing parenthesis is written.
            if (!string.IsNullOrEmpty(nowMstTimeStamp) || !string.IsNullOrEmpty(nowEigyoTimeStamp))
            {
                sBuilder.AddSqlLine("        )");
            }

            sBuilder.AddSqlLine(") SBQ");
            sBuilder.AddSqlLine(" Where 1 = 1");
            sBuilder.AddSqlBind("   And SBQ.ROW_NO <= ", ":P_ROW_NO", w_limit);
            sBuilder.AddSqlLine(" Order By");
            sBuilder.AddSqlLine("       SBQ.ROW_NO");

            this.MyDatabase.AddBindInfo(sBuilder);
            using (DataReaderPostgres dr = this.MyDatabase.ExecuteReader(sBuilder.ToSql(), DbExecuteMode.BindMode))
            {
                if (!dr.HasRows) return null;
                dr.Read();
                string strResult;
                strResult = dr.get_ItemStr("NAIYO1_CHAR");
                w_Lst.Add(strResult);
                strResult = dr.get_ItemStr("NAIYO2_CHAR");
                w_Lst.Add(strResult);
            }

            return w_Lst;

        }

        public List<string> ReadSiwakeExpLogEntitys(decimal limit)
        {
            decimal? w_limit = null;
            if (limit != -1)
            {
                w_limit = limit;
            }
            SqlBuilder sBuilder = new SqlBuilder();
            List<string> w_Lst = new List<string>();

            sBuilder.AddSqlLine("Select SBQ.*");
            sBuilder.AddSqlLine("  From");
            sBuilder.AddSqlLine("(");
            sBuilder.AddSqlLine("Select SWI.*");
            // Import log rows are ranked newest first by TORIKOMI_DATE and TORIKOMI_TIME, with no
            // filter applied to the log table.
            sBuilder.AddSqlLine("      ,Row_Number() Over (Order By TORIKOMI_DATE Desc, TORIKOMI_TIME Desc) As ROW_NO");
            sBuilder.AddSqlLine("  From L_SIWAKE_EXP_IMP SWI");
            sBuilder.AddSqlLine(") SBQ");
            sBuilder.AddSqlLine(" Where 1 = 1");
            sBuilder.AddSqlBind("   And SBQ.ROW_NO <= ", ":P_ROW_NO", w_limit);
            sBuilder.AddSqlLine(" Order By");
            sBuilder.AddSqlLine("       SBQ.ROW_NO");

            this.MyDatabase.AddBindInfo(sBuilder);
            using (DataReaderPostgres dr = this.MyDatabase.ExecuteReader(sBuilder.ToSql(), DbExecuteMode.BindMode))
            {
                if (!dr.HasRows) return null;
                dr.Read();
                string strResult;
                // Index 0 holds date and time joined by a single space, and index 1 holds
                // TORIKOMI_KENSU_EXP as text.
                strResult = dr.get_ItemStr("TORIKOMI_DATE") + " " + dr.get_ItemStr("TORIKOMI_TIME");
                w_Lst.Add(strResult);
                strResult = dr.get_ItemStr("TORIKOMI_KENSU_EXP");
                w_Lst.Add(strResult);
            }

            return w_Lst;

        }

        #endregion

    }

}
