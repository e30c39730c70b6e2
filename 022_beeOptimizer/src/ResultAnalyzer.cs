/*
 * Exposes the controls of a ribbon result form as properties whose setters keep event wiring in
 * step with the control assigned. Each wiring setter first detaches its handler from the control
 * currently stored, then stores the new value, then attaches the handler if the new value is not
 * null. Replacing a control therefore moves the subscription, and assigning null leaves none.
 * Setters marked Synchronized lock the form instance while they run, but getters read the field
 * without a lock. Properties with no handler, such as the panels, splitters and tab items, only
 * store and return the control.
 */
namespace beeOptimizer;

using System;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

public partial class ResultAnalyzer : RibbonForm
{
    internal virtual ButtonItem OptimizeSelected
    {
        get => ႠႥ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // The delegate is held in a local so the same handler value is used for both removal
            // and addition. Delegate equality compares target and method, so the removal matches
            // the earlier subscription.
            EventHandler handler = ႷႥႣ;
            // The old button is unsubscribed before the field is overwritten, so it stops firing
            // ႷႥႣ once replaced. The null check covers the first assignment, when no button is
            // stored yet.
            if (ႠႥ != null)
                ႠႥ.Click -= handler;
            ႠႥ = value;
            // A null value is stored without subscribing, which leaves no button wired to the
            // handler.
            if (ႠႥ != null)
                ႠႥ.Click += handler;
        }
    }

    internal virtual ButtonItem ExportSelected
    {
        get => ႠႷ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႥႠ;
            if (ႠႷ != null)
                ႠႷ.Click -= handler;
            ႠႷ = value;
            if (ႠႷ != null)
                ႠႷ.Click += handler;
        }
    }

    internal virtual MySuperGrid ResultGrid
    {
        // The grid is read and written through m rather than through a field of this form, unlike
        // OptimizeSelected and ExportSelected above.
        get => m.ႠႳ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // The generic EventHandler with GridCellDoubleClickEventArgs matches the grid's
            // CellDoubleClick event. The same detach-then-attach order applies.
            EventHandler<GridCellDoubleClickEventArgs> handler = GridPanel0_CellDoubleClick;
            if (m.ႠႳ != null)
                m.ႠႳ.CellDoubleClick -= handler;
            m.ႠႳ = value;
            if (m.ႠႳ != null)
                m.ႠႳ.CellDoubleClick += handler;
        }
    }

    internal virtual ComboBoxItem ComboDistribution
    {
        get => ႠႠ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႥႷ;
            EventHandler secondHandler = ႷႥႷ;
            // Both removals run before the field changes and both additions run after it. Each -=
            // removes one matching subscription, so a replaced combo keeps none.
            if (ႠႠ != null)
            {
                ႠႠ.SelectedIndexChanged -= handler;
                ႠႠ.SelectedIndexChanged -= secondHandler;
            }
            ႠႠ = value;
            if (ႠႠ != null)
            {
                ႠႠ.SelectedIndexChanged += handler;
                ႠႠ.SelectedIndexChanged += secondHandler;
            }
        }
    }

    internal virtual ComboBoxItem ComboControls
    {
        get => ႠႼ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // The wiring matches ComboDistribution, with ႷႥႰ handling SelectedIndexChanged of this
            // combo.
            EventHandler handler = ႷႥႰ;
            EventHandler secondHandler = ႷႥႰ;
            if (ႠႼ != null)
            {
                ႠႼ.SelectedIndexChanged -= handler;
                ႠႼ.SelectedIndexChanged -= secondHandler;
            }
            ႠႼ = value;
            if (ႠႼ != null)
            {
                ႠႼ.SelectedIndexChanged += handler;
                ႠႼ.SelectedIndexChanged += secondHandler;
            }
        }
    }

    internal virtual ButtonItem SelectedLineView
    {
        get => m.ႠႣ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႭႥ;
            if (m.ႠႣ != null)
                m.ႠႣ.Click -= handler;
            m.ႠႣ = value;
            if (m.ႠႣ != null)
                m.ႠႣ.Click += handler;
        }
    }

    internal virtual RibbonBar Result
    {
        // Result has no handler to move, so its setter only stores the ribbon bar, still under the
        // instance lock.
        get => this.ႼႰ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႼႰ = value;
    }

    internal virtual ButtonItem MainMenu
    {
        get => ႼႣ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // Clicks on the main menu button go to ႷႭႭ. Replacing the button moves that
            // subscription to the new one.
            EventHandler handler = ႷႭႭ;
            if (ႼႣ != null)
                ႼႣ.Click -= handler;
            ႼႣ = value;
            if (ႼႣ != null)
                ႼႣ.Click += handler;
        }
    }

    internal virtual ButtonItem ParametersRemove
    {
        get => m.ႠႥ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႭႨ;
            if (m.ႠႥ != null)
                m.ႠႥ.Click -= handler;
            m.ႠႥ = value;
            if (m.ႠႥ != null)
                m.ႠႥ.Click += handler;
        }
    }

    internal virtual ButtonItem SelectedLineRemove
    {
        get => m.ႠႭ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // SelectedLineRemove keeps its field on m, like SelectedLineView and ParametersRemove,
            // and follows the same order.
            EventHandler handler = ႷႭႣ;
            if (m.ႠႭ != null)
                m.ႠႭ.Click -= handler;
            m.ႠႭ = value;
            if (m.ႠႭ != null)
                m.ႠႭ.Click += handler;
        }
    }

    /// <summary>
    /// ButtonItem3 stores its button on m without attaching any click handler.
    /// </summary>
    internal virtual ButtonItem ButtonItem3
    {
        get => m.ႠႼ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => m.ႠႼ = value;
    }

    internal virtual PanelEx PanelEx3
    {
        get => m.ႨႷ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => m.ႨႷ = value;
    }

    internal virtual SuperTabControl SuperTabControl1
    {
        get => m.ႨႰ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // Changing the selected tab calls ResultTabStrip_SelectedTabChanged, and the
            // subscription follows whichever tab control is currently stored.
            EventHandler<SuperTabStripSelectedTabChangedEventArgs> handler = ResultTabStrip_SelectedTabChanged;
            if (m.ႨႰ != null)
                m.ႨႰ.SelectedTabChanged -= handler;
            m.ႨႰ = value;
            if (m.ႨႰ != null)
                m.ႨႰ.SelectedTabChanged += handler;
        }
    }

    internal virtual SuperTabControlPanel SuperTabControlPanel20
    {
        get => this.ႼႠ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႼႠ = value;
    }

    internal virtual PanelEx PanelEx2
    {
        get => this.ႼႼ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႼႼ = value;
    }

    internal virtual ExpandableSplitter ExpandableSplitter1
    {
        get => this.ႰႤႤ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႤ = value;
    }

    internal virtual SuperTabItem SuperTabItem1
    {
        get => this.ႰႤႰ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႰ = value;
    }

    internal virtual SuperTabControlPanel SuperTabControlPanel2
    {
        get => this.ႰႤႣ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႣ = value;
    }

    internal virtual PanelEx PanelEx4
    {
        get => m.ႨႤ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => m.ႨႤ = value;
    }

    internal virtual ExpandableSplitter ExpandableSplitter2
    {
        get => m.ႨႠ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => m.ႨႠ = value;
    }

    internal virtual SuperTabItem SuperTabItem2
    {
        get => this.ႰႤႥ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႥ = value;
    }

    internal virtual SuperTabControlPanel SuperTabControlPanel3
    {
        get => this.ႰႤႷ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႷ = value;
    }

    internal virtual PanelEx PanelEx1
    {
        get => this.ႰႤႨ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႨ = value;
    }

    internal virtual SuperTabItem SuperTabItem3
    {
        get => m.ႨႨ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => m.ႨႨ = value;
    }

    /// <summary>
    /// Like the other plain properties, ItemContainer2 only stores and returns its container, with
    /// the setter locked on the form instance.
    /// </summary>
    internal virtual ItemContainer ItemContainer2
    {
        get => this.ႰႤႼ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႰႤႼ = value;
    }
}
