using Newtonsoft.Json;
using SaxoBank;
using Xunit;

namespace Tests.StepJ078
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
    }
}
