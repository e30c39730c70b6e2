using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using calneVo;
using ColorScheme = Nevron.UI.WinForm.Controls.ColorScheme;

namespace beeUI
{
    /// <summary>
    /// Provides methods for applying consistent Metro-style UI styling to various bee UI components.
    /// </summary>
    public static partial class UIStyler
    {
        /// <summary>
        /// Applies a metro-style theme to the specified slider using the current Metro color parameters.
        /// </summary>
        /// <remarks>This extension method updates the slider's color scheme to match the active metro-style theme.
        /// If the slider is null, no changes are made.</remarks>
        /// <param name="slider">The <see cref="NHRangeSlider"/> instance to which the metro style will be
        /// applied.</param>
        public static void SetMetroStyle(this NHRangeSlider slider)
        {
            if (slider is null) return;

            // Colours are read at call time, so call this again after the Metro theme changes.
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color backColor = parameters.CanvasColor;
            Color borderColor, highlightColor, pressedColor;

            // Canvas luminance at or below 127 counts as a dark theme, so text and border go light
            // and shades get lighter; above 127 they go dark and darker. The same threshold is
            // used in all three methods, so change them together.
            if (backColor.Luminance() <= 127)
            {
                borderColor    = Color.WhiteSmoke;
                highlightColor = backColor.Lighten();
                // Pressed is derived from highlight, not from the canvas, so it always sits one
                // step further from the canvas than highlight does.
                pressedColor   = highlightColor.Lighten();
            }
            else
            {
                borderColor    = Color.FromArgb(40, 40, 40);
                highlightColor = backColor.Darken();
                // Pressed is one step darker than highlight, keeping the order canvas, highlight,
                // pressed on a light theme.
                pressedColor   = highlightColor.Darken();
            }

            // Inheritance must be switched off first, otherwise the control keeps taking its
            // colours from a parent palette and the custom values below are ignored.
            slider.PaletteInheritance = PaletteInheritance.None;
            // The Custom scheme lets the individual palette entries set below take effect instead
            // of a built-in scheme.
            slider.Palette.Scheme     = ColorScheme.Custom;
            // Solid blending makes Dark and Light pairs set to the same colour draw flat, with no
            // gradient between them.
            slider.Palette.BlendStyle = BlendStyle.Solid;
            slider.Palette.Window     = backColor;

            slider.Palette.Control       =
                slider.Palette.ControlDark = slider.Palette.ControlLight = backColor;
            slider.Palette.ControlBorder      = slider.Palette.ControlText = borderColor;
            slider.Palette.Highlight          = highlightColor;
            slider.Palette.HighlightDark      = slider.Palette.HighlightLight = highlightColor;
            slider.Palette.PressedDark        = pressedColor;
            slider.Palette.PressedLight       = slider.Palette.CheckedDark = slider.Palette.CheckedLight = pressedColor;
        }

        /// <summary>
        /// Applies a metro-style color scheme to the specified tree view control, using the current Metro color parameters.
        /// </summary>
        /// <remarks>Use this extension method to update all visual aspects of a tree view control
        /// to match the active metro-style theme. The method adjusts control, highlight,
        /// border, and background colors for a cohesive appearance. If the tree is null, no changes are made.</remarks>
        /// <param name="tree">The NTreeViewEx control to which the metro style will be applied.</param>
        public static void SetMetroStyle(this NTreeViewEx tree)
        {
            if (tree is null) return;

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color backColor      = parameters.CanvasColor;
            // The tree highlights with the theme base colour instead of a shade of the canvas, so
            // selection follows the accent colour.
            Color highlightColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
            Color borderColor;

            if (backColor.Luminance() <= 127)
            {
                borderColor = Color.White;
            }
            else
            {
                borderColor = Color.Black;
            }

            tree.PaletteInheritance = PaletteInheritance.None;
            tree.Palette.Scheme     = ColorScheme.Custom;
            tree.Palette.BlendStyle = BlendStyle.Solid;
            tree.Palette.Window     = backColor;
            tree.Palette.Control    = backColor;

            tree.Palette.ControlDark = tree.Palette.ControlLight = backColor;

            tree.Palette.ControlBorder = tree.Palette.ControlText = borderColor;
            tree.Palette.Highlight     = highlightColor;
            tree.Palette.HighlightDark = tree.Palette.HighlightLight = highlightColor;
            // Pressed and checked states reuse the border colour, giving full contrast against the
            // canvas on either theme.
            tree.Palette.PressedDark   = borderColor;
            tree.Palette.PressedLight  = tree.Palette.CheckedDark = tree.Palette.CheckedLight = borderColor;
            // Highlight text takes the border colour, so it is light on a dark canvas and dark on
            // a light one.
            tree.Palette.SelectedBorder                                                       = tree.Palette.HighlightText = borderColor;
            // BackColor is set besides the palette so the control surface outside palette-painted
            // parts also matches the canvas.
            tree.BackColor                                                                    = backColor;
        }

        /// <summary>
        /// Applies a Metro-style color scheme to the specified combo box control.
        /// </summary>
        /// <remarks>This method updates the visual style of the specified combo box to match a Metro
        /// appearance by applying border, text, background, highlight, and pressed colors derived from the
        /// current Metro canvas color. If the combo box is null, no changes are made.</remarks>
        /// <param name="cmb">The NComboBox instance to which the Metro style will be applied.</param>
        public static void SetMetroStyle(this NComboBox cmb)
        {
            if (cmb is null) return;

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color backColor = parameters.CanvasColor;
            Color borderColor, highlightColor, pressedColor;

            if (backColor.Luminance() <= 127)
            {
                borderColor    = Color.WhiteSmoke;
                highlightColor = backColor.Lighten();
                // The same derivation as the slider keeps the combo box shades consistent with it.
                pressedColor   = highlightColor.Lighten();
            }
            else
            {
                borderColor    = Color.FromArgb(40, 40, 40);
                highlightColor = backColor.Darken();
                pressedColor   = highlightColor.Darken();
            }

            cmb.PaletteInheritance = PaletteInheritance.None;
            cmb.Palette.Scheme     = ColorScheme.Custom;
            cmb.Palette.BlendStyle = BlendStyle.Solid;
            cmb.Palette.Window     = backColor;
            cmb.Palette.Control    = backColor;

            cmb.Palette.ControlDark = cmb.Palette.ControlLight = backColor;

            cmb.Palette.ControlBorder = cmb.Palette.ControlText = borderColor;
            cmb.Palette.Highlight     = highlightColor;
            cmb.Palette.HighlightDark = cmb.Palette.HighlightLight = highlightColor;
            cmb.Palette.PressedDark   = pressedColor;
            cmb.Palette.PressedLight  = cmb.Palette.CheckedDark = cmb.Palette.CheckedLight = pressedColor;
            cmb.Palette.SelectedBorder                                                     = cmb.Palette.HighlightText = borderColor;
            // BackColor is set besides the palette so the control surface matches the canvas.
            cmb.BackColor                                                                  = backColor;
        }
    }
}
