using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon4()
        {
            string imagesPath = OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(722, '˟'), 840, 850) as string;

            // 
            // volatilityTab
            // 
            RibbonTabItem volatilityTab = new RibbonTabItem();
            volatilityTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႼႤ();
            volatilityTab.Style = eDotNetBarStyle.OfficeMobile2014;
            ExportHost.OwnerForm = this;
            ExportHost.VolatilityTab = volatilityTab;
            RibbonPanel volatilityPanel = new RibbonPanel();
            volatilityPanel.Dock = DockStyle.Fill;
            volatilityTab.Panel = volatilityPanel;
            BuildRibbonTab(this, volatilityTab, imagesPath, true, false, false);

            // 
            // volatilityBar
            // 
            RibbonBar volatilityBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(volatilityBar, ResourceLookup.Ⴐ(4, typeof(AccountItemModel), 5, 1178898569), 937, 971);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(volatilityBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႷႨ(), 'Ĵ', 'Ũ');
            volatilityBar.ItemSpacing = 4;

            // 
            // rootContainer
            // 
            ItemContainer rootContainer = new ItemContainer();
            rootContainer.ItemSpacing = 4;

            // 
            // oscillatorContainer
            // 
            ItemContainer oscillatorContainer = new ItemContainer();
            oscillatorContainer.ItemSpacing = 1;
            oscillatorContainer.TitlePosition = eTitlePosition.Top;
            brameDor.GlobalWorkspace.ႠႠ<ItemContainer>(oscillatorContainer, true, 664, 'ʏ');
            oscillatorContainer.TitleText = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႷႷ(), brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137877902, null), 430, 'Ǿ');

            // 
            // referenceContainer
            // 
            ItemContainer referenceContainer = new ItemContainer();
            referenceContainer.ItemSpacing = 1;
            referenceContainer.TitlePosition = eTitlePosition.Top;
            brameDor.GlobalWorkspace.ႠႠ<ItemContainer>(referenceContainer, true, 488, 'ǿ');
            referenceContainer.TitleText = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႼႣ(), brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137877902, null), 898, 'ϒ');

            oscillatorContainer.TitleStyle.BackColor = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႰ(805, 801);
            oscillatorContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.BorderBottomColor = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႰ(706, 705);
            oscillatorContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            oscillatorContainer.TitleStyle.CornerType = eCornerType.Square;
            oscillatorContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            oscillatorContainer.TitleStyle.TextColor = brameDor.MainWindowWorkspace.Ⴓ(695, '˶');

            referenceContainer.TitleStyle.BackColor = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႰ(442, 446);
            referenceContainer.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.BorderBottomColor = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႰ(519, 516);
            referenceContainer.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.BorderRight = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.BorderTop = eStyleBorderType.Solid;
            referenceContainer.TitleStyle.CornerType = eCornerType.Square;
            referenceContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            referenceContainer.TitleStyle.TextColor = brameDor.MainWindowWorkspace.Ⴓ(662, '˗');

            rootContainer.SubItems.Add(oscillatorContainer);
            rootContainer.SubItems.Add(referenceContainer);
            ExportHost.VolatilityContainer = referenceContainer;
            volatilityBar.Items.Add(rootContainer);

            // 
            // oscillator buttons
            // 
            BrokerRef oscillatorHandlers = new BrokerRef();
            oscillatorHandlers.Owner = this;
            ItemContainer oscillatorButtons = new ItemContainer();
            oscillatorButtons.ItemSpacing = 1;
            oscillatorButtons.LayoutOrientation = eOrientation.Vertical;
            oscillatorContainer.SubItems.Add(oscillatorButtons);

            ButtonItem showItem = new ButtonItem();
            showItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႨႥ();
            showItem.ImagePosition = eImagePosition.Left;
            showItem.ButtonStyle = eButtonStyle.ImageAndText;
            oscillatorHandlers.ShowItem = showItem;

            ButtonItem hideItem = new ButtonItem();
            hideItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႼႰ();
            hideItem.ImagePosition = eImagePosition.Left;
            hideItem.ButtonStyle = eButtonStyle.ImageAndText;
            oscillatorHandlers.HideItem = hideItem;

            oscillatorHandlers.ShowItem.Image = brameDor.Resources.Forms.frmMainImages.ႷႰ();
            oscillatorHandlers.ShowItem.HoverImage = brameDor.Resources.Forms.frmMainImages.ႷႤ();
            oscillatorHandlers.HideItem.Image = brameDor.Resources.Forms.frmMainImages.ႷႰ();
            oscillatorHandlers.HideItem.HoverImage = brameDor.Resources.Forms.frmMainImages.ႷႤ();

            oscillatorButtons.SubItems.Add(oscillatorHandlers.ShowItem);
            oscillatorButtons.SubItems.Add(oscillatorHandlers.HideItem);
            ExportHost.OscillatorItem = oscillatorHandlers.ShowItem;
            ExportHost.OscillatorOnItem = oscillatorHandlers.HideItem;
            oscillatorHandlers.ShowItem.Click += new EventHandler(oscillatorHandlers.OnStrategySelected);
            oscillatorHandlers.HideItem.Click += new EventHandler(oscillatorHandlers.OnStrategyDeselected);

            // 
            // reference buttons
            // 
            ChartMenuState2 referenceHandlers = new ChartMenuState2();
            referenceHandlers.Owner = this;
            ItemContainer firstReferenceColumn = new ItemContainer();
            firstReferenceColumn.ItemSpacing = 1;
            firstReferenceColumn.LayoutOrientation = eOrientation.Vertical;
            ItemContainer secondReferenceColumn = new ItemContainer();
            secondReferenceColumn.ItemSpacing = 1;
            secondReferenceColumn.LayoutOrientation = eOrientation.Vertical;
            referenceContainer.SubItems.Add(firstReferenceColumn);
            referenceContainer.SubItems.Add(secondReferenceColumn);

            ButtonItem referenceItem0 = new ButtonItem();
            referenceItem0.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႼႷ();
            referenceItem0.ImagePosition = eImagePosition.Left;
            referenceItem0.ButtonStyle = eButtonStyle.ImageAndText;
            referenceHandlers.ReferenceItem0 = referenceItem0;

            ButtonItem referenceItem1 = new ButtonItem();
            referenceItem1.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႨႼ();
            referenceItem1.ImagePosition = eImagePosition.Left;
            referenceItem1.ButtonStyle = eButtonStyle.ImageAndText;
            referenceHandlers.ReferenceItem1 = referenceItem1;

            ButtonItem referenceItem2 = new ButtonItem();
            referenceItem2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႰႣ();
            referenceItem2.ImagePosition = eImagePosition.Left;
            referenceItem2.ButtonStyle = eButtonStyle.ImageAndText;
            referenceHandlers.ReferenceItem2 = referenceItem2;

            referenceHandlers.ReferenceItem0.Image = (Image)brameDor.Resources.Forms.frmMainImages.ႼႷ();
            referenceHandlers.ReferenceItem0.HoverImage = (Image)brameDor.Resources.Forms.frmMainImages.ႼႰ();
            referenceHandlers.ReferenceItem1.Image = (Image)brameDor.Resources.Forms.frmMainImages.ႼႷ();
            referenceHandlers.ReferenceItem1.HoverImage = (Image)brameDor.Resources.Forms.frmMainImages.ႼႰ();
            referenceHandlers.ReferenceItem2.Image = (Image)brameDor.Resources.Forms.frmMainImages.ႼႷ();
            referenceHandlers.ReferenceItem2.HoverImage = (Image)brameDor.Resources.Forms.frmMainImages.ႼႰ();

            firstReferenceColumn.SubItems.Add(referenceHandlers.ReferenceItem0);
            firstReferenceColumn.SubItems.Add(referenceHandlers.ReferenceItem1);
            firstReferenceColumn.SubItems.Add(referenceHandlers.ReferenceItem2);

            ButtonItem referenceItem3 = new ButtonItem();
            referenceItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႰႼ();
            referenceItem3.ImagePosition = eImagePosition.Left;
            referenceItem3.ButtonStyle = eButtonStyle.ImageAndText;
            referenceHandlers.ReferenceItem3 = referenceItem3;

            ButtonItem referenceItem4 = new ButtonItem();
            referenceItem4.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႨႣ();
            referenceItem4.ImagePosition = eImagePosition.Left;
            referenceItem4.ButtonStyle = eButtonStyle.ImageAndText;
            referenceHandlers.ReferenceItem4 = referenceItem4;

            ButtonItem referenceItem5 = new ButtonItem();
            referenceItem5.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႨႰ();
            referenceItem5.ImagePosition = eImagePosition.Left;
            referenceItem5.ButtonStyle = eButtonStyle.ImageAndText;
            referenceHandlers.ReferenceItem5 = referenceItem5;

            referenceHandlers.ReferenceItem3.Image = (Image)brameDor.Resources.Forms.frmMainImages.ႼႷ();
            referenceHandlers.ReferenceItem3.HoverImage = (Image)brameDor.Resources.Forms.frmMainImages.ႼႰ();
            referenceHandlers.ReferenceItem4.Image = (Image)brameDor.Resources.Forms.frmMainImages.ႼႷ();
            referenceHandlers.ReferenceItem4.HoverImage = (Image)brameDor.Resources.Forms.frmMainImages.ႼႰ();
            referenceHandlers.ReferenceItem5.Image = (Image)brameDor.Resources.Forms.frmMainImages.ႼႷ();
            referenceHandlers.ReferenceItem5.HoverImage = (Image)brameDor.Resources.Forms.frmMainImages.ႼႰ();

            secondReferenceColumn.SubItems.Add(referenceHandlers.ReferenceItem3);
            secondReferenceColumn.SubItems.Add(referenceHandlers.ReferenceItem4);
            secondReferenceColumn.SubItems.Add(referenceHandlers.ReferenceItem5);

            ExportHost.ReferenceZeroItem = referenceHandlers.ReferenceItem0;
            ExportHost.ReferenceOneItem = referenceHandlers.ReferenceItem1;
            ExportHost.ReferenceTwoItem = referenceHandlers.ReferenceItem2;
            ExportHost.ReferenceThreeItem = referenceHandlers.ReferenceItem3;
            ExportHost.ReferenceFourItem = referenceHandlers.ReferenceItem4;
            ExportHost.ReferenceFiveItem = referenceHandlers.ReferenceItem5;

            referenceHandlers.ReferenceItem0.Click += new EventHandler(referenceHandlers.OnReference0Selected);
            referenceHandlers.ReferenceItem1.Click += new EventHandler(referenceHandlers.OnReference1Selected);
            referenceHandlers.ReferenceItem2.Click += new EventHandler(referenceHandlers.OnReference2Selected);
            referenceHandlers.ReferenceItem3.Click += new EventHandler(referenceHandlers.OnReference3Selected);
            referenceHandlers.ReferenceItem4.Click += new EventHandler(referenceHandlers.OnReference4Selected);
            referenceHandlers.ReferenceItem5.Click += new EventHandler(referenceHandlers.OnReference5Selected);

            // 
            // crosshair button
            // 
            CrosshairToggleHandler crosshairHandler = new CrosshairToggleHandler();
            crosshairHandler.Owner = this;
            ButtonItem crosshairItem = new ButtonItem();
            crosshairItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႷႰ();
            crosshairItem.ImagePosition = eImagePosition.Top;
            crosshairHandler.CrosshairItem = crosshairItem;

            rootContainer.SubItems.Add(crosshairHandler.CrosshairItem);
            ExportHost.CrosshairItem = crosshairHandler.CrosshairItem;
            crosshairHandler.CrosshairItem.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('Å', 869900181, 5), PowerSavingsPanel.DecodeString(25442689, 12, 8, 6)), true);
            crosshairHandler.CrosshairItem.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('¬', 869900176, 0), brameDor.Resources.Forms.frmMainImages.ႰႰ(6, 1137878620, null)), true);
            crosshairHandler.CrosshairItem.Click += new EventHandler(crosshairHandler.OnCrosshairToggled);

            volatilityTab.Panel.Controls.Add(volatilityBar);
            ribbonControl.RibbonControl2.Controls.Add(volatilityTab.Panel);
            ribbonControl.RibbonControl2.Items.Add(volatilityTab);
        }
    }
}
