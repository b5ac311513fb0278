/*
 * Reads and writes single values in a small XML file made of Item elements under a root, each with
 * Key and Value attributes. A read falls back to a default when the file or the key is missing. A
 * write loads the whole file, adds or updates one item, and saves the file again.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// ファイル入出力の共通処理
    /// </summary>
    public static class SharedIO
    {
        /// <summary>
        /// キーと値のXMLファイルから値を読み込みます。
        /// </summary>
        /// <returns>キーがない場合は既定値</returns>
        public static string SimpleXmlDocumentRead(string xmlPath, string key, string defaultValue)
        {
            if (!File.Exists(xmlPath))
            {
                return defaultValue;
            }
            // Only the first Item whose Key matches is used, and the name of the root element is
            // not checked.
            XElement item = XDocument.Load(xmlPath).Root.Elements("Item").FirstOrDefault(x => (string)x.Attribute("Key") == key);
            // A matching Item without a Value attribute yields null, not the default.
            return item == null ? defaultValue : (string)item.Attribute("Value");
        }

        /// <summary>
        /// キーと値のXMLファイルに値を書き込みます（同じキーは置き換えます）。
        /// </summary>
        /// <param name="isCreateFile">ファイルがなければ作成するか</param>
        /// <param name="isCreateDirectory">フォルダがなければ作成するか</param>
        public static void SimpleXmlDocumentWrite(string xmlPath, string key, string value, bool isCreateFile, bool isCreateDirectory)
        {
            string dir = Path.GetDirectoryName(xmlPath);
            // A bare file name has no directory part, so the folder check is skipped.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                if (!isCreateDirectory)
                {
                    // When creating the folder is not allowed, the value is not written and no
                    // error is raised.
                    return;
                }
                Directory.CreateDirectory(dir);
            }

            XDocument doc;
            if (File.Exists(xmlPath))
            {
                doc = XDocument.Load(xmlPath);
            }
            else
            {
                if (!isCreateFile)
                {
                    return;
                }
                doc = new XDocument(new XElement("Items"));
            }

            // With duplicate keys, only the first matching Item is updated.
            XElement item = doc.Root.Elements("Item").FirstOrDefault(x => (string)x.Attribute("Key") == key);
            if (item == null)
            {
                // A null value is stored as an empty string.
                doc.Root.Add(new XElement("Item", new XAttribute("Key", key), new XAttribute("Value", value ?? "")));
            }
            else
            {
                item.SetAttributeValue("Value", value ?? "");
            }
            doc.Save(xmlPath);
        }
    }
}
