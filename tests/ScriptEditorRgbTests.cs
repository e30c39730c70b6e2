using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using beeScriptEditor;
using beeScripts;
using beeUserFunctionManager;
using FastColoredTextBoxNS;
using Xunit;

namespace Tests.ScriptEditorTools
{
    public class ScriptEditorRgbTests
    {
        private static RGBFunctionParsingResult Parse(string line, int from)
        {
            var tb = new FastColoredTextBox { Text = line };
            return RGBFunctionParsingResult.RGBFunctionParsing(new Range(tb, new Place(from, 0), new Place(line.Length, 0)));
        }

        [Fact]
        public void RgbCallUnderTheMouseGivesItsColourAndExactRange()
        {
            var result = Parse("plot RGB(255, 0, 10) + x", 5);

            Assert.True(result.IsRGBFunctionRange);
            Assert.Equal(new[] { 255, 0, 10 }, new[] { result.R, result.G, result.B });
            Assert.Equal("RGB(255, 0, 10)", result.RGBFunctionRange.Text);
        }

        [Theory]
        [InlineData("RGB(256, 0, 0)")]
        [InlineData("xRGB(1, 2, 3)")]
        [InlineData("RGB(1, 2)")]
        [InlineData("RGB(1, a, 3)")]
        [InlineData("RGB(1, 2, 3))")]
        public void AnythingButAnRgbCallOfThreeBytesIsRejected(string text)
        {
            var result = Parse(text, 0);

            Assert.False(result.IsRGBFunctionRange);
            Assert.Equal(text, result.OriginalRange.Text);
        }
    }
}
