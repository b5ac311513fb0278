using System;
using System.Collections.Generic;
using System.Diagnostics;
using Norroto.West.Core.DataAccess;
using Norroto.West.Core.EnumType;
using Norroto.West.Oracle;
using Norroto.West.Postgres;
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

            public string ReadSql(bool isLock, int wait)
            {
                var sql = new SqlBuilder();
                this.ReadEntityBaseSql(null, ref sql, isLock, wait);
                return sql.ToSql();
            }
        }

        [Fact]
        public void SqlBuilderAddsBindOnlyWhenThereIsAValue()
        {
            var sql = new SqlBuilder();
            sql.AddSqlLine("Select *");
            sql.AddSqlBind(" Where X <= ", ":P_X", null);
            sql.AddSqlBind(" Where Y = ", ":P_Y", 5m);

            Assert.Equal("Select *\r\n Where Y = :P_Y\r\n", sql.ToSql());
            Assert.Equal(new[] { new KeyValuePair<string, object>(":P_Y", 5m) }, sql.Binds);

            sql.Clear();
            Assert.Equal("", sql.ToSql());
            Assert.Empty(sql.Binds);
        }

        private static SqlBuilder Query(decimal? limit)
        {
            var sql = new SqlBuilder();
            sql.AddSqlLine("Select NAIYO1_CHAR, NAIYO2_CHAR From " + TABLE + " Where 1 = 1");
            sql.AddSqlBind(" And ROW_NO <= ", ":P_ROW_NO", limit);
            sql.AddSqlLine(" Order By ROW_NO");
            return sql;
        }

        [Fact]
        public void BindModeQueryAndItemStrThroughPostgres()
        {
            using (var db = new DatabaseManagerPostgres())
            {
                db.Open(PgTest.PostgresConnection);
                SqlBuilder sql = Query(1m);
                db.AddBindInfo(sql);
                using (DataReaderPostgres dr = db.ExecuteReader(sql.ToSql(), DbExecuteMode.BindMode))
                {
                    Assert.True(dr.HasRows);
                    Assert.True(dr.Read());
                    Assert.Equal("A", dr.get_ItemStr("NAIYO1_CHAR"));
                    Assert.Equal("", dr.get_ItemStr("naiyo2_char"));
                    Assert.Throws<IndexOutOfRangeException>(() => dr.get_ItemStr("NONE"));
                    Assert.False(dr.Read());
                }

                // NoBindMode は受け取ったバインド変数を使わない
                db.AddBindInfo(Query(1m));
                using (DataReaderPostgres dr = db.ExecuteReader(Query(null).ToSql(), DbExecuteMode.NoBindMode))
                {
                    int rows = 0;
                    while (dr.Read())
                    {
                        rows++;
                    }
                    Assert.Equal(3, rows);
                }

                Assert.Equal(2, db.ExecuteNonQuery("UPDATE " + TABLE + " SET NAIYO2_CHAR = 'x' WHERE ROW_NO >= 2", DbExecuteMode.NoBindMode));
                db.Close();
            }
            Assert.Equal(2, PgTest.Count(TABLE + " WHERE NAIYO2_CHAR = 'x'"));
        }

        [Fact]
        public void BindModeQueryAndItemStrThroughOracle()
        {
            using (var db = new DatabaseManagerOracle())
            {
                db.Open(PgTest.OracleConnection);
                SqlBuilder sql = Query(2m);
                db.AddBindInfo(sql);
                using (DataReaderOracle dr = db.ExecuteReader(sql.ToSql(), DbExecuteMode.BindMode))
                {
                    Assert.True(dr.Read());
                    Assert.Equal("", dr.get_ItemStr("Naiyo2_Char"));
                    Assert.True(dr.Read());
                    Assert.Equal("b", dr.get_ItemStr("NAIYO2_CHAR"));
                    Assert.False(dr.Read());
                }

                var update = new SqlBuilder();
                update.AddSqlBind("DELETE FROM " + TABLE + " WHERE ROW_NO = ", ":P_ROW_NO", 3m);
                db.AddBindInfo(update);
                Assert.Equal(1, db.ExecuteNonQuery(update.ToSql(), DbExecuteMode.BindMode));
            }
            Assert.Equal(2, PgTest.Count(TABLE));
        }

        [Fact]
        public void OracleEntityManagerTruncatesLocksAndAddsLockSql()
        {
            using (var db = new DatabaseManagerOracle())
            {
                db.Open(PgTest.OracleConnection);
                var manager = new TableManager(db);

                Assert.Equal("Select * From " + TABLE + "\r\n", manager.ReadSql(false, 0));
                Assert.Equal("Select * From " + TABLE + "\r\nFor Update NoWait\r\n", manager.ReadSql(true, 0));
                Assert.Equal("Select * From " + TABLE + "\r\nFor Update Wait 5\r\n", manager.ReadSql(true, 5));

                using (var other = new NpgsqlConnection(PgTest.PostgresConnection))
                {
                    other.Open();
                    NpgsqlTransaction tran = other.BeginTransaction();
                    new NpgsqlCommand("LOCK TABLE " + TABLE + " IN EXCLUSIVE MODE", other, tran).ExecuteNonQuery();

                    var watch = Stopwatch.StartNew();
                    OracleException busy = Assert.Throws<OracleException>(() => manager.TableLock(3, 200));
                    Assert.Equal(54, busy.Number);
                    Assert.True(watch.ElapsedMilliseconds >= 400, "2回待ってから諦める");
                    Assert.Throws<OracleException>(() => manager.TableLock());

                    tran.Rollback();
                }

                manager.TableLock(3, 200);
                manager.TableLock();
                manager.Truncate();
            }
            Assert.Equal(0, PgTest.Count(TABLE));
        }
    }
}
