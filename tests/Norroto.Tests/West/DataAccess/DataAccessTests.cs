/*
 * Exercises the Oracle data-access layer on T_WEST_DATA_ACCESS, which each test recreates with
 * three rows through PgTest and drops in Dispose. One test uses a small
 * DatabaseEntityManagerOracle subclass to read the lock clause added to a query. The same test
 * makes TableLock retry and fail while another connection holds an exclusive lock, then truncates
 * the table. The other test checks that one bind value set by name fills two placeholders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Norroto.West.Core.DataAccess;
using Norroto.West.Core.EnumType;
using Norroto.West.Oracle;
using Npgsql;
using Oracle.DataAccess.Client;
using Xunit;

namespace Norroto.Tests.West.DataAccess
{
    public class DataAccessTests : IDisposable
    {
        private const string TABLE = "T_WEST_DATA_ACCESS";

        public DataAccessTests()
        {
            // Row 1 has a NULL second column. Rows 2 and 3 are consecutive, so the bind test can
            // select them as ROW_NO and ROW_NO + 1.
            PgTest.Execute("DROP TABLE IF EXISTS " + TABLE + ";" +
                           "CREATE TABLE " + TABLE + " (ROW_NO NUMERIC(5) PRIMARY KEY, NAIYO1_CHAR VARCHAR(20), NAIYO2_CHAR VARCHAR(20));" +
                           "INSERT INTO " + TABLE + " VALUES (1, 'A', NULL), (2, 'B', 'b'), (3, 'C', 'c');");
        }

        public void Dispose()
        {
            PgTest.Execute("DROP TABLE IF EXISTS " + TABLE);
        }

        /// <summary>DatabaseEntityManagerOracle の試験用の派生クラス</summary>
        private class TableManager : DatabaseEntityManagerOracle<object>
        {
            private readonly DatabaseManagerOracle _db;

            public TableManager(DatabaseManagerOracle db)
            {
                _db = db;
            }

            protected override void ReadEntitySql(object entity, ref SqlBuilder sql)
            {
                sql.AddSqlLine("Select * From " + TABLE);
            }

            protected override string GetMyTableNmae()
            {
                return TABLE;
            }

            protected override DatabaseManagerBase GetDatabaseManager()
            {
                return _db;
            }

            /// <summary>
            /// Wraps the protected ReadEntityBaseSql, so the test sees the full SQL with any lock
            /// clause the base class appends.
            /// </summary>
            public string ReadSql(bool isLock, int wait)
            {
                var sql = new SqlBuilder();
                this.ReadEntityBaseSql(null, ref sql, isLock, wait);
                return sql.ToSql();
            }
        }

        [Fact]
        public void OracleEntityManagerTruncatesLocksAndAddsLockSql()
        {
            using (var db = new DatabaseManagerOracle())
            {
                db.Open(PgTest.OracleConnection);
                var manager = new TableManager(db);

                // A lock with wait 0 gives NoWait and a positive wait gives Wait n; every line
                // ends with CRLF.
                Assert.Equal("Select * From " + TABLE + "\r\n", manager.ReadSql(false, 0));
                Assert.Equal("Select * From " + TABLE + "\r\nFor Update NoWait\r\n", manager.ReadSql(true, 0));
                Assert.Equal("Select * From " + TABLE + "\r\nFor Update Wait 5\r\n", manager.ReadSql(true, 5));

                using (var other = new NpgsqlConnection(PgTest.PostgresConnection))
                {
                    other.Open();
                    // The lock is held in an open transaction on a separate connection until the
                    // rollback below.
                    NpgsqlTransaction tran = other.BeginTransaction();
                    new NpgsqlCommand("LOCK TABLE " + TABLE + " IN EXCLUSIVE MODE", other, tran).ExecuteNonQuery();

                    var watch = Stopwatch.StartNew();
                    // With 3 tries and 200 ms between them, the call waits twice, so at least 400
                    // ms pass before error 54 comes back.
                    OracleException busy = Assert.Throws<OracleException>(() => manager.TableLock(3, 200));
                    Assert.Equal(54, busy.Number);
                    Assert.True(watch.ElapsedMilliseconds >= 400, "2回待ってから諦める");
                    Assert.Throws<OracleException>(() => manager.TableLock());

                    tran.Rollback();
                }

                // After the rollback, both lock forms and the truncate succeed.
                manager.TableLock(3, 200);
                manager.TableLock();
                manager.Truncate();
            }
            // Counted after the manager is disposed, through a separate connection.
            Assert.Equal(0, PgTest.Count(TABLE));
        }

        [Fact]
        public void OracleBindsByName()
        {
            using (var db = new DatabaseManagerOracle())
            {
                db.Open(PgTest.OracleConnection);
                var sql = new SqlBuilder();
                // Bound by name, the value 2 set once feeds both :P_ROW_NO placeholders, giving
                // rows 2 and 3.
                sql.AddSqlBind("Select ROW_NO From " + TABLE + " Where ROW_NO = ", ":P_ROW_NO", 2);
                sql.AddSqlLine("   Or ROW_NO = :P_ROW_NO + 1 Order By ROW_NO");
                // Registers the builder's bind values on the manager before the reader runs in
                // BindMode.
                db.AddBindInfo(sql);
                var rows = new List<string>();
                using (DataReaderOracle dr = db.ExecuteReader(sql.ToSql(), DbExecuteMode.BindMode))
                {
                    while (dr.Read())
                    {
                        rows.Add(dr.get_ItemStr("ROW_NO"));
                    }
                }
                Assert.Equal(new[] { "2", "3" }, rows);
            }
        }
    }
}
