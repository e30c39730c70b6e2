using System;
using System.Drawing;
using System.Windows.Forms;
using FastColoredTextBoxNS;

namespace beeScriptEditor
{
    /// <summary>
    /// Palette shown under a colour word of the script: picking a colour raises NewColorSelected
    /// with the word's range and the RGB(r, g, b) call that should take its place.
    /// </summary>
    public class IndicatorColorSelector : UserControl
    {
        private readonly Range _oldKeyWord;

        public event EventHandler<IndicatorColorSelectorEventArg> NewColorSelected;

        public IndicatorColorSelector(Range OldKeyWord)
        {
            _oldKeyWord = OldKeyWord;
            var colors = new[] { Color.Black, Color.White, Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Gray, Color.Orange };
            Size = new Size(colors.Length * 20 + 60, 24);
            for (var i = 0; i < colors.Length; i++)
            {
                var color = colors[i];
                var button = new Button { BackColor = color, FlatStyle = FlatStyle.Flat, Bounds = new Rectangle(i * 20 + 2, 2, 18, 18) };
                button.Click += (s, e) => SelectColor(color);
                Controls.Add(button);
            }
            var more = new Button { Text = "...", Bounds = new Rectangle(colors.Length * 20 + 4, 2, 50, 20) };
            more.Click += (s, e) =>
            {
                using (var dialog = new ColorDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK) SelectColor(dialog.Color);
                }
            };
            Controls.Add(more);
        }

        public void SelectColor(Color color)
        {
            NewColorSelected?.Invoke(this, new IndicatorColorSelectorEventArg
            {
                OldKeyWord = _oldKeyWord,
                NewKeyword = string.Format("RGB({0}, {1}, {2})", color.R, color.G, color.B)
            });
        }
    }
}
