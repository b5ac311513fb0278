using Norroto.West.Core.Forms;

namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// 簡易検索画面の検索項目と結果の項目を提供するデータ行のインターフェース
    /// </summary>
    public interface IEasySearchWindowParamsReader
    {
        /// <summary>簡易検索画面の既定値を返します。</summary>
        EasySearchWindowCallParams ReadEasySearchWindowParams();
    }
}
