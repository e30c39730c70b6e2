/*
 * Sets up column metadata and colours shared by every watchlist grid of this type, and releases
 * one grid's resources when it is disposed. The static constructor runs once. It builds a tree of
 * column categories and a title for each column id, creates the shared collections and cell style,
 * and picks highlight colours from the current canvas brightness. It then calls
 * RegisterColumnGetters and InitializeParameterLabels. Dispose removes the instance from the
 * shared set of open grids under a lock, disposes the shared timer when the last grid closes, and
 * clears this grid's tooltip image, open forms and selection state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Support;

namespace dalmeRel;

public partial class DataManagerUIVirtual : ctlWatchlist
{
	/// <summary>
	/// Cast to UserPermissions and stored as the Tag of the last column category (Column40 to
	/// Column42), which marks that group apart from the other five, whose Tag is left unset.
	/// </summary>
	private const int RestrictedColumnsPermission = 85;

	/// <summary>
	/// Runs once per application domain, before first use of the type. If any step here throws, the
	/// type cannot be initialized and every later use of the class fails, so the initializers below
	/// must not fail.
	/// </summary>
	[SecuritySafeCritical]
	static DataManagerUIVirtual()
	{
		// Called before any of the resource lookups below.
		ChartSelectionForm.HookResourceResolver();

		// The root category has no columns of its own (Childs is null) and six sub-categories.
		// Each sub-category lists the column ids shown under it, in display order, and no id
		// appears in more than one group.
		ColumnCategories = new PropertyCategory<ColumnId>
		{
			Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ChartGroupFilter), 4, 1935497938),
			Childs = null,
			SubItems = new List<PropertyCategory<ColumnId>>
			{
				new PropertyCategory<ColumnId>
				{
					// Each category name is read from resources, so it follows the resource lookup
					// in effect when the type initializes.
					Name = dalmeRel.Resources.DataManagerUI2.LocalizedText09(),
					Childs = new List<ColumnId>
					{
						ColumnId.Column2, ColumnId.Column3, ColumnId.Column5, ColumnId.Column15, ColumnId.Column19,
						ColumnId.Column20, ColumnId.Column21, ColumnId.Column22, ColumnId.Column23, ColumnId.Column24,
						ColumnId.Column46, ColumnId.Column29, ColumnId.Column30
					}
				},
				new PropertyCategory<ColumnId>
				{
					Name = dalmeRel.Resources.DataManagerUI2.LocalizedText08(),
					Childs = new List<ColumnId>
					{
						ColumnId.Column1, ColumnId.Column6, ColumnId.Column8, ColumnId.Column10, ColumnId.Column7,
						ColumnId.Column9, ColumnId.Column11, ColumnId.Column18, ColumnId.Column47, ColumnId.Column48
					}
				},
				new PropertyCategory<ColumnId>
				{
					Name = dalmeRel.Resources.DataManagerUI2.LocalizedText06(),
					Childs = new List<ColumnId>
					{
						ColumnId.Column16, ColumnId.Column17, ColumnId.Column39, ColumnId.Column43, ColumnId.Column44,
						ColumnId.Column45
					}
				},
				new PropertyCategory<ColumnId>
				{
					Name = dalmeRel.Resources.DataManagerUI2.LocalizedText10(),
					Childs = new List<ColumnId>
					{
						ColumnId.Column12, ColumnId.Column13, ColumnId.Column14, ColumnId.Column25, ColumnId.Column26,
						ColumnId.Column27, ColumnId.Column28
					}
				},
				new PropertyCategory<ColumnId>
				{
					Name = dalmeRel.Resources.DataManagerUI2.LocalizedText07(),
					Childs = new List<ColumnId>
					{
						ColumnId.Column32, ColumnId.Column36, ColumnId.Column37, ColumnId.Column34, ColumnId.Column35,
						ColumnId.Column33, ColumnId.Column38, ColumnId.Column31
					}
				},
				new PropertyCategory<ColumnId>
				{
					Name = dalmeRel.Resources.DataManagerUI2.LocalizedText05(),
					Childs = new List<ColumnId>
					{
						ColumnId.Column40, ColumnId.Column41, ColumnId.Column42
					},
					Tag = (UserPermissions)RestrictedColumnsPermission
				}
			}
		};

		// A collection initializer calls Add for each pair, so a repeated ColumnId would throw
		// while the type initializes. Each id therefore appears once. Titles from Column1 to
		// Column34 pass through NormalizeText with their own argument pairs, and Column35 onward
		// only have HTML tags stripped.
		columnTitles = new Dictionary<ColumnId, string>
		{
			{ ColumnId.Column1, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText66(), 924, 913) },
			{ ColumnId.Column2, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText32(), 28, 17) },
			{ ColumnId.Column3, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText64(), 492, 481) },
			{ ColumnId.Column4, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText40(), 375, 378) },
			{ ColumnId.Column5, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText33(), 369, 380) },
			{ ColumnId.Column6, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText22(), 799, 786) },
			{ ColumnId.Column7, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText24(), 170, 167) },
			{ ColumnId.Column8, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText18(), 991, 978) },
			{ ColumnId.Column9, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText19(), 639, 626) },
			{ ColumnId.Column10, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.ColumnTitleText10(), 419, 430) },
			{ ColumnId.Column11, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText68(), 93, 80) },
			{ ColumnId.Column47, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText71(), 110, 99) },
			{ ColumnId.Column12, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText20(), 701, 688) },
			{ ColumnId.Column13, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText44(), 672, 685) },
			{ ColumnId.Column14, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText43(), 697, 692) },
			{ ColumnId.Column15, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText41(), 709, 712) },
			{ ColumnId.Column16, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText67(), 276, 281) },
			{ ColumnId.Column17, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText21(), 764, 753) },
			{ ColumnId.Column18, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText27(), 764, 753) },
			{ ColumnId.Column19, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText63(), 509, 496) },
			{ ColumnId.Column20, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText59(), 851, 862) },
			{ ColumnId.Column21, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText39(), 559, 546) },
			{ ColumnId.Column22, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText26(), 829, 816) },
			{ ColumnId.Column23, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText31(), 489, 484) },
			{ ColumnId.Column24, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText60(), 485, 488) },
			{ ColumnId.Column46, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText36(), 574, 563) },
			{ ColumnId.Column25, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText65(), 229, 232) },
			{ ColumnId.Column26, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText62(), 402, 415) },
			{ ColumnId.Column27, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText69(), 958, 947) },
			{ ColumnId.Column28, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText70(), 628, 633) },
			{ ColumnId.Column29, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText42(), 691, 702) },
			{ ColumnId.Column30, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText37(), 709, 712) },
			{ ColumnId.Column32, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText45(), 917, 920) },
			{ ColumnId.Column31, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText58(), 647, 650) },
			{ ColumnId.Column33, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText54(), 753, 764) },
			{ ColumnId.Column34, dalmeRel.Properties.Resources.NormalizeText<string>(dalmeRel.Resources.DataManagerUI2.LocalizedText50(), 467, 478) },
			{ ColumnId.Column35, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText52()) },
			{ ColumnId.Column36, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText46()) },
			{ ColumnId.Column37, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText48()) },
			{ ColumnId.Column38, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText56()) },
			{ ColumnId.Column39, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText35()) },
			{ ColumnId.Column40, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText23()) },
			{ ColumnId.Column41, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText38()) },
			{ ColumnId.Column42, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.ColumnTitleText42()) },
			{ ColumnId.Column43, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText29()) },
			{ ColumnId.Column44, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText28()) },
			{ ColumnId.Column45, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText30()) },
			{ ColumnId.Column48, calneVo.Extensions.StripHTMLTags(dalmeRel.Resources.DataManagerUI2.LocalizedText25()) }
		};

		// All of these are static and shared by every open grid. The set tracks live instances so
		// Dispose can tell when the last one closes.
		openInstances = new HashSet<DataManagerUIVirtual>();
		// Created empty here; nothing in this constructor adds labels before
		// InitializeParameterLabels runs.
		columnLabels = new Dictionary<ColumnId, string>();
		// One style object shared by all grids that use it, so changing it affects every instance.
		cellStyle = new DataGridViewCellStyle
		{
			Alignment = DataGridViewContentAlignment.MiddleRight
		};
		// Created empty here, before RegisterColumnGetters runs at the end of the constructor.
		columnValueGetters = new Dictionary<ColumnId, Func<WatchlistItem, object>>();

		// Colours are derived once from the style in force at type initialization, so a later
		// theme change does not update them.
		MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
		// Canvas luminance is compared against 127, the midpoint of the 0 to 255 range.
		int luminance = calneVo.Extensions.Luminance(colorParameters.CanvasColor);
		// A light canvas gets the darker pair. For example, luminance 200 gives Green and Red,
		// while luminance 40 gives PaleGreen and Coral.
		highlightColor = luminance > 127 ? Color.Green : Color.PaleGreen;
		highlightColor2 = luminance > 127 ? Color.Red : Color.Coral;
		// Neutral and alert colours come from InverseBW applied to the two highlight colours, so
		// they follow the same light or dark choice.
		NeutralColor = calneVo.Extensions.InverseBW(highlightColor);
		AlertColor = calneVo.Extensions.InverseBW(highlightColor2);
		// Called last, after every collection above exists, so these calls find them non-null.
		RegisterColumnGetters();
		InitializeParameterLabels();
	}

	/// <summary>
	/// Managed cleanup runs only when disposing is true. The base Dispose always runs last, after
	/// this grid's own state is released.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Records whether the lock was taken, so the finally block releases it only when it
			// was acquired.
			bool flag = false;
			try
			{
				// Guards the shared set, since several grids may be opened or closed at the same
				// time.
				dalmeRel.Resources.frmWatchlistMoneyManagement.LockObject<object>(openInstances, ref flag, 5, 2);
				openInstances.Remove(this);
				// The timer is shared, so it is disposed only when this was the last open
				// instance. Setting it to null means a repeat pass finds nothing left to dispose.
				if (openInstances.Count == 0)
				{
					if (refreshTimer4 != null)
					{
						refreshTimer4.Dispose();
					}
					refreshTimer4 = null;
				}
			}
			finally
			{
				if (flag)
				{
					dalmeRel.Resources.DataManagerUI2.ReleaseMonitor<object>(openInstances, 290, 365);
				}
			}
			ClearGrid();
			ResetOrders(this, false);
			// Looks up the tooltip attached to the main grid. A body image is disposed only if one
			// is present.
			object obj = dalmeRel.Resources.ctlChart.GetSuperTooltipInfo<IComponent, SuperTooltip>(tooltip, gridHost.MainGrid, '\u009c', 223);
			if (obj is SuperTooltipInfo tooltipInfo && dalmeRel.Resources.DataManagerUI2.GetTooltipBodyImage<SuperTooltipInfo>(tooltipInfo, 1, 2) != null)
			{
				// The image is disposed and then detached, so the tooltip no longer refers to a
				// disposed image.
				dalmeRel.Resources.frmWatchlistMoneyManagement.DisposeImage<Image>(dalmeRel.Resources.DataManagerUI2.GetTooltipBodyImage<SuperTooltipInfo>(tooltipInfo, 913, 914), 837, 819);
				ControlHelpers.SetTooltipBodyImage<Image, SuperTooltipInfo>(tooltipInfo, null, '\u020e', '\u0239');
			}
			// Loops over a copy of the open documents, so closing a form cannot change the list
			// being enumerated. Null entries are skipped.
			foreach (FrmBaseDOM current in new List<FrmBaseDOM>(gridHost.OpenDocuments))
			{
				if (current != null)
				{
					frmDataManagerIndicatorParameters2.CloseDomForm<FrmBaseDOM>(current, 703, 702);
				}
			}
			// The components container is disposed once and then set to null, so a second Dispose
			// call skips it.
			if (components != null)
			{
				components.Dispose();
				components = null;
			}
			// Drops this grid's selection, items, indicators, alerts and chart group. This runs
			// after the forms and tooltip above are closed, since those steps read gridHost.
			selectedItems.Clear();
			items = null;
			gridHost.ActiveIndicators.Clear();
			alertsById.Clear();
			ClearSelection();
			gridHost.ChartGroup = null;
		}
		base.Dispose(disposing);
	}
}
