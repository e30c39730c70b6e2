using System.Drawing;
using System.IO;
using lorriTix;
using Xunit;

namespace Tests.SpreadViewColours
{
    // The spread views' colour template (024 SpreadViewTemplate): saved as a gzip record and read back.
    public class SpreadViewTemplateTests
    {
        [Fact]
        public void TemplateSavedToFileLoadsBackWithItsColours()
        {
            var template = new SpreadViewTemplate
            {
                backgroundColorTop = Color.FromArgb(10, 20, 30),
                gridColor = Color.FromArgb(40, 50, 60),
                symbol0Color = Color.FromArgb(1, 2, 3),
                symbol1Color = Color.FromArgb(4, 5, 6),
                cursorLinesColor = Color.FromArgb(7, 8, 9),
                disabledTextColor = Color.FromArgb(11, 12, 13),
                crosshairAreaColor = Color.FromArgb(90, 14, 15, 16)
            };
            string path = Path.GetTempFileName();
            try
            {
                template.SaveToFile(path);
                byte[] head = File.ReadAllBytes(path);
                Assert.Equal(0x1F, head[0]);
                Assert.Equal(0x8B, head[1]);

                SpreadViewTemplate read = SpreadViewTemplate.LoadFromFile(path);

                Assert.NotNull(read);
                Assert.Equal(template.backgroundColorTop.ToArgb(), read.backgroundColorTop.ToArgb());
                Assert.Equal(template.gridColor.ToArgb(), read.gridColor.ToArgb());
                Assert.Equal(template.symbol0Color.ToArgb(), read.symbol0Color.ToArgb());
                Assert.Equal(template.symbol1Color.ToArgb(), read.symbol1Color.ToArgb());
                Assert.Equal(template.cursorLinesColor.ToArgb(), read.cursorLinesColor.ToArgb());
                Assert.Equal(template.disabledTextColor.ToArgb(), read.disabledTextColor.ToArgb());
                Assert.Equal(template.crosshairAreaColor.ToArgb(), read.crosshairAreaColor.ToArgb());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileThatHoldsNoTemplateLoadsAsNull()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });

                Assert.Null(SpreadViewTemplate.LoadFromFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
