/*
 * Custom painting for the diagram designer canvas. OnPaintBackground fills the background, draws
 * the document grid and any watermark. OnPaint then applies the scroll offset and zoom and draws,
 * in order, the document's elements, selections, ghost preview, the link being dragged, the
 * overlay and the element under the mouse. It finishes with a hint line and a timed status
 * message. Both methods share eventState, activeDocument and overlay with the rest of the control
 * and log any exception instead of letting it escape.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using calneVo;
using DevComponents.DotNetBar;
using zalneBex;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
    #region 设计器控件
    /// <summary>
    /// 设计器控件
    /// </summary>
    public partial class Designer : UserControl
    {
        #region 图形绘制
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// 绘制控件
        /// </summary>
        /// <param name="e">绘制事件参数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Nothing is painted at all, not even the base Paint event, until a document is
                // attached.
                if (activeDocument == null)
                {
                    return;
                }

                Graphics g = e.Graphics;
                if (g == null)
                {
                    return;
                }

                g.PageUnit = GraphicsUnit.Pixel;
                Point scroll = this.AutoScrollPosition;
                // The scroll offset is applied before the transform is saved, so everything drawn
                // after the container closes still moves with the scroll position but is not
                // zoomed.
                g.TranslateTransform(scroll.X, scroll.Y);

                Matrix transform = g.Transform;
                // The container scopes the zoom and quality settings below, so EndContainer drops
                // them again for the hint and message text.
                GraphicsContainer container = g.BeginContainer();

                g.SmoothingMode = activeDocument.SmoothingMode;
                g.PixelOffsetMode = activeDocument.PixelOffsetMode;
                g.CompositingQuality = activeDocument.CompositingQuality;
                g.ScaleTransform(activeDocument.Zoom, activeDocument.Zoom);

                // The clip rectangle arrives in control coordinates and goes through Gsc2Goc
                // before the document uses it to limit what it draws.
                Rectangle clip = this.Gsc2Goc(e.ClipRectangle);
                activeDocument.DrawElements(g, clip);

                // Selection handles are hidden while the overlay reports itself dirty.
                if (overlay == null || !overlay.IsDirty())
                {
                    activeDocument.DrawSelections(g, clip);
                }

                if (eventState.hasEditing)
                {
                    this.PaintGhost(g);
                }

                if (isDragging)
                {
                    // The link's geometry is recalculated on every paint so it follows the mouse
                    // during the drag; EditingLink must be set whenever isDragging is true.
                    eventState.EditingLink.CalcLink();
                    eventState.EditingLink.Draw(g);
                }

                if (overlay != null)
                {
                    // The overlay is drawn only when no tool is set or the current tool is
                    // inactive.
                    if (activeTool == null || !activeTool.IsActive())
                    {
                        overlay.DrawElements(g);
                    }
                }

                if (eventState.Mouse != null)
                {
                    if (eventState.Mouse is IControllable)
                    {
                        ((IControllable)eventState.Mouse).GetElement().Draw(g);
                    }
                }
                g.EndContainer(container);
                g.Transform = transform;

                // The text box is inset 16 pixels on each side, so a narrower control would get a
                // width of zero or less. For example, a width of 400 gives a box from x 16 that is
                // 368 wide, with the text anchored to its bottom-left.
                if (this.Width > 32)
                {
                    using (Font fnt = new Font("Microsoft YaHei UI", 8.25F))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("可以使用拖放至本界面的方式建立新按钮   空白处按下鼠标中键可以移动视图");
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.Alignment = StringAlignment.Near;
                            sf.LineAlignment = StringAlignment.Far;
                            const float w = 16F;
                            const float h = 16F;
                            float wif = this.Width - 32F;
                            float hif = this.Height - 32F;
                            RectangleF rectangleF = new RectangleF(w, h, wif, hif);
                            Color alphaColor;
                            // A canvas brighter than mid-grey gets faint black text at alpha 0x40,
                            // and a darker canvas gets faint white text at alpha 0x20, so the hint
                            // stays subdued on either theme.
                            if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                            {
                                alphaColor = Color.FromArgb(0x40, 0x00, 0x00, 0x00);
                            }
                            else
                            {
                                alphaColor = Color.FromArgb(0x20, 0xFF, 0xFF, 0xFF);
                            }
                            using (Brush brush = new SolidBrush(alphaColor))
                            {
                                g.DrawString(sb.ToString(), fnt, brush, rectangleF, sf);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(eventState.Message))
                {
                    // The message stays visible for 15 seconds after MessageTime. It is cleared
                    // only by the first paint after that, not by a timer.
                    TimeSpan ts = DateTime.Now - eventState.MessageTime;
                    if (ts.TotalSeconds < 15)
                    {
                        using (Font fnt = new Font("Microsoft YaHei UI", 9F))
                        {
                            SizeF msg = g.MeasureString(eventState.Message, fnt);
                            // The message is centred horizontally at y 16. For example, a client
                            // width of 600 and a measured width of 200 give x = 200.
                            float x = (this.ClientSize.Width - msg.Width) / 2;
                            using (Brush brush = new SolidBrush(this.textColor))
                            {
                                g.DrawString(eventState.Message, fnt, brush, x, 16F);
                            }
                        }
                    }
                    else
                    {
                        eventState.Message = string.Empty;
                    }
                }
                // The base call raises the Paint event after the custom drawing, so subscribers
                // draw on top.
                base.OnPaint(e);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // When no background colour is set, the default background is painted; otherwise a
                // vertical (90°) gradient runs from BackColor to backgroundColor.
                if (backgroundColor == Color.Empty)
                {
                    base.OnPaintBackground(e);
                }
                else
                {
                    using (LinearGradientBrush backBrush = new LinearGradientBrush(this.ClientRectangle,
                        this.BackColor, backgroundColor, 90F))
                    {
                        e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
                    }
                }
                var g = e.Graphics;

                g.PageUnit = GraphicsUnit.Pixel;

                var t = g.Transform;
                var State = g.BeginContainer();

                // Unlike OnPaint, no scroll or zoom transform is applied here, so the grid gets
                // the raw pixel clip rectangle.
                activeDocument.DrawGrid(g, e.ClipRectangle);

                if (!string.IsNullOrEmpty(eventState.WatermarkText))
                {
                    // Both dimensions must exceed 32 because the watermark box is inset 16 pixels
                    // on every side. The text is anchored to the bottom-right corner.
                    if (this.Width > 32 && this.Height > 32)
                    {
                        using (var fnt_248 = new Font("Microsoft YaHei UI", 48F, FontStyle.Bold))
                        using (StringFormat fmt_587 = new StringFormat())
                        {
                            fmt_587.Alignment = StringAlignment.Far;
                            fmt_587.LineAlignment = StringAlignment.Far;
                            RectangleF rf = new RectangleF(16F, 16F, this.Width - 32F, this.Height - 32F);
                            Color color;
                            if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                            {
                                color = Color.FromArgb(0x40, 0x00, 0x00, 0x00);
                            }
                            else
                            {
                                color = Color.FromArgb(0x20, 0xFF, 0xFF, 0xFF);
                            }
                            using (var sb = new SolidBrush(color))
                            {
                                g.DrawString(eventState.WatermarkText, fnt_248, sb, rf, fmt_587);
                            }
                        }
                    }
                }
                g.EndContainer(State);
                // The saved transform is restored after the container closes, so later painting
                // starts from the unmodified state.
                g.Transform = t;
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }
        #endregion
    }
    #endregion
}
