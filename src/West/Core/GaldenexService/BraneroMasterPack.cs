/*
 * Picks, from a list of dated entities, the one with the earliest accept date among those on or
 * before a reference date, and reads sorting codes from it. The two SiwakeCode readers both call
 * RaedPostEntity and turn a missing match into an empty string. RaedTimeEntity repeats the same
 * selection for entities of the other interface. Dates are compared as plain strings, so they only
 * order correctly when every value uses the same fixed-width format.
 */
using System.Linq;
using System.Data;
using System.Collections.Generic;

using Norroto.West.Core.GaldenexService.Entity;
using Norroto.West.Core.Exceptions;
using Norroto.West.Core.GaldenexService.Intfs;

namespace Norroto.West.Core.GaldenexService
{
    public class BraneroMasterPack
    {
        /// <summary>
        /// 受付日が指定日以前のエンティティのうち、受付日が最も古いものを取得します。
        /// </summary>
        /// <param name="entitys">エンティティ一覧</param>
        /// <param name="trgDate">基準日</param>
        /// <returns>該当するエンティティ（該当なしの場合は既定値）</returns>
        public static listType RaedPostEntity<listType>(List<listType> entitys, string trgDate) where listType : IYPackPostEntity
        {
            // データが取得できなかった場合は終了
            if (entitys == null || entitys.Count == 0)
            {
                // A null or empty list returns default at once, and default is null for
                // reference-type entities.
                return default(listType);
            }

            // 基準日以前のデータを抽出
            var result = entitys.Where(x => string.CompareOrdinal(x.AcceptDate ?? "", trgDate ?? "") <= 0
                                        ).OrderBy(x => x.AcceptDate);

            // 取得できなかった場合は終了
            if (!result.Any())
            {
                // The filter compares ordinally with nulls replaced by "". So an entity with no
                // accept date always passes, and a null reference date keeps only entities whose
                // date is empty or missing.
                return default(listType);
            }

            // The matches are sorted ascending, so First yields the earliest qualifying date, not
            // the one closest to the reference date. For example, with accept dates A < B both at
            // or before the reference date, the A entity is returned.
            return result.First();
        }

        /// <summary>
        /// 基準日時点の仕分コード(TQ)を取得します。
        /// </summary>
        /// <param name="entitys">エンティティ一覧</param>
        /// <param name="trgDate">基準日</param>
        /// <returns>仕分コード(TQ)（該当なしの場合は空文字）</returns>
        public static string RaedPostSiwakeCodeTq<listType>(List<listType> entitys, string trgDate) where listType : IYPackPostEntity
        {
            var result = RaedPostEntity(entitys, trgDate);
            if (result == null)
            {
                // When RaedPostEntity finds no match it returns default, which is null for
                // reference-type entities, and this is reported as an empty string.
                return "";
            }
            return result.SiwakeCodeTq;
        }

        /// <summary>
        /// 基準日時点の仕分コード(ML)を取得します。
        /// </summary>
        /// <param name="entitys">エンティティ一覧</param>
        /// <param name="trgDate">基準日</param>
        /// <returns>仕分コード(ML)（該当なしの場合は空文字）</returns>
        public static string RaedPostSiwakeCodeMl<listType>(List<listType> entitys, string trgDate) where listType : IYPackPostEntity
        {
            var result = RaedPostEntity(entitys, trgDate);
            if (result == null)
            {
                // This is the same lookup as the TQ variant; only the property read at the end
                // differs.
                return "";
            }
            return result.SiwakeCodeMl;
        }

        /// <summary>
        /// 受付日が指定日以前のエンティティのうち、受付日が最も古いものを取得します。
        /// </summary>
        /// <param name="entitys">エンティティ一覧</param>
        /// <param name="trgDate">基準日</param>
        /// <returns>該当するエンティティ（該当なしの場合は既定値）</returns>
        public static listType RaedTimeEntity<listType>(List<listType> entitys, string trgDate) where listType : IYPackTimeEntity
        {
            // データが取得できなかった場合は終了
            if (entitys == null || entitys.Count == 0)
            {
                // Same selection rules as RaedPostEntity: null dates count as "", and the earliest
                // qualifying date wins.
                return default(listType);
            }

            // 基準日以前のデータを抽出
            var result = entitys.Where(x => string.CompareOrdinal(x.AcceptDate ?? "", trgDate ?? "") <= 0
                                        ).OrderBy(x => x.AcceptDate);

            // 取得できなかった場合は終了
            if (!result.Any())
            {
                return default(listType);
            }

            return result.First();
        }

    }
}
