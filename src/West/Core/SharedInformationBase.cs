namespace Norroto.West.Core
{
    /// <summary>
    /// アプリケーションの共有情報の基本クラス（各プログラムが継承して、FormExBase.SharedInfo に渡します）
    /// </summary>
    public class SharedInformationBase
    {
    }
}
