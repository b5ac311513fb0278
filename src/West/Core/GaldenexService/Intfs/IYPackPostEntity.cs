namespace Norroto.West.Core.GaldenexService.Intfs
{
    /// <summary>
    /// 受付日ごとの仕分コードを持つマスタパックのエンティティ
    /// </summary>
    public interface IYPackPostEntity
    {
        /// <summary>受付日（yyyyMMdd）</summary>
        string AcceptDate { get; }

        /// <summary>仕分コード(TQ)</summary>
        string SiwakeCodeTq { get; }

        /// <summary>仕分コード(ML)</summary>
        string SiwakeCodeMl { get; }
    }
}
