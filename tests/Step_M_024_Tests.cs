using System.IO;
using lorriTix;
using Xunit;

namespace Tests.Step_M_024
{
    // 024_lorriTix: a scanner filter as the cointegration monitor saves and reads it back.
    public class FilterElementTests
    {
        [Fact]
        public void FilterSurvivesSaveAndForeignDataReadsAsNull()
        {
            var filter = new TFilterElement { oper = TFilterOperator.GREATER_OR_EQUAL, value = -1.75, absoluteValue = true, columnID = TGridColumns.ZSCORE_LAST_VALUE };
            var ms = new MemoryStream();
            filter.SaveBinaryWriter(new BinaryWriter(ms));
            ms.Position = 0;
            TFilterElement read = TFilterElement.ReadBinaryReader(new BinaryReader(ms));

            Assert.Equal(TFilterOperator.GREATER_OR_EQUAL, read.oper);
            Assert.Equal(-1.75, read.value);
            Assert.True(read.absoluteValue);
            Assert.Equal(TGridColumns.ZSCORE_LAST_VALUE, read.columnID);

            var other = new MemoryStream();
            var inner = new MemoryStream();
            new BinaryWriter(inner).Write(12345);
            calneVo.LoadSave.Write(new BinaryWriter(other), inner);
            other.Position = 0;
            Assert.Null(TFilterElement.ReadBinaryReader(new BinaryReader(other)));
        }
    }
}
