/*
 * Exposes the ribbon form's controls, template folders and shared objects as properties. Most read
 * and write a field of this.ႳႣ, and a few use fields declared on the form itself. Each ButtonItem
 * property that has a click handler rewires it in its setter: the handler is taken off the old
 * button and put on the new one, so replacing a button moves its single subscription with it.
 * Setters of the control properties are marked Synchronized, while the folder and object
 * properties are plain. The static _dynamicHelp dictionary is loaded lazily under a lock, and
 * setTopMost keeps the TopMost flag and the ItemDraw icon in step.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace beeAnalyzer
{
    /// <summary>
    /// MAIN UI
    /// </summary>
    public partial class beeAnalyzerUI : RibbonForm
    {

        /// <summary>
        /// A plain pass-through to this.ႳႣ.ႭႷ with no events to rewire.
        /// MethodImplOptions.Synchronized on an instance setter makes every call lock the form
        /// instance, so concurrent assignments to any of these synchronized setters run one at a
        /// time.
        /// </summary>
        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar2
        {
            get
            {
                return this.ႳႣ.ႭႷ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႭႷ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem btnEditItem
        {
            get
            {
                return this.ႳႣ.ႭႭ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate is built on each set, yet removal still works because delegates
                // compare equal when their target and method match, so this instance detaches the
                // one added earlier.
                EventHandler handler = new EventHandler(this.btnEditItem_Click);
                DevComponents.DotNetBar.ButtonItem item = this.ႳႣ.ႭႭ;
                // Null when the property is first assigned or was cleared, in which case there is
                // nothing to detach.
                if (item != null)
                {
                    item.Click -= handler;
                }
                // The new button is stored before it is read back, so the handler is attached to
                // whatever now sits in the field.
                this.ႳႣ.ႭႭ = value;
                item = this.ႳႣ.ႭႭ;
                // Assigning null only detaches the old button. Assigning the same button again
                // removes the handler and then adds it back, leaving exactly one subscription
                // instead of two, so btnEditItem_Click fires once per click.
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        /// <summary>
        /// Pass-through to this.ႳႣ.ႭႣ with the same synchronized setter and no event wiring.
        /// </summary>
        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar1
        {
            get
            {
                return this.ႳႣ.ႭႣ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႭႣ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem ButtonItem4
        {
            get
            {
                return this.ႳႣ.ႭႠ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach pattern as btnEditItem, bound to ButtonItem4_Click.
                EventHandler handler = new EventHandler(this.ButtonItem4_Click);
                DevComponents.DotNetBar.ButtonItem item = this.ႳႣ.ႭႠ;
                if (item != null)
                {
                    item.Click -= handler;
                }
                this.ႳႣ.ႭႠ = value;
                item = this.ႳႣ.ႭႠ;
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem ItemCopy
        {
            get
            {
                return this.ႳႣ.ႭႼ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same pattern, bound to ItemCopy_Click, so a reassigned copy button triggers the
                // copy handler only from the button currently stored.
                EventHandler handler = new EventHandler(this.ItemCopy_Click);
                DevComponents.DotNetBar.ButtonItem item = this.ႳႣ.ႭႼ;
                if (item != null)
                {
                    item.Click -= handler;
                }
                this.ႳႣ.ႭႼ = value;
                item = this.ႳႣ.ႭႼ;
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem ItemSave
        {
            get
            {
                return this.ႳႣ.ႣႤ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same pattern for the save button and ItemSave_Click.
                EventHandler handler = new EventHandler(this.ItemSave_Click);
                DevComponents.DotNetBar.ButtonItem item = this.ႳႣ.ႣႤ;
                if (item != null)
                {
                    item.Click -= handler;
                }
                this.ႳႣ.ႣႤ = value;
                item = this.ႳႣ.ႣႤ;
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem ButtonItem5
        {
            get
            {
                // Unlike most properties here, the backing field lives on the form itself rather
                // than on this.ႳႣ.
                return this._ButtonItem5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach wiring to ButtonItem5_Click, applied to the form's own
                // field.
                EventHandler handler = new EventHandler(this.ButtonItem5_Click);
                DevComponents.DotNetBar.ButtonItem item = this._ButtonItem5;
                if (item != null)
                {
                    item.Click -= handler;
                }
                this._ButtonItem5 = value;
                item = this._ButtonItem5;
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        /// <summary>
        /// Pass-through to this.ႳႣ.ႣႥ, with no handler to move.
        /// </summary>
        internal virtual DevComponents.DotNetBar.RibbonPanel RibbonPanel1
        {
            get
            {
                return this.ႳႣ.ႣႥ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႣႥ = value;
            }
        }

        /// <summary>
        /// Pass-through to this.ႳႣ.ႣႳ, with no handler to move.
        /// </summary>
        internal virtual DevComponents.DotNetBar.RibbonTabItem RibbonTabAggregateChart
        {
            get
            {
                return this.ႳႣ.ႣႳ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႣႳ = value;
            }
        }

        /// <summary>
        /// Pass-through to this.ႳႣ.ႣႰ, with no handler to move.
        /// </summary>
        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBarAggregateChart
        {
            get
            {
                return this.ႳႣ.ႣႰ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႣႰ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem ButtonItem6
        {
            get
            {
                return this._ButtonItem6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same wiring to ButtonItem6_Click, stored in the form's own field like
                // ButtonItem5.
                EventHandler handler = new EventHandler(this.ButtonItem6_Click);
                DevComponents.DotNetBar.ButtonItem item = this._ButtonItem6;
                if (item != null)
                {
                    item.Click -= handler;
                }
                this._ButtonItem6 = value;
                item = this._ButtonItem6;
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem ButtonItem7
        {
            get
            {
                return this.ႳႣ.ႣႨ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same wiring to ButtonItem7_Click, stored in this.ႳႣ.ႣႨ.
                EventHandler handler = new EventHandler(this.ButtonItem7_Click);
                DevComponents.DotNetBar.ButtonItem item = this.ႳႣ.ႣႨ;
                if (item != null)
                {
                    item.Click -= handler;
                }
                this.ႳႣ.ႣႨ = value;
                item = this.ႳႣ.ႣႨ;
                if (item != null)
                {
                    item.Click += handler;
                }
            }
        }

        /// <summary>
        /// Combo entries carry no click handler here, so their setters only store the value.
        /// </summary>
        internal virtual DevComponents.Editors.ComboItem ComboItem1
        {
            get
            {
                return this.ႳႣ.ႣႷ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႣႷ = value;
            }
        }

        /// <summary>
        /// Backed by a field on the form, with a plain synchronized store.
        /// </summary>
        internal virtual DevComponents.Editors.ComboItem PreviewManyStrategySeparatrix
        {
            get
            {
                return this._PreviewManyStrategySeparatrix;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._PreviewManyStrategySeparatrix = value;
            }
        }

        /// <summary>
        /// Pass-through to this.ႳႣ.ႣႭ, with no handler to move.
        /// </summary>
        internal virtual DevComponents.DotNetBar.QatCustomizeItem QatCustomizeItem1
        {
            get
            {
                return this.ႳႣ.ႣႭ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this.ႳႣ.ႣႭ = value;
            }
        }

        /// <summary>
        /// A static, read-only dictionary shared by all instances of the form and filled on first
        /// access.
        /// </summary>
        public static Dictionary<string, byte[]> _dynamicHelp
        {
            get
            {
                // The lock on ႰႥႷ lets only one caller run the null check and load at a time, so
                // concurrent first reads call Tools.GetDynamicHelp once rather than in parallel.
                lock (ႰႥႷ)
                {
                    // If Tools.GetDynamicHelp returns null, the field stays null and the next read
                    // tries the load again.
                    if (ႰႥႠ == null)
                    {
                        ႰႥႠ = Tools.GetDynamicHelp();
                    }
                }
                return ႰႥႠ;
            }
        }

        /// <summary>
        /// The folder properties are simple get/set pairs without Synchronized or validation, so
        /// null or any string is stored as given.
        /// </summary>
        public string DefaultAggregateChart_CHARTS_TemplateFolder
        {
            get
            {
                return this.ႳႣ.ႠႤ;
            }
            set
            {
                this.ႳႣ.ႠႤ = value;
            }
        }

        public string DefaultAggregateChart_GANTT_TemplateFolder
        {
            get
            {
                return this.ႳႣ.ႠႥ;
            }
            set
            {
                this.ႳႣ.ႠႥ = value;
            }
        }

        public string DefaultAggregateChartTemplateFolder
        {
            get
            {
                return this.ႳႣ.ႣႼ;
            }
            set
            {
                this.ႳႣ.ႣႼ = value;
            }
        }

        /// <summary>
        /// Stored in a field on the form rather than on this.ႳႣ, like the general template folder
        /// below.
        /// </summary>
        public string DefaultSignalChartTemplateFolder
        {
            get
            {
                return this._DefaultSignalChartTemplateFolder;
            }
            set
            {
                this._DefaultSignalChartTemplateFolder = value;
            }
        }

        public string DefaultGeneralTemplateFolder
        {
            get
            {
                return this._DefaultGeneralTemplateFolder;
            }
            set
            {
                this._DefaultGeneralTemplateFolder = value;
            }
        }

        /// <summary>
        /// TopMost is set first, then the ItemDraw icon is chosen from the same flag, so the button
        /// always shows the state just applied.
        /// </summary>
        public void setTopMost(bool _TopMost)
        {
            this.TopMost = _TopMost;

            // For example, setTopMost(true) keeps the form above other windows and asks for
            // "Scope16.png", while setTopMost(false) asks for "Target.png".
            if (_TopMost)
            {
                // Neither image name is among the manager's images: the lookup gives a blank image.
                ItemDraw.Image = _MyImageManager.MyImagesCollection["Scope16.png"];
            }
            else
            {
                ItemDraw.Image = _MyImageManager.MyImagesCollection["Target.png"];
            }
        }

        /// <summary>
        /// Not synchronized, unlike the control properties, so assignment takes no lock.
        /// </summary>
        public IDialogManager myIDialogManager
        {
            get
            {
                return this.ႳႣ.ႠႰ;
            }
            set
            {
                this.ႳႣ.ႠႰ = value;
            }
        }

        /// <summary>
        /// Holds whichever report object was last assigned, and null is accepted with no check.
        /// </summary>
        public BackTestReportBase Current_BackTestReportBase
        {
            get
            {
                return this._Current_BackTestReportBase;
            }
            set
            {
                this._Current_BackTestReportBase = value;
            }
        }

        /// <summary>
        /// Stored in a field on the form, with no null check or locking on assignment.
        /// </summary>
        public controller myUiController
        {
            get
            {
                return this._myUiController;
            }
            set
            {
                this._myUiController = value;
            }
        }

        /// <summary>
        /// Pass-through to this.ႳႣ.ႣႠ, with no locking or validation.
        /// </summary>
        public fenviLin.CompleteReport MyReportCompleto
        {
            get
            {
                return this.ႳႣ.ႣႠ;
            }
            set
            {
                this.ႳႣ.ႣႠ = value;
            }
        }

        /// <summary>
        /// The property shares its name with its type Lingua and is a pass-through to this.ႳႣ.ႣႣ.
        /// </summary>
        public Lingua Lingua
        {
            get
            {
                return this.ႳႣ.ႣႣ;
            }
            set
            {
                this.ႳႣ.ႣႣ = value;
            }
        }
    }
}
