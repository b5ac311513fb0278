/*
 * Reads property values by name through TypeDescriptor and searches a list for an item whose named
 * property equals a key.
 */
using System.ComponentModel;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// リフレクションの共通処理
    /// </summary>
    public static class SharedReflection
    {
        /// <summary>
        /// オブジェクトのプロパティの値を名前で取得します（DataRowView の列も取得できます）。
        /// </summary>
        public static object GetProperty(object obj, string propertyName)
        {
            // TypeDescriptor uses an object's custom type descriptor, which is how DataRowView
            // columns show up as properties.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(obj)[propertyName];
            if (prop == null)
            {
                throw new System.ArgumentException("プロパティ「" + propertyName + "」が存在しません。", nameof(propertyName));
            }
            return prop.GetValue(obj);
        }

        /// <summary>
        /// 一覧の中に、指定プロパティの値がキーと等しい項目があるか判定します。
        /// </summary>
        public static bool IsListKey(System.Collections.IEnumerable list, string propertyName, object key)
        {
            foreach (object item in list)
            {
                // key.Equals also compares the type, so an int key never matches a long value of
                // the same number. A null key throws, an item without the property throws
                // ArgumentException, and the search stops at the first match.
                if (key.Equals(GetProperty(item, propertyName)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
