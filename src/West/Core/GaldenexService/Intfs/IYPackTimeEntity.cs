namespace Norroto.West.Core.GaldenexService.Intfs
{
    /// <summary>
    /// 受付日ごとのマスタパックのエンティティ
    /// </summary>
    public interface IYPackTimeEntity
    {
        /// <summary>受付日（yyyyMMdd）</summary>
        string AcceptDate { get; }
    }
}
