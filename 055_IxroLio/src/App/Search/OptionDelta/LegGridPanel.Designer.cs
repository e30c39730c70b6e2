#pragma warning disable 1591
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using zalneBex;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Resources;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Search.OptionDelta
{
	internal sealed partial class LegGridPanel : UserControl
	{
		private void PopulateRow( GridRow row, SearchLeg newLeg )
		{
			if( row == null )
				return;

			if( newLeg == null )
				return;

			foreach( GridColumn column in grid.PrimaryGrid.Columns )
			{
				if( column == null )
					continue;

				if( !column.Visible )
					continue;

				GridCell colcell = row.Cells[ column ];
				if( colcell == null )
					continue;

				GenericColumnTag tag = column.Tag as GenericColumnTag;
				if( tag == null )
					continue;

				switch( (ColumnId)tag.columnID )
				{
					case ColumnId.GridId:
						(colcell).Value = newLeg.ToString();
						break;

					case ColumnId.LegIndex:
						(colcell).Value = newLeg.LegIndex;
						break;

					case ColumnId.LegName:
						(colcell).Value = newLeg.LegTypeString;
						break;

					case ColumnId.Quantity:
						(colcell).Value = newLeg.BaseQuantity;
						break;

					default:
						break;
				}
			}
		}

		private void RaiseNameChanged( object sender, EventArgs e )
		{
			if( strategy == null )
				return;

			strategy.Name = bindings.NameTextBox.Text;

			bindings.ParametersChanged?.Invoke( this, strategy.Name );
		}

		public void AddLeg()
		{
			if( strategy == null )
				return;

			if( strategy.Legs == null )
				return;

			char indicatorLetter = 'A';

			if( strategy.Legs.Count > 0 )
				indicatorLetter = (char)(strategy.Legs.Select( (x) => x.LegIndex ).Max() + 1);

			SearchLeg addLeg = new SearchLeg();
			addLeg.LegIndex = indicatorLetter;
			using ( SearchLegForm legDesign = new SearchLegForm( addLeg ) )
			{
				legDesign.CancelRequest += delegate
				{
					strategy.Legs.Add( addLeg );
					RefreshResults();
				};
				legDesign.ShowDialog();
			}
		}

		public void CloneLeg()
		{
			if( strategy == null )
				return;

			if( strategy.Legs == null )
				return;

			SearchLeg selectedLeg = FindSelectedLeg();
			if( selectedLeg == null )
				return;

			SearchLeg uleg = new SearchLeg( selectedLeg );
			using ( SearchLegForm legDesign = new SearchLegForm( uleg ) )
			{
				legDesign.CancelRequest += delegate
				{
					int position = strategy.Legs.IndexOf( selectedLeg );
					if( position >= 0 )
						strategy.Legs[ position ] = uleg;
					RefreshResults();
				};
				legDesign.ShowDialog();
			}
		}

		public void RebuildLegs()
		{
			if( strategy == null )
				return;

			if( strategy.Legs == null )
				return;

			SearchLeg selectedLeg = FindSelectedLeg();
			if( selectedLeg == null )
				return;

			string legName = selectedLeg.ToString().Trim();

			int answer = TaskDialogHelper.Show(
				SearchUI.RemoveLegTitle,
				string.Format( SearchUI.RemoveLegQuestion, legName ),
				new string[] { string.Format( SearchUI.RemoveLegCommand, legName ), SearchUI.KeepLegCommand },
				null,
				SortOrderForm.DecodeLookupString( 1347806586, 'Þ', 6, 18 ),
				SortOrderForm.DecodeLookupString( 1347806586, '\u009D', 6, 16 ),
				false,
				SortOrderForm.DecodeLookupString( 1347806587, 'ý', 7, 9 ) );

			if( answer != 100 )
				return;

			try
			{
				strategy.Legs.Remove( selectedLeg );

				Dictionary<char, char> mapLegIndex = new Dictionary<char, char>();
				foreach ( SearchLeg testleg in strategy.Legs.Where( ( leg ) => leg.LegIndex > selectedLeg.LegIndex ).OrderBy( ( x ) => x.LegIndex ) )
				{
					if( testleg == null )
						continue;

					mapLegIndex.Add( testleg.LegIndex, (char)( testleg.LegIndex - 1 ) );
				}

				if( mapLegIndex.Count != 0 )
				{
					foreach( SearchLeg delLeg in strategy.Legs )
					{
						if( delLeg == null )
							continue;

						if( mapLegIndex.ContainsKey( delLeg.LegIndex ) )
							delLeg.LegIndex = mapLegIndex[ delLeg.LegIndex ];

						ResolveReferenceLeg( delLeg.StrikeFilter, mapLegIndex );
						ResolveReferenceLeg( delLeg.MoneynessFilter, mapLegIndex );
						ResolveReferenceLeg( delLeg.ExpiryFilter1, mapLegIndex );
						ResolveReferenceLeg( delLeg.ExpiryFilter2, mapLegIndex );
					}
				}
			}
			catch( Exception e )
			{
				Logger.Iceberg.Error( e );
			}
			finally
			{
				this.RefreshResults();
			}
		}

		public bool IsValid()
		{
			strategy.ErrorMessage = SearchUI.msgPleaseSelect;

			bool ok = bindings.SymbolField.ApplyEditorValues();

			return ok;
		}

		public void CommitChanges()
		{
			bindings.SymbolField.ReloadOptions();
		}
	}
}
#pragma warning restore 1591
