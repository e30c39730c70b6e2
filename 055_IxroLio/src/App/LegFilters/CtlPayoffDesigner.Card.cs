/*
 * Shows progress for a search leg in a form and relays the outcome. The constructor builds the
 * panel and progress control on the model, loads an icon from the app directory if the file
 * exists, and wires the progress control's Finished and Cancelled events. It then hands over the
 * leg. Either outcome is re-raised with this form as sender, and then the form closes.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using ResourceCatalog = IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ResourceCatalog;
using ResultsListModel = IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ResourceCatalog.ResultsListModel;

namespace App.LegFilters {
   internal sealed class ResultsPreviewForm : DevComponents.DotNetBar.Metro.MetroForm {
      private EventHandler finished;
      public event EventHandler Finished { add { lock ( this ) { this.finished += value; } } remove { lock ( this ) { this.finished -= value; } } }
      /// <summary>
      /// Cancelled subscribers are kept in the model's Cancelled delegate, not on the form. Both
      /// event accessors lock on the form instance.
      /// </summary>
      public event EventHandler Cancelled { add { lock ( this ) { this.cl.Cancelled += value; } } remove { lock ( this ) { this.cl.Cancelled -= value; } } }
      private ResultsListModel cl;

      public ResultsPreviewForm( IxroLio.Search.Engine.SearchLeg leg ) {
         // The model must exist before InitializeComponent runs, because that method stores the
         // progress control and panel on it.
         this.cl = new ResultsListModel();
         this.InitializeComponent();
         var iconPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, SortOrderForm.LookupString( 958081787, null, 7, 19 ), LegFiltersPanel.GetString( 2027416415, 5, typeof( CtlPayoffResultPreview ), '{' ) );
         if ( File.Exists( iconPath ) ) this.Icon = new System.Drawing.Icon( iconPath );
         this.cl.Progress.Finished += this.OnFinished;
         this.cl.Progress.Cancelled += this.OnCancelled;
         this.cl.Progress.Leg = leg;
      }
      protected override void Dispose( bool disposing ) {
         if ( disposing ) {
            if ( this.cl.Components != null ) {
               this.cl.Components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent() {
         ComponentResourceManager resources = new ComponentResourceManager( typeof( ResultsPreviewForm ) );
         this.cl.Progress = new ProgressControl();
         this.cl.Panel = new PanelEx();
         this.cl.Panel.SuspendLayout();
         this.SuspendLayout();
         resources.ApplyResources( this.cl.Progress, CtlSearchInProgress.GetString( 835516686, 11L, 0, 4 ) );
         this.cl.Progress.Name = CtlSearchInProgress.GetString( 835516681, 0L, 9, 3 );
         resources.ApplyResources( this.cl.Panel, SearchFilterForm.ResolveString( 973775451, 4, 0, 8 ) );
         this.cl.Panel.CanvasColor = Color.Empty;
         this.cl.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
         this.cl.Panel.Controls.Add( this.cl.Progress );
         this.cl.Panel.DisabledBackColor = Color.Empty;
         this.cl.Panel.Name = SearchFilterForm.ResolveString( 973775444, 4, 13, 7 );
         this.cl.Panel.Style.Alignment = StringAlignment.Center;
         this.cl.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
         this.cl.Panel.Style.Border = eBorderType.SingleLine;
         this.cl.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
         this.cl.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
         this.cl.Panel.Style.GradientAngle = 90;
         resources.ApplyResources( this, ResourceCatalog.GetString( 1428831810, null, typeof( LegFiltersPanel.MoneynessHandlers ), 5 ) );
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add( this.cl.Panel );
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = LegFiltersPanel.GetString( 2027416339, 2, typeof( ComboDrawing ), '\u0090' );
         this.cl.Panel.ResumeLayout( false );
         this.ResumeLayout( false );
      }

      private void OnFinished( object sender, EventArgs e ) {
         // Copying the delegate first stops a concurrent unsubscribe from nulling it between the
         // check and the call.
         var handler = this.finished;
         if ( handler != null ) {
            handler( this, EventArgs.Empty );
         }
         // The form closes whether or not anyone subscribed.
         this.Close();
      }
      private void OnCancelled( object sender, EventArgs e ) {
         var handler = this.cl.Cancelled;
         if ( handler != null ) {
            handler( this, EventArgs.Empty );
         }
         this.Close();
      }
   }
}
