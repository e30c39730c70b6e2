using System;
using System.Drawing;
using System.Reflection;
using App.GridEditing;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace Tests.StepS
{
    public class SymbolEditorTests
    {
        [Fact]
        public void Stored_window_size_text_is_read_as_width_x_height_and_malformed_text_gives_none()
        {
            Assert.Equal(new Size(800, 600), "800x600".ParseSize());
            Assert.Equal(new Point(10, 20), "x10x20".ParsePoint());
            Assert.Null("".ParseSize());
            Assert.Null("10x".ParsePoint());
            Assert.Null("10x20x30".ParsePoint());
            Assert.Null("axb".ParseSize());
        }

        [Fact]
        public void Progress_window_shows_the_rounded_percentage_and_keeps_the_bar_in_range()
        {
            using (var dialog = new ProgressDialog(300))
            {
                IntPtr shown = dialog.Handle;
                var bar = (ProgressBarX)typeof(ProgressDialog).GetField("progressBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);

                dialog.UpdateProgress(200);
                Assert.Equal(200, bar.Value);
                Assert.Equal("67", bar.Text);

                dialog.UpdateProgress(500);
                Assert.Equal(300, bar.Value);
                Assert.Equal("100", bar.Text);

                dialog.UpdateProgress(-5);
                Assert.Equal(0, bar.Value);
                Assert.Equal("0", bar.Text);
            }
        }
    }
}
