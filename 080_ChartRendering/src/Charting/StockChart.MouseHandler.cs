using StockChartDX;
using System;
using System.Windows.Forms;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// По положению мыши определяет активные объекты на графике и передаёт им текущее положение мыши.
        /// </summary>
        /// <param name="location">Текущее положение мыши.</param>
        public void HandleMouseMove2(D2DPoint location)
        {
            // Проверить каждую кнопку переключения областей, находится ли над ней мышь.
            foreach (var rs in Indicators2)
            {
                // Только активный объект для обработки мыши.
                if (rs.Value is not ChartIndicator2 indicator) { continue; }
                else if (indicator.HitTestHandle(location))
                {
                    // Сообщить о выборе элемента на графике.
                    Chart?.RaiseItemSelected(indicator.Kind, indicator.GetDisplayName());
                }
            }

            // Передать положение мыши каждому инструменту рисования.
            foreach (var item in Lines)
            {
                // Только активный объект для обработки мыши.
                item.Value?.OnPointerDown(location);
            }

            // Передать положение мыши каждому объекту на графике.
            foreach (var item in Annotations)
            {
                // Только активный объект для обработки мыши.
                item.Value?.OnStart(location);
            }

            // Unlike the loops above and below, this pass calls DeleteTextArea with the pointer
            // position.
            foreach (var item in Annotations2)
            {
                // Только активный объект для обработки мыши.
                item.Value?.DeleteTextArea(location);
            }

            foreach (var item in Indicators)
            {
                // Только активный объект для обработки мыши.
                item.Value?.OnStart(location);
            }
        }

        /// <summary>
        /// По положению мыши определяет активный объект на графике для обработки события отпускания кнопки мыши.
        /// </summary>
        /// <param name="buttons">Состояние кнопок мыши</param>
        /// <param name="location">Текущее положение мыши.</param>
        public void HandleKeyDown(Keys buttons, D2DPoint location)
        {
            // An empty name means no order line changed price during this release.
            String name = String.Empty;
            Double level = default;

            if (Chart == default)
                return;

            // Проверить, обработал ли событие обработчик перетаскивания границ.
            if (Renderer != default)
                if (Renderer.HandleKey(buttons, location))
                    return;

            // The pause flag is cleared before any object handles the release, including when a
            // later loop returns early.
            IsPaused = default;

            // Проверить каждую линию ордера: изменена ли цена или нажата кнопка отмены.
            foreach (var item in Indicators)
            {
                // Только активный объект для обработки мыши.
                if (item.Value is not OrderLine group)
                    continue;

                group.OnMouseUp(location);
                if (group.IsChanged)
                {
                    // Only the last changed order line found in the loop is reported; a cancel
                    // check on a later line can still end the method before the price change is
                    // raised.
                    name = group.Key;
                    level = group.StartValue.Y;

                    // The flag is reset here so the same change is not reported again on the next
                    // release.
                    group.IsChanged = default;
                    continue;
                }

                if (!group.IsOverPriceHandle(location))
                    continue;

                // A cancel request ends handling at once, so no pending price change and no later
                // object group receives the release.
                Chart.RaiseOrderCancelled(group.Key);
                return;
            }

            // The price change is raised only after every order line has had its release, so each
            // line gets its changed flag reset.
            if (!RenkoParameters.IsEmptyString(name, 3, 68))
            {
                Chart.RaiseOrderPriceChanged(name, level);
                return;
            }

            // When the chart reports a renderer, drawing tools, annotations and panel buttons are
            // skipped.
            if (Chart.HasRenderer())
                return;

            // The groups are tried in a fixed order, and the first object that reports a change or
            // a state consumes the release.
            foreach (var item in Annotations)
            {
                // Только активный объект для обработки мыши.
                if (item.Value is not DrawingObjectBase group)
                    continue;

                group.OnMouseUp(location);

                if (group.HasChanged == default)
                    continue;

                return;
            }

            foreach (var item in Lines)
            {
                // Только активный объект для обработки мыши.
                if (item.Value is not DrawingTool group)
                    continue;

                group.OnPointerUp(location);

                if (group.Hidden == default)
                    continue;

                return;
            }

            foreach (var item in Annotations2)
            {
                // Только активный объект для обработки мыши.
                if (item.Value is not EmbeddedAssemblyLoader group)
                    continue;

                group.ReleaseMouse(location);

                if (group.IsEditing == default)
                    continue;

                return;
            }

            foreach (var item in Indicators2)
            {
                // Только активный объект для обработки мыши.
                if (item.Value is not ChartIndicator2 group)
                    continue;

                group.OnMouseDown(location);

                if (group.Selected == default)
                    continue;

                return;
            }
        }
    }
}
