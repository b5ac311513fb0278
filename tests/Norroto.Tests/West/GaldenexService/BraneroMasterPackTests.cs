/*
 * Tests the BraneroMasterPack reads that pick one entity from a list by a yyyyMMdd base date, and
 * the TQ and ML codes read from that entity. The three fixture entities are listed newest first,
 * so a result that is not the first list item shows that the pick depends on the dates and not on
 * the order.
 */
using System.Collections.Generic;
using Norroto.West.Core.GaldenexService;
using Norroto.West.Core.GaldenexService.Intfs;
using Xunit;

namespace Norroto.Tests.West.GaldenexService
{
    public class BraneroMasterPackTests
    {
        private class PackEntity : IYPackPostEntity, IYPackTimeEntity
        {
            public string AcceptDate { get; set; }
            public string SiwakeCodeTq { get; set; }
            public string SiwakeCodeMl { get; set; }
        }

        private static List<PackEntity> Entities()
        {
            return new List<PackEntity>
            {
                new PackEntity { AcceptDate = "20240701", SiwakeCodeTq = "TQ3", SiwakeCodeMl = "ML3" },
                new PackEntity { AcceptDate = "20240401", SiwakeCodeTq = "TQ2", SiwakeCodeMl = "ML2" },
                new PackEntity { AcceptDate = "20240101", SiwakeCodeTq = "TQ1", SiwakeCodeMl = "ML1" },
            };
        }

        [Fact]
        public void EntityAndCodesArePickedAtDate()
        {
            // 基準日以前のうち受付日が最も古いもの
            Assert.Equal("20240101", BraneroMasterPack.RaedPostEntity(Entities(), "20240501").AcceptDate);
            // An AcceptDate equal to the base date counts as on or before it.
            Assert.Equal("20240101", BraneroMasterPack.RaedTimeEntity(Entities(), "20240101").AcceptDate);
            Assert.Equal("TQ1", BraneroMasterPack.RaedPostSiwakeCodeTq(Entities(), "20241231"));
            // The ML code comes from the same entity the date picks, here the 20240101 one.
            Assert.Equal("ML1", BraneroMasterPack.RaedPostSiwakeCodeMl(Entities(), "20240401"));
        }

        [Fact]
        public void EmptyListOrNoEntityOnOrBeforeDateGivesNothing()
        {
            // A null list is accepted and returns null rather than throwing.
            Assert.Null(BraneroMasterPack.RaedPostEntity(new List<PackEntity>(), "20240501"));
            Assert.Null(BraneroMasterPack.RaedTimeEntity<PackEntity>(null, "20240501"));
            // 20231231 is before every AcceptDate, so no entity qualifies: entity reads return
            // null and code reads return "".
            Assert.Null(BraneroMasterPack.RaedPostEntity(Entities(), "20231231"));
            Assert.Null(BraneroMasterPack.RaedTimeEntity(Entities(), "20231231"));
            Assert.Equal("", BraneroMasterPack.RaedPostSiwakeCodeTq(Entities(), "20231231"));
            Assert.Equal("", BraneroMasterPack.RaedPostSiwakeCodeMl(new List<PackEntity>(), "20240501"));
        }
    }
}
