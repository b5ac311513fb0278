/*
 * Provides a search icon bitmap as a static property.
 */
using System.Drawing;

namespace Norroto.West.Core.My.Resources
{
    /// <summary>
    /// リソース（画像は空白のプレースホルダ）
    /// </summary>
    internal sealed class Resources
    {
        /// <summary>列ヘッダの検索アイコン（16×16、呼ぶたびに新しいビットマップ）</summary>
        internal static Bitmap search16
        {
            // Every read builds a new bitmap, so each caller owns the result and should dispose
            // it.
            get { return new Bitmap(16, 16); }
        }
    }
}
