/*
 * Builds connection strings from the PG* environment variables, and runs test setup SQL and row
 * counts directly through Npgsql, apart from the program's managers. Each property reads its
 * variable on every access and throws InvalidOperationException when it is unset or empty, so a
 * test fails at its first use of a missing setting. OracleConnection points at the same server in
 * the User Id/Password/Data Source form, with host:port/database as the Data Source.
 */
using System;
using Npgsql;

namespace Norroto.Tests
{
    /// <summary>
    /// .ci/run が起動した PostgreSQL（PG* 環境変数）
    /// </summary>
    internal static class PgTest
    {
        private static string Env(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidOperationException("環境変数 " + name + " がありません（README のテストの前提）。");
            }
            return value;
        }

        public static string Host => Env("PGHOST");
        public static string Port => Env("PGPORT");
        public static string User => Env("PGUSER");
        public static string Password => Env("PGPASSWORD");
        public static string Database => Env("PGDATABASE");

        /// <summary>Npgsql の接続文字列</summary>
        public static string PostgresConnection =>
            "Host=" + Host + ";Port=" + Port + ";Database=" + Database + ";Username=" + User + ";Password=" + Password;

        /// <summary>Oracle の代替の接続文字列</summary>
        public static string OracleConnection =>
            "User Id=" + User + ";Password=" + Password + ";Data Source=" + Host + ":" + Port + "/" + Database;

        /// <summary>SQL を直接実行します（テストの準備）。</summary>
        public static void Execute(string sql)
        {
            using (var conn = new NpgsqlConnection(PostgresConnection))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// プログラムのテーブルを、プログラムと一緒に出力される schema.sql で作り直します。
        /// </summary>
        public static void ResetSchema()
        {
            // Dropping the three tables first lets schema.sql recreate them on every call,
            // whatever earlier tests left. schema.sql must be in the test output folder.
            Execute("DROP TABLE IF EXISTS M_HANYO_M, L_HANYO_M, L_SIWAKE_EXP_IMP;"
                    + System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        }

        /// <summary>件数を数えます。</summary>
        public static long Count(string table)
        {
            using (var conn = new NpgsqlConnection(PostgresConnection))
            {
                conn.Open();
                // table is pasted into the SQL as given, so a caller can append a WHERE clause
                // after the name, as DataAccessTests does. COUNT(*) is bigint, hence the cast to
                // long.
                using (var cmd = new NpgsqlCommand("SELECT COUNT(*) FROM " + table, conn))
                {
                    return (long)cmd.ExecuteScalar();
                }
            }
        }
    }
}
