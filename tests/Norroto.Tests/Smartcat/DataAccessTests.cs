/*
 * xUnit tests for MyPostgresManager and MyOracleManager. They check how these managers take
 * connection settings from encrypted per-mode files, from SharedInformation values with defaults,
 * or from connect.txt in the program folder. They also check that the Pg and Ora entity managers
 * read and update last-update dates and logs alike. Each test instance gets a fresh temp folder
 * and a rebuilt schema, and Dispose removes both the folder and the program folder's connect.txt.
 * Connected yields one opened SharedInformation per database kind, both on the PgTest server, and
 * the schema is reset before each one is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Norroto.ImpMasterBat.Smartcat.DataAccess;
using Norroto.ImpMasterBat.Smartcat.Manager.DatabaseEntityManagerBase;
using Norroto.ImpMasterBat.Smartcat.MyApplication;
using Norroto.West.Core.Utility;
using Xunit;

namespace Norroto.Tests.Smartcat
{
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// The Guid suffix gives each test instance its own folder, so parallel tests or a folder
        /// left by an aborted run do not collide.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "smartcat-" + Guid.NewGuid().ToString("N"));

        /// <summary>プログラムのフォルダ（My.Application.Info.DirectoryPath）の接続ファイル</summary>
        private readonly string _programConnect = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "connect.txt");

        public DataAccessTests()
        {
            Directory.CreateDirectory(_dir);
            // xUnit makes a new instance for each test, so every test starts with empty tables.
            PgTest.ResetSchema();
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
            // Deleted even by tests that never write it. File.Delete does nothing for a missing
            // file in an existing folder.
            File.Delete(_programConnect);
        }

        private string PostgresText(string password)
        {
            // Same layout as PgTest.PostgresConnection, but with a chosen password, so the files
            // written below differ only in whether they can log in.
            return "Host=" + PgTest.Host + ";Port=" + PgTest.Port + ";Database=" + PgTest.Database + ";Username=" + PgTest.User + ";Password=" + password;
        }

        private SharedInformation FolderInfo(params string[] args)
        {
            return new SharedInformation { ApplicationFolderPath = _dir, CommandLineArgs = args };
        }

        [Fact]
        public void MyOpenReadsTheEncryptedFileOfTheMode()
        {
            // Only connect2Sp.txt has the right password, so a successful open with args prog and
            // sp proves that this mode chose that file over connect.txt and connect2.txt.
            File.WriteAllText(Path.Combine(_dir, "connect2Sp.txt"), SharedCrypto.Encrypt(PostgresText(PgTest.Password)));
            File.WriteAllText(Path.Combine(_dir, "connect.txt"), SharedCrypto.Encrypt(PostgresText("wrong")));
            File.WriteAllText(Path.Combine(_dir, "connect2.txt"), SharedCrypto.Encrypt(PostgresText("wrong")));

            SharedInformation sp = FolderInfo("prog", "sp");
            using (var db = new MyPostgresManager())
            {
                db.MyOpen(sp, "59625");
                Assert.True(db.UseConnectText);
            }
            // The user name read from the file is copied into sp and stays there after the manager
            // is disposed.
            Assert.Equal(PgTest.User, sp.DbUserName);

            // EXSPS は connect.txt（ここでは誤ったパスワード）
            using (var db = new MyPostgresManager())
            {
                // With these differently cased args, the file holding the wrong password is read
                // and MyOpen throws. ThrowsAny accepts whatever exception type the driver raises.
                Assert.ThrowsAny<Exception>(() => db.MyOpen(FolderInfo("prog", "SP", "ExSps"), "59625"));
            }
        }

        [Fact]
        public void MyOpenUsesTheValuesInSharedInformationWithDefaults()
        {
            var info = new SharedInformation { DbUserName = PgTest.User, DbPassWord = PgTest.Password, DbName = PgTest.Database };
            using (var db = new MyPostgresManager())
            {
                // No file is involved here (UseConnectText is false). DbAddress and DbPort were
                // unset and come back as localhost and the port argument.
                db.MyOpen(info, PgTest.Port);
                Assert.False(db.UseConnectText);
            }
            Assert.Equal("localhost", info.DbAddress);
            Assert.Equal(PgTest.Port, info.DbPort);

            var wrong = new SharedInformation { DbUserName = PgTest.User, DbPassWord = "wrong", DbName = PgTest.Database, DbAddress = PgTest.Host, DbPort = PgTest.Port };
            using (var db = new MyPostgresManager())
            {
                // Unlike info above, address and port are set here, so the wrong password is what
                // makes MyOpen throw.
                Assert.ThrowsAny<Exception>(() => db.MyOpen(wrong, "59625"));
            }
        }

        [Fact]
        public void OracleMyOpenReadsConnectTxtFromTheProgramFolder()
        {
            string source = PgTest.Host + ":" + PgTest.Port + "/" + PgTest.Database;
            // The Oracle manager reads connect.txt from the test output folder, not from _dir, and
            // the file is plain text, unlike the encrypted Postgres files.
            File.WriteAllText(_programConnect, "User Id=" + PgTest.User + ";Password=" + PgTest.Password + ";Data Source=" + source);
            var info = new SharedInformation();
            using (var db = new MyOracleManager())
            {
                db.MyOpen(info);
            }
            // MyOpen fills ApplicationFolderPath with that folder, without the trailing separator.
            // It copies Data Source into DbName and User Id into DbUserName.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar), info.ApplicationFolderPath);
            Assert.Equal(source, info.DbName);
            Assert.Equal(PgTest.User, info.DbUserName);

            // SP は connectSp.txt
            using (var db = new MyOracleManager())
            {
                // No file is written for this mode, so the open must fail.
                Assert.ThrowsAny<Exception>(() => db.MyOpen(FolderInfo("SP")));
            }
        }

        /// <summary>PostgreSQL と Oracle の代替のそれぞれで接続した共有情報</summary>
        private static IEnumerable<SharedInformation> Connected()
        {
            var pg = new SharedInformation { DbUserName = PgTest.User, DbPassWord = PgTest.Password, DbName = PgTest.Database, DbAddress = PgTest.Host, DbType = "1" };
            pg.MyPostgres = new MyPostgresManager();
            pg.MyPostgres.MyOpen(pg, PgTest.Port);
            yield return pg;

            // For the Oracle manager, DbName carries the whole host:port/database Data Source and
            // DbAddress is left unset, matching what MyOpen copied back from connect.txt above.
            var ora = new SharedInformation { DbUserName = PgTest.User, DbPassWord = PgTest.Password, DbName = PgTest.Host + ":" + PgTest.Port + "/" + PgTest.Database, DbType = "2" };
            ora.MyOracle = new MyOracleManager();
            ora.MyOracle.MyOpen(ora);
            yield return ora;
        }

        private delegate List<string> Read(SharedInformation info);

        private static void ForEachDatabase(Action<Read, Action<SharedInformation, string>> test)
        {
            foreach (SharedInformation info in Connected())
            {
                // Reset happens after connecting and before each body, so the rows a body inserts
                // on the Postgres pass are gone before the Oracle pass.
                PgTest.ResetSchema();
                if (info.IsPostgres)
                {
                    using (var pub = new PgEntityManagerPub(info))
                    {
                        // Both lambdas ignore their SharedInformation argument, and
                        // ReadLastupdateEntitys is called with 1 in each.
                        test(x => pub.ReadLastupdateEntitys(1), (x, sql) => pub.ExecuteSql(sql));
                    }
                }
                else
                {
                    using (var pub = new OraEntityManagerPub(info))
                    {
                        test(x => pub.ReadLastupdateEntitys(1), (x, sql) => pub.ExecuteSql(sql));
                    }
                }
            }
        }

        [Fact]
        public void LastUpdateDatesAreReadAndUpdated()
        {
            ForEachDatabase((lastUpdate, execute) =>
            {
                // With empty tables the read gives null, not an empty list.
                Assert.Null(lastUpdate(null));

                PgTest.Execute("INSERT INTO M_HANYO_M VALUES ('B2_MASTERPACK_LASTUPDATE', '2', 'second', 'second'), " +
                               "('B2_MASTERPACK_LASTUPDATE', '1', '2024/01/02 03:04:05', NULL), ('OTHER', '0', 'x', 'x')");
                // Of the two B2 rows, the one with code '1' is returned as its two columns in
                // order, and its NULL second column reads back as an empty string.
                Assert.Equal(new[] { "2024/01/02 03:04:05", "" }, lastUpdate(null));

                // The UPDATE filters only on HANYO_CODE, so both B2 rows change. The OTHER row
                // keeps 'x', as the count below confirms.
                execute(null, "UPDATE M_HANYO_M\r\n   SET NAIYO1_CHAR = ''\r\n     , NAIYO2_CHAR = '2024/05/06 07:08:09'\r\n WHERE HANYO_CODE = 'B2_MASTERPACK_LASTUPDATE'");
                Assert.Equal(new[] { "", "2024/05/06 07:08:09" }, lastUpdate(null));
                Assert.Equal(1, PgTest.Count("M_HANYO_M WHERE NAIYO1_CHAR = 'x'"));
            });
        }

        [Fact]
        public void LogsAreReadNewestFirst()
        {
            foreach (SharedInformation info in Connected())
            {
                PgTest.ResetSchema();
                // Of these L_HANYO_M rows, only ids 1 and 2 appear in any assertion below. Id 3
                // (code '1') and id 4 (key OTHER) are never returned.
                PgTest.Execute("INSERT INTO L_HANYO_M VALUES (1, 'B2_MASTERPACK_LASTUPDATE', '0', '2024/01/01', '2024/01/01'), " +
                               "(2, 'B2_MASTERPACK_LASTUPDATE', '0', '2024/02/01', '2023/12/01'), (3, 'B2_MASTERPACK_LASTUPDATE', '1', '2024/03/01', '2024/03/01'), " +
                               "(4, 'OTHER', '0', '2024/04/01', '2024/04/01');" +
                               "INSERT INTO L_SIWAKE_EXP_IMP VALUES ('20240101', '090000', 5), ('20240102', '083000', 12)");
                Func<decimal, string, string, List<string>> hanyoLog;
                Func<decimal, List<string>> siwakeLog;
                IDisposable pub;
                if (info.IsPostgres)
                {
                    // The manager already opened by Connected is passed in here, whereas
                    // ForEachDatabase builds the entity manager from info alone.
                    var pg = new PgEntityManagerPub(info, info.MyPostgres);
                    hanyoLog = pg.ReadHanyoMLogEntitys;
                    siwakeLog = pg.ReadSiwakeExpLogEntitys;
                    pub = pg;
                }
                else
                {
                    var ora = new OraEntityManagerPub(info, info.MyOracle);
                    hanyoLog = ora.ReadHanyoMLogEntitys;
                    siwakeLog = ora.ReadSiwakeExpLogEntitys;
                    pub = ora;
                }

                // pub holds whichever manager was chosen, so one using block disposes either kind.
                using (pub)
                {
                    Assert.Equal(new[] { "2024/02/01", "2023/12/01" }, hanyoLog(1, "", ""));
                    Assert.Equal(new[] { "2024/01/01", "2024/01/01" }, hanyoLog(-1, "2024/02/01", ""));
                    Assert.Equal(new[] { "2024/02/01", "2023/12/01" }, hanyoLog(1, "2024/01/15", "2023/12/15"));
                    Assert.Null(hanyoLog(1, "", "2023/12/01"));
                    // Newest first means the 20240102 row. Its date and time are joined with a
                    // space, and its count is given as text.
                    Assert.Equal(new[] { "20240102 083000", "12" }, siwakeLog(1));
                }
            }
        }
    }
}
