using Norroto.West.Core.DataAccess;
using Oracle.DataAccess.Client;

namespace Norroto.West.Oracle
{
    /// <summary>
    /// Oracleの読込み結果
    /// </summary>
    public class DataReaderOracle : DataReaderBase
    {
        /// <summary>読込み結果を包みます。</summary>
        public DataReaderOracle(OracleDataReader reader)
            : base(reader, () => reader.HasRows, reader.Read, () => reader.FieldCount, reader.GetName, reader.GetValue)
        {
        }
    }
}
