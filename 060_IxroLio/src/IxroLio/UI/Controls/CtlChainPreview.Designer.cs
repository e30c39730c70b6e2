namespace IxroLio.UI.Controls
{
	public sealed partial class CtlChainPreview : AbstractPartControl
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ClearOptionCalcs();
				if (underlyingInfo.Components != null)
				{
					underlyingInfo.Components.Dispose();
					underlyingInfo.Components = null;
				}
				if (underlyingInfo.ColumnWidths != null)
				{
					underlyingInfo.ColumnWidths.Clear();
					underlyingInfo.ColumnWidths = null;
				}
				if (columnMap != null)
				{
					columnMap.Clear();
					columnMap = null;
				}
				if (TaggedValues != null)
				{
					TaggedValues.Clear();
					TaggedValues = null;
				}
				if (underlyingInfo.SelectedOptions != null)
				{
					underlyingInfo.SelectedOptions.Clear();
					underlyingInfo.SelectedOptions = null;
				}
				if (elementCache != null)
				{
					elementCache.Clear();
				}
				if (customExpiries != null)
				{
					customExpiries.Clear();
					customExpiries = null;
				}
				if (underlyingInfo.CustomSelectedStrikes != null)
				{
					underlyingInfo.CustomSelectedStrikes.Clear();
					underlyingInfo.CustomSelectedStrikes = null;
				}
				if (superGrid != null)
				{
					superGrid.PrimaryGrid.Rows.Clear();
					superGrid.PrimaryGrid.Columns.Clear();
					superGrid.Dispose();
					superGrid = null;
				}
			}
			underlyingInfo.Underlying = null;
			base.Dispose(disposing);
		}

		private void ClearOptionCalcs()
		{
			if (elementCache == null)
			{
				return;
			}
			System.Collections.Generic.Dictionary<DataFeed.OptionChainElement, ElementState> dictionary = new System.Collections.Generic.Dictionary<DataFeed.OptionChainElement, ElementState>(elementCache);
			elementCache.Clear();
			foreach (System.Collections.Generic.KeyValuePair<DataFeed.OptionChainElement, ElementState> entry in dictionary)
			{
				if (entry.Value == null)
				{
					continue;
				}
				if (entry.Value.Option2 != null)
				{
					entry.Value.Option2.Dispose();
					entry.Value.Option2 = null;
				}
			}
		}

		private void BuildGridColumns()
		{
			System.Collections.Generic.List<beeUI.GenericColumnTag> list = new System.Collections.Generic.List<beeUI.GenericColumnTag>();
			list.Add(new beeUI.GenericColumnTag
			{
				Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
				columnID = ColumnKey.Column0,
				HeaderText = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909685033, 8),
				Nome = "IL",
				RenderParams = new object[2]
				{
					imageList,
					DevComponents.DotNetBar.SuperGrid.ImageSizeMode.CenterImage
				},
				RenderType = typeof(beeUI.ImageGridCell),
				AutoSize = false,
				Width = 26
			});
			list.Add(new beeUI.GenericColumnTag
			{
				columnID = ColumnKey.Column1,
				HeaderText = "PrimaryIdentifier",
				Nome = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887351, 1, null),
				NumericFormat = "G"
			});
			list.Add(new beeUI.GenericColumnTag
			{
				columnID = ColumnKey.Column2,
				HeaderText = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246928, 8L, 9, 8),
				Nome = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285221, typeof(IxroLio.UI.Resources.ctlEditUnderlyingGeneral), null, 0),
				NumericFormat = "G"
			});
			list.Add(new beeUI.GenericColumnTag
			{
				columnID = ColumnKey.Column3,
				HeaderText = "Last",
				Nome = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887329, 5, null),
				CellType = typeof(beeUI.PriceGridCell),
				PriceGridCellSupportsNeutral = false,
				PriceGridCellDigits = 5
			});
			list.Add(new beeUI.GenericColumnTag
			{
				Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
				columnID = ColumnKey.Column4,
				HeaderText = CtlPortfolioHistoryDataChart.DecodeString(13, 23, 1119915169, 7),
				Nome = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909685027, 8),
				Width = 4,
				CellType = typeof(beeUI.ColorGridCell)
			});
			list.Add(new beeUI.GenericColumnTag
			{
				Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
				columnID = ColumnKey.Column5,
				HeaderText = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887323, 1, null),
				Nome = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909685021, 4),
				MinWidth = 120
			});
			list.Add(new beeUI.GenericColumnTag
			{
				Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
				columnID = ColumnKey.Column6,
				HeaderText = "Size B",
				Nome = "BidSize",
				Width = 4,
				CellType = typeof(beeUI.ColorGridCell)
			});
			list.Add(new beeUI.GenericColumnTag
			{
				columnID = ColumnKey.Column7,
				HeaderText = "Bid",
				Nome = "Bid",
				CellType = typeof(beeUI.PriceGridCell),
				PriceGridCellSupportsNeutral = false,
				PriceGridCellDigits = 5
			});
			list.Add(new beeUI.GenericColumnTag
			{
				columnID = ColumnKey.Column8,
				HeaderText = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246942, 9L, 4, 6),
				Nome = "Ask",
				NumericFormat = "0.#####"
			});
			list.Add(new beeUI.GenericColumnTag
			{
				columnID = ColumnKey.Column9,
				HeaderText = "Size A",
				Nome = "AskSize",
				NumericFormat = "G"
			});
			list.Add(new beeUI.GenericColumnTag
			{
				Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
				columnID = ColumnKey.Column10,
				HeaderText = "FF",
				Nome = "FF",
				RenderParams = new object[2]
				{
					imageList,
					DevComponents.DotNetBar.SuperGrid.ImageSizeMode.CenterImage
				},
				RenderType = typeof(beeUI.ImageGridCell),
				AutoSize = false,
				Width = 26
			});
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column1, "Underlying"));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column2, App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887307, 5, null)));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column3, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246894, 13L, 12, 5)));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column4, "IL"));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column5, App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351885347, 1, null)));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column7, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246905, 3L, 9, 5)));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column8, "Ask"));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column9, App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351885332, 4, null)));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column0, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246856, 7L, 0, 6)));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column10, "FF"));
			TaggedValues.Add(new System.Tuple<object, string>(ColumnKey.Column6, App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351885312, 2, null)));
			int index = 0;
			superGrid.PrimaryGrid.Columns.Clear();
			DevComponents.DotNetBar.SuperGrid.GridColumn firstColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn
			{
				DisplayIndex = index++,
				HeaderText = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285193, typeof(App.OptionStrategyEditors.UnderlyingEditorControl), null, 5),
				HeaderStyles =
				{
					Default =
					{
						TextColor = System.Drawing.Color.FromArgb(255, 223, 127)
					}
				},
				AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None,
				Width = 40,
				MinimumWidth = 40,
				ReadOnly = true,
				Tag = null
			};
			superGrid.PrimaryGrid.Columns.Add(firstColumn);
			underlyingInfo.ColumnWidths.Add(firstColumn, superGrid.PrimaryGrid.CheckBoxSize.Width);
			foreach (beeUI.GenericColumnTag item in list)
			{
				item.AutoSize = false;
				ColumnKey columnID = (ColumnKey)item.columnID;
				DevComponents.DotNetBar.SuperGrid.GridColumn column = item.GetColum();
				if (columnID == ColumnKey.Column0 || columnID == ColumnKey.Column10)
				{
					underlyingInfo.ColumnWidths.Add(column, 30);
				}
				column.DisplayIndex = index++;
				column.ToolTip = GetLabel(columnID);
				columnMap.Add(columnID, column);
				superGrid.PrimaryGrid.Columns.Add(column);
			}
			superGrid.PrimaryGrid.FrozenColumnCount = 1;
			int i = 0;
			while (i < superGrid.PrimaryGrid.FrozenColumnCount)
			{
				superGrid.PrimaryGrid.Columns[i].DisplayIndex = i;
				i++;
			}
			beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, this.Font, underlyingInfo.ColumnWidths);
		}
	}
}
