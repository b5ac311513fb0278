namespace Norroto.West.Core.GaldenexService.Entity
{
    /// <summary>
    /// TQ番号の範囲エンティティ
    /// </summary>
    public class TQRangeEntity
    {
        #region プロパティ群

        /// <summary>
        /// 範囲の開始TQ番号（チェックデジットなしの11桁）を取得設定します。
        /// </summary>
        public string StartNumberToFormat { get; set; }

        /// <summary>
        /// 範囲の終了TQ番号（チェックデジットなしの11桁）を取得設定します。
        /// </summary>
        public string EndNumberToFormat { get; set; }

        #endregion
    }
}
