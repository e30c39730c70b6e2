/*
 * Builds the per-user data folder tree at startup and picks a color table for comparison displays.
 * Init first moves an older root folder in the documents folder to the new root name, falling back
 * to a recursive copy followed by a delete. It then derives every subfolder path from the root,
 * creates those folders and recreates an empty template folder under the app-data path.
 * GetComparisonColors chooses between two fixed 4-by-4 color tables by the luminance of a canvas
 * color.
 */
using System;
using System.Drawing;
using System.IO;
using App.OptionStrategyEditors;
using IxroLio.UI.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;

namespace IxroLio.UI
{
    public static partial class Global
    {
        /// <summary>
        /// These paths are set only by Init, so they stay null until it runs; any path assigned
        /// after the step where Init throws also stays null for that run.
        /// </summary>
        public static string oldRootFolder;
        public static string rootFolder;
        public static string strategyFolder;
        public static string cloneStrategyFolder;
        public static string layoutFolder;
        public static string templateFolder;
        public static string exportFolder;
        public static string imagesFolder;
        public static string workspacesFolder;
        public static string portfolioFolder;
        public static string volatilityFolder;
        public static string skewnessFolder;
        public static string workflowFolder;
        public static string pluginFolder;
        public static string searchTemplatesFolder;
        public static string filtersFolder;
        public static string hvivCompareFolder;

        /// <summary>
        /// Four rows of four colors, returned by GetComparisonColors when the canvas luminance is
        /// above 127.
        /// </summary>
        private static readonly System.Drawing.Color[][] lightBackgroundColors = new System.Drawing.Color[][] {
		new System.Drawing.Color[] {
		UnderlyingEditorControl.GetStatusColor(888, 802),
		AbstractPartControl.GetDefaultColor(882, 777),
		CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(564, '\u027E'),
		AbstractPartControl.GetDefaultColor(654, 757)
		}, new System.Drawing.Color[] {
		CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(197, '\u008E'),
		AbstractPartControl.GetDefaultColor(52, 79),
		CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(196, '\u008F'),
		AbstractPartControl.GetDefaultColor(900, 1023)
		}, new System.Drawing.Color[] {
		CtlPortfolioHistoryDataChart.PickSeriesColor('\u02A6', 681),
		AbstractPartControl.GetDefaultColor(781, 886),
		CtlPortfolioHistoryDataChart.PickSeriesColor('\u017C', 371),
		AbstractPartControl.GetDefaultColor(349, 294)
		}, new System.Drawing.Color[] {
		DividendsEditor.ChooseColor('\u01AE', 510),
		AbstractPartControl.GetDefaultColor(245, 142),
		DividendsEditor.ChooseColor('\u0080', 208),
		AbstractPartControl.GetDefaultColor(53, 78)
		}
	};

        /// <summary>
        /// Counterpart used for dark canvases; in its last three rows the even positions hold an
        /// accent color and the odd ones white or black.
        /// </summary>
        private static readonly System.Drawing.Color[][] darkBackgroundColors = new System.Drawing.Color[][] {
		new System.Drawing.Color[] {
		CtlPortfolioHistoryDataChart.PickSeriesColor('\u00BF', 175),
		CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(463, '\u0188'),
		CtlPortfolioHistoryDataChart.PickSeriesColor('\u032A', 826),
		CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(11, 'L')
		}, new System.Drawing.Color[] {
		Color.Magenta, 
		Color.White, 
		Color.Magenta, 
		Color.White
		}, new System.Drawing.Color[] {
		Color.Yellow, 
		Color.Black, 
		Color.Yellow, 
		Color.Black
		}, new System.Drawing.Color[] {
		Color.OrangeRed, 
		Color.Black, 
		Color.OrangeRed, 
		Color.Black
		}
	};

        public static void Init()
        {
            // A single catch around all steps logs and swallows any failure, so the caller never
            // sees an exception. Folder fields set before the failing step keep their values,
            // while later ones stay null.
            try
            {
                Global.oldRootFolder = Path.Combine(frmPortfolioHistoryDataEditor.GetDocumentsFolder(294, '\u0148'), "galdaLio");
                Global.rootFolder = Path.Combine(frmPortfolioHistoryDataEditor.GetDocumentsFolder(396, '\u01E2'), "iWasp");
                // Migration runs only when the old root exists and the new one does not, so an
                // existing new root is never merged with or overwritten by old data.
                if (Directory.Exists(Global.oldRootFolder)
                    && !Directory.Exists(Global.rootFolder))
                    try
                    {
                        // A plain move is tried first; if it throws, for example when the two
                        // paths are on different volumes, the contents are copied instead.
                        Directory.Move(Global.oldRootFolder, Global.rootFolder);
                    }
                    catch
                    {
                        try
                        {
                            CopyDirectory(Global.oldRootFolder, Global.rootFolder, true);
                        }
                        catch
                        {
                            // Remove the partial copy so migration runs again on the next start.
                            if (Directory.Exists(Global.rootFolder))
                                Directory.Delete(Global.rootFolder, true);
                            // The rethrow reaches the outer catch, so the old root is kept and
                            // none of the subfolder paths below are set on this run.
                            throw;
                        }
                        // The old root is deleted only after the whole copy has finished without
                        // error.
                        Directory.Delete(Global.oldRootFolder, true);
                    }
                Global.strategyFolder = Path.Combine(Global.rootFolder, "Strategies");
                Global.layoutFolder = Path.Combine(Global.rootFolder, "Layout");
                Global.templateFolder = Path.Combine(Global.rootFolder, "Template");
                Global.exportFolder = Path.Combine(Global.rootFolder, "Export");
                Global.imagesFolder = Path.Combine(Global.rootFolder, "Images");
                Global.workspacesFolder = Path.Combine(Global.rootFolder, "Workspaces");
                Global.portfolioFolder = Path.Combine(Global.rootFolder, "Portfolios");
                Global.volatilityFolder = Path.Combine(Global.rootFolder, "Volatility");
                Global.skewnessFolder = Path.Combine(Global.rootFolder, "Skew");
                Global.workflowFolder = Path.Combine(Global.rootFolder, "Workflows");
                Global.pluginFolder = Path.Combine(Global.rootFolder, "Plugins");
                Global.searchTemplatesFolder = Path.Combine(Global.rootFolder, "SearchTemplates");
                Global.filtersFolder = Path.Combine(Global.rootFolder, "Filters");
                Global.hvivCompareFolder = Path.Combine(Global.rootFolder, "Compare");
                // Unlike the other folders, this one sits under the app-data path rather than
                // under the root.
                Global.cloneStrategyFolder = Path.Combine(CtlPortfolioHistoryDataChart.ChartStatus.GetAppDataPath(736, 738), "Template");
                // CreateDirectory does nothing for a folder that already exists, and it also
                // creates the root as a missing parent.
                Directory.CreateDirectory(Global.strategyFolder);
                Directory.CreateDirectory(Global.layoutFolder);
                Directory.CreateDirectory(Global.templateFolder);
                Directory.CreateDirectory(Global.exportFolder);
                Directory.CreateDirectory(Global.imagesFolder);
                Directory.CreateDirectory(Global.workspacesFolder);
                Directory.CreateDirectory(Global.portfolioFolder);
                Directory.CreateDirectory(Global.volatilityFolder);
                Directory.CreateDirectory(Global.skewnessFolder);
                Directory.CreateDirectory(Global.workflowFolder);
                Directory.CreateDirectory(Global.pluginFolder);
                Directory.CreateDirectory(Global.searchTemplatesFolder);
                Directory.CreateDirectory(Global.filtersFolder);
                Directory.CreateDirectory(Global.hvivCompareFolder);
                // The app-data template folder is deleted with its contents and recreated on every
                // Init, so nothing placed there survives a restart.
                if (Directory.Exists(Global.cloneStrategyFolder))
                {
                    Directory.Delete(Global.cloneStrategyFolder, true);
                }
                Directory.CreateDirectory(Global.cloneStrategyFolder);

            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Copies the files of sourceDirectory into destinationDirectory and, when recursive is
        /// true, walks each subdirectory depth-first under the same rule. A missing source throws
        /// DirectoryNotFoundException. Because overwrite is false, an existing target file makes
        /// CopyTo throw and stops the copy midway.
        /// </summary>
        private static void CopyDirectory(string sourceDirectory, string destinationDirectory, bool recursive)
        {
            var directory = new DirectoryInfo(sourceDirectory);
            if (!directory.Exists)
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: "
                                                    + sourceDirectory);
            var subDirectories = directory.GetDirectories();
            if (!Directory.Exists(destinationDirectory))
            {
                Directory.CreateDirectory(destinationDirectory);
            }
            var files = directory.GetFiles();
            foreach (var file in files)
            {
                var targetFilePath = Path.Combine(destinationDirectory, file.Name);
                file.CopyTo(targetFilePath, false);
            }
            if (recursive == true)
            {
                foreach (var subDirectory in subDirectories)
                {
                    var targetDirectoryPath = Path.Combine(destinationDirectory, subDirectory.Name);
                    CopyDirectory(subDirectory.FullName, targetDirectoryPath, recursive);
                }
            }
        }
        /// <summary>
        /// Returns one of the two shared tables rather than a copy, so a caller that changes an
        /// entry changes it for later calls too. The test is strict: a luminance of 200 selects the
        /// light table, while exactly 127 selects the dark one.
        /// </summary>
        public static Color[][] GetComparisonColors()
        {
            var colorParameters = frmShortPutExercise.GetMetroColorParameters(770, '\u0301');
            if (Resources.ctlEditUnderlyingOtherSettings.GetColorLuminance(PortfolioHistoryDialog.GetCanvasColor(ref colorParameters, 197, 192), 559, 585) > 127)
            {
                return lightBackgroundColors;
            }
            return darkBackgroundColors;
        }

    }
}
