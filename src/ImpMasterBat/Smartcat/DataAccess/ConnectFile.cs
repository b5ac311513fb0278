/*
 * Reads a connection file whose whole trimmed text is one connection string, decrypting it with
 * SharedCrypto when asked, and parses it into keys and values that can be looked up by name. A
 * static helper builds a connection string from alternating key and value arguments. The database
 * managers read their settings from the file this way and then open with only the keys they pass
 * on.
 */
using System.Data.Common;
using System.IO;
using Norroto.West.Core.Utility;

namespace Norroto.ImpMasterBat.Smartcat.DataAccess
{
    /// <summary>
    /// 接続ファイル（接続文字列1行、平文または SharedCrypto で暗号化）
    /// </summary>
    internal sealed class ConnectFile
    {
        /// <summary>接続文字列</summary>
        private readonly DbConnectionStringBuilder _builder;

        /// <summary>
        /// 接続ファイルを読みます。
        /// </summary>
        /// <param name="path">ファイルのパス</param>
        /// <param name="isDecrypt">復号するか</param>
        public ConnectFile(string path, bool isDecrypt)
        {
            string text = File.ReadAllText(path).Trim();
            this._builder = new DbConnectionStringBuilder { ConnectionString = isDecrypt ? SharedCrypto.Decrypt(text) : text };
        }

        /// <summary>接続文字列の値（ない場合は空）</summary>
        public string this[string key]
        {
            // A missing key gives an empty string instead of an exception, so callers store "" for
            // any setting that is absent.
            get { return this._builder.TryGetValue(key, out object value) ? value.ToString() : ""; }
        }

        /// <summary>
        /// 値から接続文字列を作ります。
        /// </summary>
        public static string ConnectionString(params string[] keyValues)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            // Arguments are read in key, value pairs, so the count is expected to be even. For
            // example, ("Host","db1","Port","5432") sets Host=db1 and Port=5432.
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                builder[keyValues[i]] = keyValues[i + 1];
            }
            return builder.ConnectionString;
        }
    }
}
