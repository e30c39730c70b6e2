/*
 * Builds the static lookup tables that the data manager's column chooser and grid share, and holds
 * small handlers for the control's own events. The static constructor runs once, before the type
 * is first used. It fills a two-level category tree of column ids, a label for every id from
 * Column00 to Column50, one right-aligned cell style and an empty title map, so all of these exist
 * before any instance reads them. The instance handlers forward order-manager changes, tie the
 * splitter to the main panel, resize grid columns and recolour column headers. Two nested helpers
 * pair an account name with its feed and hold columns keyed by integer.
 */
using DataFeed;
using calneVo;
using lorreRia;
using beeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using AppResources = dalmeRel.Properties.Resources;
using LocalizedTexts = dalmeRel.Resources.DataManagerUI2;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        /// <summary>
        /// Each assignment here targets a static field, so the tables are built once per
        /// application domain and shared by every instance. An exception thrown here makes the type
        /// unusable for the rest of the run. One example is a duplicate key in a collection
        /// initializer, since the initializer calls Add.
        /// </summary>
        static DataManagerUI2()
        {
            // The root category has a null Childs list and holds only subcategories, so code that
            // walks this tree reaches column ids only at the second level. Across the six
            // subcategories, every id from Column00 to Column50 appears exactly once except
            // Column00 and Column04. Those two have labels in KeyLabels but belong to no category.
            ColumnCategories = new PropertyCategory<ColumnId>
            {
                Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 8, 1935497950),
                Childs = null,
                SubItems = new List<PropertyCategory<ColumnId>>
                {
                    new PropertyCategory<ColumnId>
                    {
                        // Column ids inside each list are not in numeric order. For example,
                        // Column46 sits between Column24 and Column29 here, and the fifth list
                        // starts with Column32 and ends with Column31. Anything that relies on
                        // list position therefore sees this order, not the enum order.
                        Name = LocalizedTexts.LocalizedText09(),
                        Childs = new List<ColumnId>
                        {
                            ColumnId.Column02,
                            ColumnId.Column03,
                            ColumnId.Column05,
                            ColumnId.Column15,
                            ColumnId.Column19,
                            ColumnId.Column20,
                            ColumnId.Column21,
                            ColumnId.Column22,
                            ColumnId.Column23,
                            ColumnId.Column24,
                            ColumnId.Column46,
                            ColumnId.Column29,
                            ColumnId.Column30
                        }
                    },
                    new PropertyCategory<ColumnId>
                    {
                        Name = LocalizedTexts.LocalizedText08(),
                        Childs = new List<ColumnId>
                        {
                            ColumnId.Column01,
                            ColumnId.Column06,
                            ColumnId.Column08,
                            ColumnId.Column10,
                            ColumnId.Column07,
                            ColumnId.Column09,
                            ColumnId.Column11,
                            ColumnId.Column18,
                            ColumnId.Column47,
                            ColumnId.Column48
                        }
                    },
                    new PropertyCategory<ColumnId>
                    {
                        Name = LocalizedTexts.LocalizedText06(),
                        Childs = new List<ColumnId>
                        {
                            ColumnId.Column16,
                            ColumnId.Column17,
                            ColumnId.Column39,
                            ColumnId.Column43,
                            ColumnId.Column44,
                            ColumnId.Column45,
                            ColumnId.Column50
                        }
                    },
                    new PropertyCategory<ColumnId>
                    {
                        Name = LocalizedTexts.LocalizedText10(),
                        Childs = new List<ColumnId>
                        {
                            ColumnId.Column12,
                            ColumnId.Column13,
                            ColumnId.Column14,
                            ColumnId.Column25,
                            ColumnId.Column26,
                            ColumnId.Column27,
                            ColumnId.Column28,
                            ColumnId.Column49
                        }
                    },
                    new PropertyCategory<ColumnId>
                    {
                        Name = LocalizedTexts.LocalizedText07(),
                        Childs = new List<ColumnId>
                        {
                            ColumnId.Column32,
                            ColumnId.Column36,
                            ColumnId.Column37,
                            ColumnId.Column34,
                            ColumnId.Column35,
                            ColumnId.Column33,
                            ColumnId.Column38,
                            ColumnId.Column31
                        }
                    },
                    new PropertyCategory<ColumnId>
                    {
                        Name = LocalizedTexts.LocalizedText05(),
                        Childs = new List<ColumnId>
                        {
                            ColumnId.Column40,
                            ColumnId.Column41,
                            ColumnId.Column42
                        },
                        Tag = (UserPermissions)85
                    }
                }
            };
            // Maps each column id to its label text; all 51 ids from Column00 to Column50 have one
            // entry. Column00's label is decoded from a resource, ids up to Column30 plus Column32
            // and Column46 pass through NormalizeText, and the others have HTML tags stripped from
            // their localized text. Adding a new column id means adding an entry here, or lookups
            // by that id will fail.
            KeyLabels = new Dictionary<ColumnId, string>
            {
                {
                    ColumnId.Column00,
                    global::Support.SettingsForm.DecodeString(124039472, 9L, 2)
                },
                {
                    ColumnId.Column01,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText66(), 881, 892)
                },
                {
                    ColumnId.Column02,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText32(), 923, 918)
                },
                {
                    ColumnId.Column03,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText64(), 94, 83)
                },
                {
                    ColumnId.Column04,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText40(), 700, 689)
                },
                {
                    ColumnId.Column05,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText33(), 792, 789)
                },
                {
                    ColumnId.Column06,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText22(), 836, 841)
                },
                {
                    ColumnId.Column07,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText24(), 503, 506)
                },
                {
                    ColumnId.Column08,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText18(), 198, 203)
                },
                {
                    ColumnId.Column09,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText19(), 427, 422)
                },
                {
                    ColumnId.Column10,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText91(), 842, 839)
                },
                {
                    ColumnId.Column11,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText68(), 925, 912)
                },
                {
                    ColumnId.Column12,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText20(), 1009, 1020)
                },
                {
                    ColumnId.Column13,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText44(), 970, 967)
                },
                {
                    ColumnId.Column14,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText43(), 838, 843)
                },
                {
                    ColumnId.Column15,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText41(), 267, 262)
                },
                {
                    ColumnId.Column16,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText67(), 560, 573)
                },
                {
                    ColumnId.Column17,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText21(), 425, 420)
                },
                {
                    ColumnId.Column18,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText27(), 473, 468)
                },
                {
                    ColumnId.Column19,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText63(), 291, 302)
                },
                {
                    ColumnId.Column20,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText59(), 264, 261)
                },
                {
                    ColumnId.Column21,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText39(), 1016, 1013)
                },
                {
                    ColumnId.Column22,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText26(), 695, 698)
                },
                {
                    ColumnId.Column23,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText31(), 818, 831)
                },
                {
                    ColumnId.Column24,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText60(), 783, 770)
                },
                {
                    ColumnId.Column46,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText36(), 30, 19)
                },
                {
                    ColumnId.Column25,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText65(), 668, 657)
                },
                {
                    ColumnId.Column26,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText62(), 958, 947)
                },
                {
                    ColumnId.Column27,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText69(), 785, 796)
                },
                {
                    ColumnId.Column28,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText70(), 234, 231)
                },
                {
                    ColumnId.Column29,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText42(), 647, 650)
                },
                {
                    ColumnId.Column30,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText37(), 319, 306)
                },
                {
                    ColumnId.Column32,
                    AppResources.NormalizeText(LocalizedTexts.LocalizedText45(), 28, 17)
                },
                {
                    ColumnId.Column31,
                    LocalizedTexts.LocalizedText58().StripHTMLTags()
                },
                {
                    ColumnId.Column33,
                    LocalizedTexts.LocalizedText54().StripHTMLTags()
                },
                {
                    ColumnId.Column34,
                    LocalizedTexts.LocalizedText50().StripHTMLTags()
                },
                {
                    ColumnId.Column35,
                    LocalizedTexts.LocalizedText52().StripHTMLTags()
                },
                {
                    ColumnId.Column36,
                    LocalizedTexts.LocalizedText46().StripHTMLTags()
                },
                {
                    ColumnId.Column37,
                    LocalizedTexts.LocalizedText48().StripHTMLTags()
                },
                {
                    ColumnId.Column38,
                    LocalizedTexts.LocalizedText56().StripHTMLTags()
                },
                {
                    ColumnId.Column39,
                    LocalizedTexts.LocalizedText35().StripHTMLTags()
                },
                {
                    ColumnId.Column40,
                    LocalizedTexts.LocalizedText23().StripHTMLTags()
                },
                {
                    ColumnId.Column41,
                    LocalizedTexts.LocalizedText38().StripHTMLTags()
                },
                {
                    ColumnId.Column42,
                    LocalizedTexts.LocalizedText92().StripHTMLTags()
                },
                {
                    ColumnId.Column43,
                    LocalizedTexts.LocalizedText29().StripHTMLTags()
                },
                {
                    ColumnId.Column44,
                    LocalizedTexts.LocalizedText28().StripHTMLTags()
                },
                {
                    ColumnId.Column45,
                    LocalizedTexts.LocalizedText30().StripHTMLTags()
                },
                {
                    ColumnId.Column47,
                    LocalizedTexts.LocalizedText71().StripHTMLTags()
                },
                {
                    ColumnId.Column48,
                    LocalizedTexts.LocalizedText25().StripHTMLTags()
                },
                {
                    ColumnId.Column49,
                    LocalizedTexts.LocalizedText34().StripHTMLTags()
                },
                {
                    ColumnId.Column50,
                    LocalizedTexts.LocalizedText61().StripHTMLTags()
                }
            };
            // A single shared style object. Any cell or column that is given it references the
            // same instance, so changing its properties at run time changes every user of it.
            cellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            // Starts empty, unlike KeyLabels. A lookup before anything has been added finds no
            // titles.
            columnTitles = new Dictionary<ColumnId, string>();
        }
        /// <summary>
        /// Ignores both the sender and the event data. It only re-raises the change through
        /// FireOnOrderManagerUIChanged, so subscribers of that method see every order-manager
        /// change.
        /// </summary>
        private void HandleOrderManagerChanged(object e, EventArgs m)
        {
            FireOnOrderManagerUIChanged();
        }
        /// <summary>
        /// Reads Expanded from the panel itself rather than from the event data. This keeps the
        /// splitter visible exactly while expandablePanelMain is expanded and hidden while it is
        /// collapsed.
        /// </summary>
        private void HandleSplitterExpanded(object e, DevComponents.DotNetBar.ExpandedChangeEventArgs m)
        {
            this.splitter.Visible = this.expandablePanelMain.Expanded;
        }
        /// <summary>
        /// Recomputes the column widths of symbolGrid's primary grid, passing this control's Font
        /// so the measured text matches what the grid draws. The sender and event data are unused.
        /// </summary>
        private void HandleGridAutoSize(object e, EventArgs m)
        {
            beeUI.GridStyle.AutoSizeColumns(this.symbolGrid.PrimaryGrid, this.Font);
        }
        private void ApplyColumnHeaderStyle(GridColumn e, Color m, Color @as)
        {
            if (e == null)
            {
                return;
            }
            // The checked branch sets only Color1 and the text colour and leaves Color2 untouched.
            // Whatever second colour the header already had, for example the grid default copied
            // by an earlier unchecked call, stays in place.
            if (this.addButton.Checked)
            {
                e.HeaderStyles.Default.Background.Color1 = m;
                e.HeaderStyles.Default.TextColor = @as;
                return;
            }
            // A column attached to a SuperGrid copies both gradient colours and the text colour
            // from that grid's default header style. A detached column has no grid to copy from,
            // so it gets a fixed gradient from RGB 88,88,88 to 55,55,55 with white text.
            if (e.SuperGrid != null)
            {
                e.HeaderStyles.Default.Background.Color1 = e.SuperGrid.DefaultVisualStyles.HeaderStyles.Default.Background.Color1;
                e.HeaderStyles.Default.Background.Color2 = e.SuperGrid.DefaultVisualStyles.HeaderStyles.Default.Background.Color2;
                e.HeaderStyles.Default.TextColor = e.SuperGrid.DefaultVisualStyles.HeaderStyles.Default.TextColor;
            }
            else
            {
                e.HeaderStyles.Default.Background.Color1 = Color.FromArgb(88, 88, 88);
                e.HeaderStyles.Default.Background.Color2 = Color.FromArgb(55, 55, 55);
                e.HeaderStyles.Default.TextColor = Color.White;
            }
        }
        /// <summary>
        /// Pairs a display name with a data feed. ToString returns Name, so list controls such as a
        /// ComboBox that show items through ToString display the name while the selected item still
        /// carries its Feed. A null Name gives a null ToString result.
        /// </summary>
        private sealed class AccountItem
        {
            public string Name;
            public IDataFeed Feed;
            public override string ToString()
            {
                return Name;
            }
        }
        private sealed partial class ColumnDictionary : Dictionary<int, DataManagerUIColumn>
        {
            public ColumnDictionary()
            {
            }
            /// <summary>
            /// Copies all entries from e through the base Dictionary constructor, so later adds and
            /// removes on either dictionary do not affect the other. Passing a null e throws
            /// ArgumentNullException, which is standard Dictionary behaviour.
            /// </summary>
            public ColumnDictionary(IDictionary<int, DataManagerUIColumn> e) : base(e)
            {
            }
        }
    }
}
