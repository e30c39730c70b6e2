using Newtonsoft.Json;
using SaxoBank;
using Xunit;

namespace Tests.SaxoBankStreaming
{
    /// <summary>
    /// 078 SaxoBank: the feed class itself is not in the build yet (see the part's csproj), so these
    /// tests hold the rules its streaming rests on, through the part's own message classes.
    /// </summary>
    public class SaxoBankTests
    {
        /// <summary>
        /// A streamed position delta carries only what changed: merged into the stored position it
        /// replaces those fields and keeps the others; an empty string or a missing field counts as absent.
        /// </summary>
        [Fact]
        public void PositionDeltaKeepsAbsentFields()
        {
            var stored = JsonConvert.DeserializeObject<PositionStatic>(
                "{\"AccountId\":\"A1\",\"AccountKey\":\"K1\",\"Amount\":10,\"AssetType\":\"Stock\",\"CanBeClosed\":true}");
            var delta = JsonConvert.DeserializeObject<PositionStatic>("{\"AccountId\":\"\",\"Amount\":-5,\"CanBeClosed\":false}");

            stored.MergeWith(delta);
            stored.MergeWith(null);

            Assert.Equal("A1", stored.AccountID);
            Assert.Equal("K1", stored.AccountKey);
            Assert.Equal(-5m, stored.Amount);
            Assert.Equal(AssetType.Stock, stored.AssetType);
            Assert.False(stored.CanBeClosed);
        }

        /// <summary>
        /// Order and position deltas that carry an order id, an instrument id or an asset type write them into the
        /// stored record, like every other field they supply.
        /// </summary>
        [Fact]
        public void DeltasCarryIdsAndAssetType()
        {
            var position = JsonConvert.DeserializeObject<PositionStatic>("{\"AccountId\":\"A1\",\"AssetType\":\"Stock\",\"Uic\":211}");
            position.MergeWith(JsonConvert.DeserializeObject<PositionStatic>("{\"AssetType\":\"FxSpot\",\"Uic\":21}"));
            var order = new ActivityOrderResponse();
            order.MergeWith(JsonConvert.DeserializeObject<ActivityOrderResponse>("{\"OrderId\":\"5001\"}"));
            var related = new RelatedOrderInfo();
            related.MergeWith(JsonConvert.DeserializeObject<RelatedOrderInfo>("{\"OrderId\":\"5002\"}"));

            Assert.Equal(AssetType.FxSpot, position.AssetType);
            Assert.Equal(21L, position.UIC);
            Assert.Equal("5001", order.OrderID);
            Assert.Equal("5002", related.OrderID);
        }

        /// <summary>
        /// Instrument details whose deflation floor protection comes as a key and value object still load.
        /// </summary>
        [Fact]
        public void InstrumentDetailsReadTheDeflationFloorObject()
        {
            var details = JsonConvert.DeserializeObject<InstrumentDetails>(
                "{\"Description\":\"Bond\",\"DeflationFloorProtectionType\":{\"Key\":\"Floor\",\"Value\":\"Floored\"}}");

            Assert.Equal("Bond", details.Description);
            Assert.Equal("Floor", details.DeflationFloorProtectionType.Key);
        }
    }
}
