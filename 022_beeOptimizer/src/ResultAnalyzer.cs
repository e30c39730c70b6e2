/*
 * Exposes the result form's ribbon buttons, grid, combo boxes, tab control and layout panels as
 * properties, backed partly by this class's own fields and partly by members reached through m.
 * Properties tied to an event move one named handler from the control they held to the one being
 * assigned, so only the current control calls back into the form. The rest just store and return
 * the control. Every setter is marked Synchronized, so on this instance a get that is not marked
 * can still run during a swap, but no two sets overlap.
 */
namespace beeOptimizer;

using System;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

public partial class ResultAnalyzer : RibbonForm
{
    /// <summary>
    /// Clicks on the button held here go to ႷႥႣ; assigning a different button moves that
    /// subscription to it.
    /// </summary>
    internal virtual ButtonItem OptimizeSelected
    {
        get => _OptimizeSelected;
        // Synchronized on an instance method locks the form object, so two threads cannot
        // interleave the detach, store and attach steps of these setters.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // A new delegate is built on every set, yet the later removal still finds the earlier
            // one, because delegates with the same target and method compare equal.
            EventHandler handler = ႷႥႣ;
            // The null checks let null be assigned: the old button is detached and nothing new is
            // wired.
            if (_OptimizeSelected != null)
                _OptimizeSelected.Click -= handler;
            // Storing between the two steps means the handler comes off the old button and goes
            // onto the new one; attaching before the store would leave the old button still wired.
            _OptimizeSelected = value;
            if (_OptimizeSelected != null)
                _OptimizeSelected.Click += handler;
        }
    }

    /// <summary>
    /// Same swap as above, routing the export button's clicks to ႷႥႠ.
    /// </summary>
    internal virtual ButtonItem ExportSelected
    {
        get => _ExportSelected;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႥႠ;
            if (_ExportSelected != null)
                _ExportSelected.Click -= handler;
            _ExportSelected = value;
            if (_ExportSelected != null)
                _ExportSelected.Click += handler;
        }
    }

    /// <summary>
    /// Backed by m.ႠႳ rather than a field of this class; a cell double-click on the grid held there
    /// reaches GridPanel0_CellDoubleClick.
    /// </summary>
    internal virtual MySuperGrid ResultGrid
    {
        get => m.ႠႳ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // The generic handler type must match CellDoubleClick's event arguments, or the += and
            // -= would not compile.
            EventHandler<GridCellDoubleClickEventArgs> handler = GridPanel0_CellDoubleClick;
            if (m.ႠႳ != null)
                m.ႠႳ.CellDoubleClick -= handler;
            m.ႠႳ = value;
            if (m.ႠႳ != null)
                m.ႠႳ.CellDoubleClick += handler;
        }
    }

    /// <summary>
    /// Changes of the selected entry in this combo reach ႷႥႷ while this combo is the one assigned.
    /// </summary>
    internal virtual ComboBoxItem ComboDistribution
    {
        get => _ComboDistribution;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႥႷ;
            EventHandler secondHandler = ႷႥႷ;
            if (_ComboDistribution != null)
            {
                _ComboDistribution.SelectedIndexChanged -= handler;
                _ComboDistribution.SelectedIndexChanged -= secondHandler;
            }
            _ComboDistribution = value;
            if (_ComboDistribution != null)
            {
                _ComboDistribution.SelectedIndexChanged += handler;
                _ComboDistribution.SelectedIndexChanged += secondHandler;
            }
        }
    }

    /// <summary>
    /// Changes of the selected entry in this combo reach ႷႥႰ while this combo is the one assigned.
    /// </summary>
    internal virtual ComboBoxItem ComboControls
    {
        get => _ComboControls;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႥႰ;
            EventHandler secondHandler = ႷႥႰ;
            if (_ComboControls != null)
            {
                _ComboControls.SelectedIndexChanged -= handler;
                _ComboControls.SelectedIndexChanged -= secondHandler;
            }
            _ComboControls = value;
            if (_ComboControls != null)
            {
                _ComboControls.SelectedIndexChanged += handler;
                _ComboControls.SelectedIndexChanged += secondHandler;
            }
        }
    }

    /// <summary>
    /// Stored in m.ႠႣ; clicks reach ႷႭႥ.
    /// </summary>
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

    /// <summary>
    /// Plain storage: no event is wired, so replacing the ribbon bar needs no cleanup here.
    /// </summary>
    internal virtual RibbonBar Result
    {
        get => this.ႼႰ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this.ႼႰ = value;
    }

    /// <summary>
    /// Clicks on the menu button reach ႷႭႭ.
    /// </summary>
    internal virtual ButtonItem MainMenu
    {
        get => _MainMenu;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႭႭ;
            if (_MainMenu != null)
                _MainMenu.Click -= handler;
            _MainMenu = value;
            if (_MainMenu != null)
                _MainMenu.Click += handler;
        }
    }

    /// <summary>
    /// Stored in m.ႠႥ; clicks reach ႷႭႨ.
    /// </summary>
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

    /// <summary>
    /// Stored in m.ႠႭ; clicks reach ႷႭႣ.
    /// </summary>
    internal virtual ButtonItem SelectedLineRemove
    {
        get => m.ႠႭ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler handler = ႷႭႣ;
            if (m.ႠႭ != null)
                m.ႠႭ.Click -= handler;
            m.ႠႭ = value;
            if (m.ႠႭ != null)
                m.ႠႭ.Click += handler;
        }
    }

    /// <summary>
    /// Unlike the other buttons, this property wires no handler, so its clicks reach no method of
    /// this form through it.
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

    /// <summary>
    /// Switching tabs raises SelectedTabChanged into ResultTabStrip_SelectedTabChanged; a tab
    /// control swapped out stops reporting to it.
    /// </summary>
    internal virtual SuperTabControl SuperTabControl1
    {
        get => m.ႨႰ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler<SuperTabStripSelectedTabChangedEventArgs> handler = ResultTabStrip_SelectedTabChanged;
            if (m.ႨႰ != null)
                m.ႨႰ.SelectedTabChanged -= handler;
            m.ႨႰ = value;
            if (m.ႨႰ != null)
                m.ႨႰ.SelectedTabChanged += handler;
        }
    }

    /// <summary>
    /// From here on the panels, splitters and tab items are plain storage with no events; some keep
    /// their value in this class, others in m.
    /// </summary>
    internal virtual SuperTabControlPanel SuperTabControlPanel20
    {
        get => this._SuperTabControlPanel20;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._SuperTabControlPanel20 = value;
    }

    internal virtual PanelEx PanelEx2
    {
        get => this._PanelEx2;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._PanelEx2 = value;
    }

    internal virtual ExpandableSplitter ExpandableSplitter1
    {
        get => this._ExpandableSplitter1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._ExpandableSplitter1 = value;
    }

    internal virtual SuperTabItem SuperTabItem1
    {
        get => this._SuperTabItem1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._SuperTabItem1 = value;
    }

    internal virtual SuperTabControlPanel SuperTabControlPanel2
    {
        get => this._SuperTabControlPanel2;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._SuperTabControlPanel2 = value;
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
        get => this._SuperTabItem2;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._SuperTabItem2 = value;
    }

    internal virtual SuperTabControlPanel SuperTabControlPanel3
    {
        get => this._SuperTabControlPanel3;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._SuperTabControlPanel3 = value;
    }

    internal virtual PanelEx PanelEx1
    {
        get => this._PanelEx1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._PanelEx1 = value;
    }

    internal virtual SuperTabItem SuperTabItem3
    {
        get => m.ႨႨ;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => m.ႨႨ = value;
    }

    /// <summary>
    /// Last of the plain stored controls; assigning it changes no wiring.
    /// </summary>
    internal virtual ItemContainer ItemContainer2
    {
        get => this._ItemContainer2;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => this._ItemContainer2 = value;
    }
}
