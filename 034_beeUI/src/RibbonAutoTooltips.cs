using System;
using System.Collections;
using DevComponents.DotNetBar;

namespace beeUI
{
    /// <summary>
    /// Позволяет автоматически задать для всех разделов и кнопок на ленте шаблонный текст для всплывающих подсказок RibbonTooltip.
    /// Шаблонный текст имеет вид "НАЗВАНИЕ_КНОПК|ПОДРАЗДЕЛ|РАЗДЕЛ".
    /// </summary>
    public static partial class RibbonAutoTooltips
    {
        /// <summary>
        /// Задает для всех разделов и кнопок ленты шаблонный текст для всплывающих подсказок RibbonTooltip.
        /// Можно многократно перезадавать шаблонный текст для лент с одинаковыми названиями разделов.
        /// </summary>
        /// <param name="ribbon">RibbonControl, для которой нужно задать шаблонный текст всплывающих подсказок</param>
        public static void SetAutoTooltips(RibbonControl ribbon)
        {
            IEnumerator ienum_1;
            IEnumerator ienum_2;
            IEnumerator ienum_3;
            // A null ribbon is ignored instead of raising an error.
            if (ribbon == null)
                return;

            ienum_1 = ribbon.Controls.GetEnumerator();
            try
                {
                while (ienum_1.MoveNext())
                    {
                    // Only RibbonPanel children are handled; other controls on the ribbon are
                    // passed over.
                    RibbonPanel ribbonPanel = ienum_1.Current as RibbonPanel;
                    if (!(ribbonPanel is RibbonPanel))
                            continue;

                    ienum_2 = ribbonPanel.Controls.GetEnumerator();
                    try
                        {
                        while (ienum_2.MoveNext())
                            {
                            // Buttons are reached only through RibbonBar groups inside each panel;
                            // items placed elsewhere get no template text.
                            RibbonBar ribbonBar = ienum_2.Current as RibbonBar;
                            if (!(ribbonBar is RibbonBar))
                                    continue;

                            ienum_3 = ribbonBar.Items.GetEnumerator();
                            try
                                {
                                while (ienum_3.MoveNext())
                                    {
                                    SetBaseItemAutoTooltip(ienum_3.Current as BaseItem);
                                    }
                                }
                            finally
                                {
                                // Each enumerator is disposed only when it implements IDisposable,
                                // mirroring what foreach does with a non-generic IEnumerable.
                                if ((ienum_3 as IDisposable) != null)
                                        (ienum_3 as IDisposable).Dispose();
                                }
                            }
                        }
                    finally
                        {
                        if ((ienum_2 as IDisposable) != null)
                                (ienum_2 as IDisposable).Dispose();
                        }
                    }
                }
            finally
                {
                if ((ienum_1 as IDisposable) != null)
                        (ienum_1 as IDisposable).Dispose();
                }
        }

        /// <summary>
        /// Установить шаблонный текст для RibbonTooltip у кнопки ленты
        /// </summary>
        /// <param name="e">Кнопка ленты</param>
        private static void SetBaseItemAutoTooltip(BaseItem e)
        {
            if (e == null)
                return;

            // Only an unset tooltip is filled in, so tooltips already set by hand are kept, and
            // repeat calls never overwrite an auto text either.
            if (string.IsNullOrEmpty(e.Tooltip))
                {
                e.Tooltip = GetAutoTooltipText(e);
                }

            // Sub-items are walked even when the item already had a tooltip, so nested buttons
            // under a hand-set parent still get template text.
            IEnumerator s;
            s = e.SubItems.GetEnumerator();
            try
                {
                while (s.MoveNext())
                    {
                    // Recursion goes as deep as the sub-item tree; entries that are not BaseItem
                    // arrive as null and are skipped by the check at the top.
                    SetBaseItemAutoTooltip(s.Current as BaseItem);
                    }
                }
            finally
                {
                if ((s as IDisposable) != null)
                        (s as IDisposable).Dispose();
                }
        }



       }



    }
