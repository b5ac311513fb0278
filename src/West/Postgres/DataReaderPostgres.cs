using Norroto.West.Core.DataAccess;
using Npgsql;

namespace Norroto.West.Postgres
{
    /// <summary>
    /// PostgreSQLの読込み結果
    /// </summary>
    public class DataReaderPostgres : DataReaderBase
    {
        /// <summary>読込み結果を包みます。</summary>
        public DataReaderPostgres(NpgsqlDataReader reader)
            : base(reader, () => reader.HasRows, reader.Read, () => reader.FieldCount, reader.GetName, reader.GetValue)
        {
        }
    }
}
