using System;
using System.IO;
using TelvaLio;
using Xunit;

namespace Tests.TelvaLioInstrumentCache
{
    // 037_TelvaLio: the broker's instrument cache, saved to and loaded from a file between sessions.
    public class InstrumentCacheTests
    {
        [Fact]
        public void CacheSurvivesFileAndDropsExpiredDerivatives()
        {
            var cache = new InstrumentModelsCache();
            cache["ENI"] = new InstrumentModel { id = "1", symbol = "ENI", currency = "EUR", priceDecimals = 3, bondInfo = new BondInfoModel() };
            cache["OPT-OLD"] = new InstrumentModel { id = "2", derivativesInfo = new DerivativesInfoModel { expirationDate = "20000121", strike = 10.5 } };
            cache["OPT-NEW"] = new InstrumentModel { id = "3", derivativesInfo = new DerivativesInfoModel { expirationDate = DateTime.UtcNow.AddYears(1).ToString("yyyyMMdd"), strike = 12.25, optionType = "CALL" } };
            string file = Path.Combine(Path.GetTempPath(), "037_cache_" + Guid.NewGuid().ToString("N") + ".bin");
            try
            {
                Assert.True(cache.SaveToFile(file));
                InstrumentModelsCache loaded = InstrumentModelsCache.LoadFromFile(file);

                Assert.NotNull(loaded);
                Assert.Equal(2, loaded.Count);
                Assert.False(loaded.ContainsKey("OPT-OLD"));
                Assert.Equal("EUR", loaded["ENI"].currency);
                Assert.Equal(3L, loaded["ENI"].priceDecimals);
                Assert.NotNull(loaded["ENI"].bondInfo);
                Assert.Null(loaded["ENI"].derivativesInfo);
                Assert.Equal(12.25, loaded["OPT-NEW"].derivativesInfo.strike);
                Assert.Equal("CALL", loaded["OPT-NEW"].derivativesInfo.optionType);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
