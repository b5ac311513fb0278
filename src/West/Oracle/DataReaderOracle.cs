using Norroto.West.Core.DataAccess;
using Oracle.DataAccess.Client;

namespace Norroto.West.Oracle
{
    /// <summary>
    /// Oracleの読込み結果
    /// </summary>
    public class DataReaderOracle : DataReaderBase
    {
        /// <summary>読込み結果</summary>
        private readonly OracleDataReader _reader;

        /// <summary>読込み結果を包みます。</summary>
        public DataReaderOracle(OracleDataReader reader)
        {
            this._reader = reader;
        }

        /// <summary>行があるか</summary>
        public override bool HasRows
        {
            get { return this._reader.HasRows; }
        }

        /// <summary>次の行へ進みます。</summary>
        public override bool Read()
        {
            return this._reader.Read();
        }

        protected override int FieldCount
        {
            get { return this._reader.FieldCount; }
        }

        protected override string GetName(int ordinal)
        {
            return this._reader.GetName(ordinal);
        }

        protected override object GetValue(int ordinal)
        {
            return this._reader.GetValue(ordinal);
        }

        /// <summary>読込みを終えます。</summary>
        public override void Dispose()
        {
            this._reader.Dispose();
        }
    }
}
