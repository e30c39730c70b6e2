using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using beeOptimizer;
using beeScripts;
using fenviLin;
using Xunit;

namespace Tests.OptimizationResults
{
    public class OptimizerTests
    {
        // Job "open an optimisation result": a result saved as the program saves it is read back whole.
        [Fact]
        public void SavedOptimizationResultOpensWithItsCombinations()
        {
            var matrix = new double[,] { { 10 }, { 20 }, { 30 } };
            var saved = new OptimizationResult(new DateTime(2024, 3, 5), new List<Param> { new Param("Len", 10) }, null, matrix, new BackTestResultsOptimizzer[3], 10000, "TEST", "TS1");
            var file = Path.Combine(Path.GetTempPath(), "m022_" + Guid.NewGuid().ToString("N") + ".opt");
            try
            {
                using (var fs = File.Create(file)) new BinaryFormatter().Serialize(fs, saved);
                var loaded = OptimizationResult.LoadOptimizationResult(file);
                Assert.NotNull(loaded);
                Assert.Equal(new DateTime(2024, 3, 5), loaded.CreationDate);
                Assert.Equal(10000, loaded.CapitaleIniziale);
                Assert.Equal("TEST", loaded._NomeSottostante);
                Assert.Equal("Len", loaded.ElencoParametri[0].Name);
                Assert.Equal(30, loaded.MatriceDellecombinazioni[2, 0]);
                Assert.Equal(3, loaded.VettoreRisultati.Length);

                // A file that holds no result opens as nothing rather than failing.
                File.WriteAllText(file, "not a result");
                Assert.Null(OptimizationResult.LoadOptimizationResult(file));

                // A file naming a type that no saved result holds is refused, not built.
                saved.ElencoParametri[0] = new Param("Len", "", 0, 0, 0, false, new Version(1, 2), "", typeof(int));
                using (var fs = File.Create(file)) new BinaryFormatter().Serialize(fs, saved);
                Assert.Null(OptimizationResult.LoadOptimizationResult(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
