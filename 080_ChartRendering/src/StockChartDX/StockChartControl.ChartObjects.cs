/*
 * Manages the drawing objects that live on the chart's panels in seriesList: it resets the panels
 * or their per-panel collections, adds symbol markers, finds a series by name, and measures text
 * for layout. The AddChartObject overloads pass their calls down to AddChartObjectWithColors. That
 * method turns an ObjectType into a DrawingKind and stores the symbol in the target panel's Lines
 * under its lower-cased name. Every public path catches exceptions and hands them to
 * HandleException rather than letting them reach the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Charting;
using StockChartDX.PriceStyles;
using System.Collections.Concurrent;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace StockChartDX
{
    /// <summary>
    /// A chart control to show stock price, fundamentals and indicators.
    /// </summary>
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// When disposePanels is true, the panels are disposed and the list is emptied, and the
        /// method returns before the other flags are read. Otherwise the panels stay, and each
        /// panel's Lines, Annotations and Annotations2 are always disposed and cleared. Indicators2
        /// and Indicators are disposed and cleared only when their flags are set.
        /// </summary>
        internal void ResetPanels(bool disposePanels = true, bool clearIndicators2 = false, bool clearIndicators = false)
        {
            try
            {
                // Legend state is cleared first on both paths, so it never refers to objects that
                // are about to be disposed.
                Legend?.ClearState();

                if (disposePanels)
                {
                    foreach (var panel in seriesList)
                    {
                        panel?.Dispose();
                    }

                    seriesList.Clear();
                    // Returning here skips the per-panel clearing, because the panels themselves
                    // are already gone.
                    return;
                }

                foreach (var panel in seriesList)
                {
                    if (clearIndicators2)
                    {
                        foreach (var item in panel.Indicators2)
                        {   
                            item.Value?.Dispose();
                        }

                        panel.Indicators2.Clear();
                    }

                    if (clearIndicators)
                    {
                        foreach (var item in panel.Indicators)
                        {
                            item.Value?.Dispose();
                        }

                        panel.Indicators.Clear();
                    }

                    foreach (var item in panel.Lines)
                    {
                        item.Value?.Dispose();
                    }

                    panel.Lines.Clear();

                    foreach (var item in panel.Annotations)
                    {
                        item.Value?.Dispose();
                    }

                    panel.Annotations.Clear();

                    foreach (var item in panel.Annotations2)
                    {
                        item.Value?.Dispose();
                    }

                    panel.Annotations2.Clear();
                }
            }
            catch (Exception x)
            {
                HandleException(x);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void AddChartObject(int panelIndex, ObjectType objectType, double x, double y, string name, string text)
        {
            // NaN marks the symbol as having no value.
            AddChartObjectWithValue(panelIndex, objectType, x, y, double.NaN, name, text);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void AddChartObjectWithValue(int panelIndex, ObjectType objectType, double x, double y, double value, string name, string text)
        {
            // Transparent acts as "not given" for each color, so the symbol keeps its own
            // defaults. As a result, an explicitly transparent color can't be applied through this
            // path.
            AddChartObjectWithColors(panelIndex, objectType, x, y, value, name, text, unvell.D2DLib.D2DColor.Transparent, unvell.D2DLib.D2DColor.Transparent, unvell.D2DLib.D2DColor.Transparent);
        }

        internal void AddChartObjectWithColors(int panelIndex, ObjectType objectType, double x, double y, double value, string name,
            string text, unvell.D2DLib.D2DColor primaryColor, unvell.D2DLib.D2DColor secondaryColor, unvell.D2DLib.D2DColor lineColor)
        {
            try
            {
                // Clean variants map to the same kinds as their plain counterparts. Any type not
                // listed falls back to Inherent.
                DrawingKind kind = DrawingKind.Inherent;
                switch (objectType)
                {
                    case ObjectType.otBuySymbolObject:
                        kind = DrawingKind.Up;                        
                        break;
                    case ObjectType.otSellSymbolObject:
                        kind = DrawingKind.Down;
                        break;
                    case ObjectType.otLineStudyObject:
                        // Line studies are not added here at all, so no symbol is created or
                        // stored.
                        return;
                    case ObjectType.otExitSymbolObject:
                        kind = DrawingKind.Diamond;
                        break;
                    case ObjectType.otExitLongSymbolObject:
                        kind = DrawingKind.ExitLong;
                        break;
                    case ObjectType.otExitShortSymbolObject:
                        kind = DrawingKind.ExitShort;
                        break;
                    case ObjectType.otSignalSymbolObject:
                        kind = DrawingKind.Text;
                        break;
                    case ObjectType.otCleanBuySymbolObject:
                        kind = DrawingKind.Up;
                        break;
                    case ObjectType.otCleanSellSymbolObject:
                        kind = DrawingKind.Down;
                        break;
                    case ObjectType.otCleanExitSymbolObject:
                        kind = DrawingKind.Diamond;
                        break;
                    default:
                        kind = DrawingKind.Inherent;
                        break;
                }

                // A panelIndex outside seriesList throws here, and the outer catch reports it
                // without adding anything.
                var symbol = new SymbolDrawingObject(x, y, value, kind, name, text, objectType, seriesList[panelIndex]);
                
                if (symbol != null)
                {
                    // The key is name.ToLower(), so "Buy1" and "BUY1" refer to the same entry; a
                    // null name throws and is reported. When the key already exists, the previous
                    // object is disposed unless it is the same instance, and the new symbol
                    // replaces it.
                    seriesList[panelIndex].Lines.AddOrUpdate(name.ToLower(), symbol, (key, existing) =>
                    {
                        try
                        {
                            if (existing != null && !ReferenceEquals(existing, symbol))
                                existing.Dispose();

                            return symbol;
                        }
                        catch (Exception ex)
                        {
                            // If the update step fails, the exception is reported and null is
                            // stored for that key.
                            HandleException(ex);
                            if (existing == null)
                                symbol?.Dispose();

                            return null;
                        }
                    });

                    // Colors are applied before Attach and UpdateBounds, so those calls run with
                    // the final colors.
                    if(primaryColor != unvell.D2DLib.D2DColor.Transparent)
                        symbol.PrimaryColor = primaryColor;

                    if (secondaryColor != unvell.D2DLib.D2DColor.Transparent)
                        symbol.SecondaryColor = secondaryColor;

                    if (lineColor != unvell.D2DLib.D2DColor.Transparent)
                        symbol.LineColor = lineColor;

                    symbol.Attach(this);
                    symbol.OnActivate();
                    symbol.OnDetach();
                    symbol.UpdateBounds();
                    // The panel is refreshed and needsRedraw is set, so the new symbol shows on
                    // the next paint.
                    seriesList[panelIndex].Refresh();

                    needsRedraw = true;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Panels are searched in seriesList order, and the first non-null result from GetPoints
        /// wins. The method returns null when no panel has the name or when the search throws.
        /// </summary>
        internal LineSegment FindSeries(string name)
        {
            try
            {
                foreach (var panel in seriesList)
                {
                    var segment = panel.GetPoints(name);
                    if (segment != null)
                        return segment;
                }

                return null;
            }
            catch (Exception x)
            {
                HandleException(x);
                return null;
            }
        }

        internal D2DSize MeasureText(D2DGraphics graphics, string text, Font font)
        {
            // With no graphics there is nothing to measure against, so the result is an empty
            // size.
            if (graphics == null) return D2DSize.Empty;
            if (font == null)
                font = Font;

            // Bold maps to the Bold weight. Italic is used only when Style equals Italic exactly,
            // so a font that is both bold and italic is measured with the Normal style.
            var size = graphics.MeasureText(text, font.FontFamily.Name, font.Size, 
                font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                font.Style == FontStyle.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal);
            // The padding added to the width is about two thirds of the font size, rounded up, for
            // bold fonts, and the full size otherwise. For example, size 9 bold gives
            // Ceiling(5.94) = 6, while size 9 regular gives 9.
            var extra = font.Bold ? (float)Math.Ceiling(font.Size * 0.66F) : font.Size;
            // The measured width is scaled by 4/3 and dpiScale, the padding is added, and the
            // result is rounded up. For example, width 60 at dpiScale 1 with a size 9 regular font
            // gives 80 + 9 = 89. Height gets the same scaling without padding, so 12 becomes 16.
            size.width = (float)Math.Ceiling(size.width * (4.0F / 3.0F) * dpiScale + extra);
            size.height = (float)Math.Ceiling(size.height * (4.0F / 3.0F) * dpiScale);
            return size;
        }
    }
}
