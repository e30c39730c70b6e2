/*
 * Backs the template selection dialog by building a tree of template folders and .enscript files
 * from disk, caching and showing payoff preview images, cancelling, and collecting checked expiry
 * selections. LoadTemplateNodes recurses through directories and tags each node with an
 * ImageCacheSet whose Category marks it as folder or template. UpdatePreviewImage handles preview
 * events from any thread, caching each rendered image before deciding whether to display it.
 */
using DataFeed;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using galdaLio;
using DevComponents.AdvTree;
using IxroLio.Search.UI.Properties;
using System.IO;
using beeUserFunctionManager;
using System.Drawing.Imaging;
using zalneBex;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection : MetroForm
    {
        /// <summary>
        /// At each level, subfolders are added before files, each group sorted by full path, and
        /// every folder's subtree is filled by the recursive call before its next sibling is added.
        /// </summary>
        void LoadTemplateNodes( string path, DevComponents.AdvTree.NodeCollection branch)
		{
            
			if( branch == null)
				return;

			var dirList = Directory.GetDirectories(path)?.OrderBy(x => x);
			switch (dirList)
			{
				case var _ when dirList == null || dirList.Count() == 0:
					break;
				default:
					// The name tests run on the full path, so "Library" or ".folder" anywhere in
					// it, including in a parent folder, excludes that folder and its whole
					// subtree.
					foreach (var dir in dirList)
						if (dir.ToString().Contains("Library") == false && dir.ToString().Contains(".folder")==false)
						{
							var dirname = new ImageCacheSet { TemplateName = dir, Category = TemplateKind.Folder, TemplatePath = Path.GetFileNameWithoutExtension(dir) };
							var dnode = new DevComponents.AdvTree.Node(dirname.TemplatePath);
							dnode.Tag = dirname;
							branch.Add(dnode);

							LoadTemplateNodes(dir.ToString(), dnode.Nodes);

						}
					break;
			}

			var fileList = Directory.GetFiles(path, "*.enscript")?.OrderBy(x => x);
			switch (fileList)
			{
				case var _ when fileList == null || fileList.Count() == 0:
					break;
				default:
					{
						foreach (var file in fileList)
						{
							var filePath = Path.Combine(path, file);
							// TemplatePath holds the display name without the extension, and
							// LastUsed holds the file's last write time in UTC.
							var fileitem =
								new ImageCacheSet {
									TemplateName = filePath,
									Category = TemplateKind.Template,
									TemplatePath = Path.GetFileNameWithoutExtension(file),
									LastUsed = File.GetLastWriteTimeUtc(filePath),
								};

							var fnode = new DevComponents.AdvTree.Node(fileitem.TemplatePath) { Tag = fileitem };
							branch.Add(fnode);
						}
						break;
					}
			}

		}

		private void UpdatePreviewImage(object sender, EventArgs e)
		{
			if (base.IsDisposed || base.Disposing || disposed)
				return;

			// Invoke blocks until the repeated call has finished on the UI thread, so the control
			// checks and image updates below always run there.
			if( base.InvokeRequired)
			{
				base.Invoke(new MethodInvoker( delegate()
				{
				    UpdatePreviewImage(sender, e);
				}));
				return;
			}

			try
			{
				Image image = null;

				var preview = sender as CtlPayoffPreview;
				if (preview == null || preview != payoffPreview)
					return;

				if (payoffPreview.IsDisposed || payoffPreview.Disposing)
					return;

				if (searchState == null)
					return;

				var key = payoffPreview.Tag as string;
				image = payoffPreview.GetImage();

				// An image is cached only when the preview reports data, and it replaces any image
				// already stored under the same key.
				if (payoffPreview.HasData && image != null)
					resultPreview.imagesCache.AddOrUpdate(key, image, (name, existing) => image);

				// When the key contains the current template name, the image stays cached but
				// previewPicture keeps its current image.
				if (key.Contains(searchState.TemplateName))
					return;

				if (image != null)
					previewPicture.Image = image;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void OnCancelClicked(object sender, EventArgs e)
		{
			// DialogResult is set before Close, so the caller of ShowDialog gets Cancel.
			this.DialogResult = DialogResult.Cancel;
            Close();
		}

		private List<OptionChainTradingClassExpirySelection> GetCheckedExpirySelections()
		{
			List<OptionChainTradingClassExpirySelection> result = new List<OptionChainTradingClassExpirySelection>();

            foreach (ListViewItem item in templateCheckList.Items)
            {
                // Unchecked items and items whose Tag is not an expiry selection are skipped, so
                // the list is empty when nothing qualifies.
                if (item.Checked && (item.Tag as OptionChainTradingClassExpirySelection)!= null)
                    result.Add(item.Tag as OptionChainTradingClassExpirySelection);
            }

            return result;
		}
    }
}
