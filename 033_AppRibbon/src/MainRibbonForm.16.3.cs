/*
 * Builds a drop-down ribbon button with Open, Run and Settings items, loads its normal and hover
 * images from files under mainDir, and wires each item's Click event to one shared
 * MenuClickHandlers instance bound to the owner form. Nothing is added when the owner or the
 * container is null.
 */
using System;
using System.IO;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private static void BuildRibbonMenu(MainRibbonForm owner, DevComponents.DotNetBar.ItemContainer container, string mainDir)
        {
            var handlers = new MenuClickHandlers();
            handlers.Owner = owner;
            // Owner is tested only after it is assigned, so a null owner returns before anything
            // is built.
            if (handlers.Owner == null)
                return;

            if (container == null)
                return;

            {
                DevComponents.DotNetBar.ButtonItem mMenu = new DevComponents.DotNetBar.ButtonItem();
                mMenu.Text = RibbonIcebergStrategyGeneral.MenuCaption();
                mMenu.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                // Clicking the button expands its sub-items instead of firing its own Click.
                mMenu.AutoExpandOnClick = true;
                container.SubItems.Add(mMenu);

                // Both image paths join mainDir, a folder name and a file name, each name returned
                // by a GetString call.
                mMenu.Image = frmAbout.GetFile(Path.Combine(mainDir, frmMain.GetString('â', 869900180, 4), frmMainImages.GetString(3, 10, 323202806, 27)), true);
                mMenu.HoverImage = frmAbout.GetFile(Path.Combine(mainDir, frmMain.GetString('\u0091', 869900180, 4), RibbonWindow.GetString(typeof(RibbonIcebergStrategyMontecarlo), 2043844693, 4)), true);

                var mOpen = new DevComponents.DotNetBar.ButtonItem();
                mOpen.Text = RibbonIcebergStrategyGeneral.OpenItemCaption();

                var mRun = new DevComponents.DotNetBar.ButtonItem();
                mRun.Text = RibbonIcebergStrategyGeneral.RunItemCaption();
                // BeginGroup places a separator above Run, splitting it from Open.
                mRun.BeginGroup = true;

                var mSettings = new DevComponents.DotNetBar.ButtonItem();
                mSettings.Text = RibbonIcebergStrategyGeneral.SettingsItemCaption();

                mMenu.SubItems.Add(mOpen);
                mMenu.SubItems.Add(mRun);
                mMenu.SubItems.Add(mSettings);

                // All three handlers share the one instance, so each acts on the same Owner.
                mOpen.Click += new EventHandler(handlers.OnOpenStrategy);
                mRun.Click += new EventHandler(handlers.OnRunStrategy);
                mSettings.Click += new EventHandler(handlers.OnHedgingSettingsClick);
            }
        }
    }
}
