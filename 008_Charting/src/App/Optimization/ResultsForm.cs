/*
 * Shows key/value pairs in a read-only two-column grid that a Windows Forms timer refreshes every
 * 100 ms. The static constructor creates the holders for the form instance and for the pending
 * dictionary. On each tick the form calls Set(null) on the dictionary holder and returns early if
 * the result is null or empty. Otherwise it clears the grid and adds one row per pair in key
 * order. A quick-toolbar button toggles TopMost and swaps the button image between indexes 4 and
 * 5.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Linq;
using calneVo;
using Font = System.Drawing.Font;
using Timer = System.Windows.Forms.Timer;

namespace App.Optimization
{
	internal sealed class ResultsForm : RibbonForm
	{
		////////////////////////////////////////
		/// <summary>
		/// Holds the single ResultsForm instance.
		/// </summary>
		private static ThreadSafeObject<ResultsForm>   instance;
		private static ThreadSafeObject<Dictionary<string,string>>   vchars;


		/// <summary>
		/// Both holders start as null, so every timer tick returns early until a dictionary is
		/// supplied.
		/// </summary>
		static ResultsForm()
		{
			instance	= new ThreadSafeObject<ResultsForm>( null );
			vchars		= new ThreadSafeObject<Dictionary<string,string>>( null );
		}


		/// <summary>
		/// Constructor
		/// </summary>
		private ResultsForm()
		{
			InitializeComponent();
			// CreateControl, the CreateHandle check and the Handle read make sure the window
			// handle exists as soon as the form is constructed, before it is ever shown.
			this.CreateControl();
			
			if ( !this.IsHandleCreated )
			{
				CreateHandle();

			}

			// Gets a handle for the window. 
			// If a window does not have a window handle, this property creates a window handle before returning it.
			IntPtr ptr = this.Handle;
			
			
			
			// The icon path is Images\Chart.ico under the application base directory; if the file
			// is absent the form keeps its default icon.
			var fpath	= string.Concat( AppDomain.CurrentDomain.BaseDirectory, "Images\\", "Chart.ico" );
			
			if ( File.Exists( fpath ) )
			{
				this.Icon = new System.Drawing.Icon( fpath );
			}
			
			GridStyle.SetSuperGridStyle( this.superGrid1, this.Font ) ;
			
			this.superGrid1.PrimaryGrid.ShowRowHeaders 					= false;
			this.superGrid1.PrimaryGrid.AllowEdit 						= false;
			this.superGrid1.PrimaryGrid.ReadOnly 						= true;
		}


		private void RefreshTimer_Tick( object sender, EventArgs e )
		{
			var data = vchars.Set( null );
			// A null or empty result leaves the previous rows on screen instead of clearing the
			// grid.
			if ( data == null ) return;
			if ( data.Count < 1   ) return;
			this.superGrid1.PrimaryGrid.BeginDataUpdate();
			
			this.superGrid1.PrimaryGrid.Rows.Clear();
			
			// All rows are rebuilt on each refresh in key order. For example, {"b":"2","a":"1"}
			// shows row a, then row b.
			foreach ( var c in data.OrderBy( l => l.Key ) )
			{
				var row = new GridRow( new System.Object[ ] { c.Key , c.Value } );
				this.superGrid1.PrimaryGrid.Rows.Add( row );
			}
			
			this.superGrid1.PrimaryGrid.EndDataUpdate();
		}

		
		protected override void Dispose( bool disposing )
		{
			// The container owns the refresh timer and the image list, so disposing it also
			// disposes both of them.
			if ( disposing & ( _components != null ) ) _components.Dispose();
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            this._components 				= new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsForm));
            this.PanelMain = new DevComponents.DotNetBar.PanelEx();
            this.superGrid1 = new beeUI.beeSuperGrid();

            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();

            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.RibbonControl	 			= new DevComponents.DotNetBar.RibbonControl();

            this.RefreshTimer 				= new Timer(this._components);
            this.SmallImageList 			= new ImageList(this._components);
            this.ButtonItemTopMost 		= new DevComponents.DotNetBar.ButtonItem();

            PanelMain.SuspendLayout()											;
            this.SuspendLayout()												;
			// 
			// PanelMain
			// 
			PanelMain.CanvasColor 			= Color.Empty 									;
			PanelMain.ColorSchemeStyle 		= eDotNetBarStyle.StyleManagerControlled 		;
			PanelMain.Controls.Add(superGrid1) 												;
			PanelMain.DisabledBackColor 	= Color.Empty 									;
			PanelMain.Dock 					= DockStyle.Fill 								;
			PanelMain.Location 				= new Point( 5, 27 ) 							;
			PanelMain.Name 					= "PanelMain" 									;
			PanelMain.Size 					= new Size( 290, 271 ) 							;
			PanelMain.Style.Alignment 		= StringAlignment.Center 						;
			PanelMain.Style.BackColor1.ColorSchemePart 	= eColorSchemePart.PanelBackground 	;
			PanelMain.Style.Border 			= eBorderType.SingleLine 						;
			PanelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder 		;
			PanelMain.Style.ForeColor.ColorSchemePart 	= eColorSchemePart.PanelText 		;
			PanelMain.Style.GradientAngle 	= 90 											;
			PanelMain.TabIndex 				= 0 											;
			// 
			// superGrid1
			// 
			superGrid1.Dock 				= DockStyle.Fill 																;
			superGrid1.Location 			= new Point( 0, 0 )										    				;
			superGrid1.Name 				= "superGrid1" 																;
			superGrid1.PrimaryGrid.AllowEdit = false 																	;
			superGrid1.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill 										;
			superGrid1.PrimaryGrid.ColumnHeader.RowHeight = 40 															;
			superGrid1.PrimaryGrid.Columns.Add( this.gridColumn1 ) 														;
			superGrid1.PrimaryGrid.Columns.Add( this.gridColumn2 ) 														;
			superGrid1.PrimaryGrid.Footer.RowHeight = 40 																;
			superGrid1.PrimaryGrid.Footer.Visible = false 																;
			superGrid1.PrimaryGrid.RowHeaderIndexOffset = 1 															;
			superGrid1.PrimaryGrid.RowHeaderWidth = 40 																	;
			superGrid1.Size 				= new Size( 290, 271 ) 												;
			superGrid1.TabIndex 			= 0 																		;
			superGrid1.Text 				= "superGrid1" 																;
			// 
			// gridColumn1
			// 
			this.gridColumn1.AllowEdit 			= false 																;
			this.gridColumn1.AutoSizeMode 		= ColumnAutoSizeMode.Fill 												;
			this.gridColumn1.HeaderText 		= "Key" 																;
			this.gridColumn1.Name 				= "gridColumn1" 														;
			this.gridColumn1.ReadOnly 			= true 																;
			// 
			// gridColumn2
			// 
			this.gridColumn2.AllowEdit 			= false 																;
			this.gridColumn2.AutoSizeMode 		= ColumnAutoSizeMode.ColumnHeader 										;
			this.gridColumn2.HeaderText 		= "Value" 																;
			this.gridColumn2.Name 				= "gridColumn2" 														;
			this.gridColumn2.ReadOnly 			= true 																;
			// 
			// RefreshTimer
			// 
			this.RefreshTimer.Enabled 			= true;
			this.RefreshTimer.Interval 			= 100;
			this.RefreshTimer.Tick 				+= this.RefreshTimer_Tick;
			// 
			// RibbonControl
			// 
			this.RibbonControl.BackColor 			= System.Drawing.SystemColors.Control;
			this.RibbonControl.BackgroundStyle.CornerType = eCornerType.Square;
			this.RibbonControl.CanCustomize 		= false;
			this.RibbonControl.CaptionVisible 		= true;
			this.RibbonControl.Dock 				= DockStyle.Top;
			this.RibbonControl.ForeColor 			= Color.Black;
			this.RibbonControl.Images 				= this.SmallImageList;
			this.RibbonControl.ImagesLarge 			= this.SmallImageList;
			this.RibbonControl.ImagesMedium 		= this.SmallImageList;
			this.RibbonControl.KeyTipsFont 			= new Font( "Tahoma", 7F );
			this.RibbonControl.Location 			= new Point( 5, 1 );
			this.RibbonControl.Name 				= "RibbonControl";
			this.RibbonControl.Padding 				= new Padding( 0, 0, 0, 3 );
			this.RibbonControl.QuickToolbarItems.AddRange( new DevComponents.DotNetBar.BaseItem[ ] { this.ButtonItemTopMost } );
			this.RibbonControl.Size 				= new System.Drawing.Size( 290, 26 );
			this.RibbonControl.Style 				= eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.RibbonControl.SystemText.MaximizeRibbonText = ((string)(resources.GetObject("MaximizeRibbonText")));
			this.RibbonControl.SystemText.MinimizeRibbonText = ((string)(resources.GetObject("MinimizeRibbonText")));
			this.RibbonControl.SystemText.QatAddItemText = ((string)(resources.GetObject("QatAddItemText")));
			this.RibbonControl.SystemText.QatCustomizeMenuLabel = ((string)(resources.GetObject("QatCustomizeMenuLabel")));
			this.RibbonControl.SystemText.QatCustomizeText = ((string)(resources.GetObject("QatCustomizeText")));
			this.RibbonControl.SystemText.QatDialogAddButton = ((string)(resources.GetObject("QatDialogAddButton")));
			this.RibbonControl.SystemText.QatDialogCancelButton = ((string)(resources.GetObject("QatDialogCancelButton")));
			this.RibbonControl.SystemText.QatDialogCaption = ((string)(resources.GetObject("QatDialogCaption")));
			this.RibbonControl.SystemText.QatDialogCategoriesLabel = ((string)(resources.GetObject("QatDialogCategoriesLabel")));
			this.RibbonControl.SystemText.QatDialogOkButton = ((string)(resources.GetObject("QatDialogOkButton")));
			this.RibbonControl.SystemText.QatDialogPlacementCheckbox = ((string)(resources.GetObject("QatDialogPlacementCheckbox")));
			this.RibbonControl.SystemText.QatDialogRemoveButton = ((string)(resources.GetObject("QatDialogRemoveButton")));
			this.RibbonControl.SystemText.QatPlaceAboveRibbonText = ((string)(resources.GetObject("QatPlaceAboveRibbonText")));
			this.RibbonControl.SystemText.QatPlaceBelowRibbonText = ((string)(resources.GetObject("QatPlaceBelowRibbonText")));
			this.RibbonControl.SystemText.QatRemoveItemText = ((string)(resources.GetObject("QatRemoveItemText")));
			this.RibbonControl.TabGroupHeight = 14;
			this.RibbonControl.TabIndex = 4;
			this.RibbonControl.Text = "RibbonControl";
			// 
			// SmallImageList
			// 
			this.SmallImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)(resources.GetObject( "SmallImageList.ImageStream" ) ) );
			this.SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.SmallImageList.Images.SetKeyName(0, "Add16.ico");
			this.SmallImageList.Images.SetKeyName(1, "AddTable16.ico");
			this.SmallImageList.Images.SetKeyName(2, "Delete16.ico");
			this.SmallImageList.Images.SetKeyName(3, "EditTable16.ico");
			this.SmallImageList.Images.SetKeyName(4, "Redo16.ico");
			this.SmallImageList.Images.SetKeyName(5, "Undo16.ico");
			// 
			// ButtonItemTopMost
			// 
			this.ButtonItemTopMost.ButtonStyle 				= eButtonStyle.ImageAndText;
			this.ButtonItemTopMost.CanCustomize 				= false;
			this.ButtonItemTopMost.ImageIndex 				= 4;
			this.ButtonItemTopMost.Name 						= "ButtonItemTopMost";
			this.ButtonItemTopMost.SymbolColor 				= Color.OrangeRed;
			this.ButtonItemTopMost.SymbolSize 				= 14F;
			this.ButtonItemTopMost.Tooltip 					= "Stay on top";
			this.ButtonItemTopMost.Click 					+= ButtonItemTopMost_Click;
			// 
			// ResultsForm
			// 
			this.AutoScaleDimensions 							= new System.Drawing.SizeF( 7F, 14F )  ;
			this.AutoScaleMode 								= AutoScaleMode.Font ;
			this.ClientSize 									= new System.Drawing.Size( 300, 300 ) 		;
			this.Controls.Add(this.PanelMain)													;
			this.Controls.Add(this.RibbonControl)												;
			this.Font 										= new System.Drawing.Font( "Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ))) ;
			this.Name 										= "ResultsForm" 												;
			this.StartPosition 								= System.Windows.Forms.FormStartPosition.CenterScreen ;
			this.Text 										= "Results"											;
			PanelMain.ResumeLayout( false 															 );
			base.ResumeLayout( false )															 ;
		}



		private void ButtonItemTopMost_Click( Object sender, EventArgs e )
		{
			this.TopMost 						= !this.TopMost           					;
			// Image 5 (Undo16) shows that stay-on-top is on, and image 4 (Redo16) that it is off.
			this.ButtonItemTopMost.ImageIndex 	= this.TopMost ? 5 : 4      				;
		}

		private System.ComponentModel.IContainer _components;
		private DevComponents.DotNetBar.PanelEx PanelMain															;
		private beeSuperGrid superGrid1																				;
		private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1											;
		private DevComponents.DotNetBar.RibbonControl RibbonControl													;
		private DevComponents.DotNetBar.ButtonItem ButtonItemTopMost												;
		private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2											;
		private Timer RefreshTimer																					;
		private ImageList SmallImageList																			;

		/// <summary>
		/// A type callers pass only as a string-decoder key.
		/// </summary>
		internal sealed class StaticHolder
		{
		}
	}
}
