/*
 * Finds and selects portfolio or metafile nodes in the symbol tree from a path and file name,
 * filters metafile nodes by search text, queues the initial selection and maps a periodicity to a
 * string. The tree is searched two levels deep: top-level nodes whose tags are Portfolio objects,
 * and their direct children whose tags are MetaFileTag wrappers. SelectSpecificNode and
 * FilterBySeach both walk those same two levels. Both search handlers pass the path text box
 * contents to FilterBySeach. Initialize only queues its work in postLoadingActions, so the
 * selection depends on RunPostLoadingActions running that list.
 */
namespace MetaStockDataFeed;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Rendering;
using zalneBex;
using torraNix;
using beeUI;
using global::DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MetaStockDataFeed.My;
using MetaStockDataFeed.My.Resources;

public partial class MetastockImporter_ : SymbolSelectionWindow
{
	/// <summary>
	/// Works in two phases. With an empty file name it selects the first portfolio node whose path
	/// matches. Otherwise it finds the matching portfolio node and then the child whose metafile
	/// FileName equals metafile_FileName. If nothing matches, it returns without changing the
	/// selection.
	/// </summary>
	public void SelectSpecificNode(string Portfolio_Path, string metafile_FileName)
	{
		// The early returns cover only null or empty values on both arguments together. One
		// missing value alone still falls through to the searches below.
		if (MyApplication.IsNullObject<object>(Portfolio_Path, 'Ͱ', 837))
		{
			if (MyApplication.IsNullObject<object>(metafile_FileName, '\u000E', 59))
			{
				return;
			}
		}
		else if (Portfolio_Path == string.Empty)
		{
			if (metafile_FileName == string.Empty)
			{
				return;
			}
		}
		else if (immaginiBottoni.MatchesText<string, string>(Portfolio_Path, UiHelpers.DecryptString(1550766359, 1, Portfolio_Path, null), 624, 575))
		{
			Portfolio_Path = PropertyGridForm.ConvertPathPart<string>(Portfolio_Path, 'C', '\\');
		}

		// Phase one runs only when no file name is given, so the portfolio node itself becomes the
		// selection target.
		if (metafile_FileName == string.Empty && Portfolio_Path != string.Empty)
		{
			IEnumerator enumerator = MyApplication.GetCollectionEnumerator<CollectionBase>(MetastockDataPreview.GetNodeCollection<AdvTree>(get_SymbolTree(), 16, 51), 510, 460);
			try
			{
				while (enumerator.MoveNext())
				{
					Node item = (Node)enumerator.Current;
					// Nodes whose tag resolves null or is not a Portfolio are skipped, which keeps
					// the cast on the next lines from throwing.
					if (MyApplication.IsNullObject<object>(ResourceStrings.ResolveObject<object>(MetastockDataPreview.GetNodeTag<Node>(item, 622, 540), 385, 411), '\u0096', 163))
					{
						continue;
					}

					if (!(MetastockDataPreview.GetNodeTag<Node>(item, 776, 890) is Portfolio))
					{
						continue;
					}

					Portfolio portfolio = (Portfolio)MetastockDataPreview.GetNodeTag<Node>(item, 588, 574);
					string strings = MetastockDataPreview.TagPerPoints.GetPortfolioPath<Portfolio>(portfolio, 480, 'Ǚ');
					if (immaginiBottoni.MatchesText<string, string>(strings, UiHelpers.DecryptString(1550766353, 7, null, null), 382, 305))
					{
						strings = PropertyGridForm.ConvertPathPart<string>(MetastockDataPreview.TagPerPoints.GetPortfolioPath<Portfolio>(portfolio, 194, 'û'), 'S', 'L');
					}

					// A nonzero result means no match. The first match wins and returns, so a
					// duplicate path further down the tree is never selected.
					if (MyComputer.CompareStrings<string, string>(strings, Portfolio_Path, false, 784, 846) != 0)
					{
						continue;
					}

					// Selection, scrolling into view and onClickNode run in this order, so the
					// click handler sees the new selection.
					MyApplication.SetSelectedNode<AdvTree, Node>(get_SymbolTree(), item, 80, 78);
					PropertyGridForm.EnsureNodeVisible<Node>(item, 'ĺ', 324);
					onClickNode(item);
					return;
				}
			}
			finally
			{
				// The finally block disposes the enumerator even on the early return from inside
				// the loop.
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
		}

		// A null file name ends the method here, whether phase one was skipped or found no match.
		if (MyApplication.IsNullObject<object>(metafile_FileName, 'Ω', 924))
		{
			return;
		}

		if (!MyApplication.IsNullObject<object>(Portfolio_Path, '̴', 769))
		{
			IEnumerator enumerator2 = MyApplication.GetCollectionEnumerator<CollectionBase>(MetastockDataPreview.GetNodeCollection<AdvTree>(get_SymbolTree(), 560, 531), 212, 230);
			try
			{
				while (enumerator2.MoveNext())
				{
					Node node2 = (Node)enumerator2.Current;
					if (MyApplication.IsNullObject<object>(ResourceStrings.ResolveObject<object>(MetastockDataPreview.GetNodeTag<Node>(node2, 488, 410), 338, 328), 'Đ', 293))
					{
						continue;
					}

					if (!(MetastockDataPreview.GetNodeTag<Node>(node2, 162, 208) is Portfolio))
					{
						continue;
					}

					Portfolio portfolio2 = (Portfolio)MetastockDataPreview.GetNodeTag<Node>(node2, 138, 248);
					string value2 = MetastockDataPreview.TagPerPoints.GetPortfolioPath<Portfolio>(portfolio2, 183, '\u008E');
					// A portfolio path that ends with a string built from the file name is
					// replaced by the directory of portfolio2.Path. The comparison then runs
					// against the containing folder.
					if (value2.EndsWith(UiHelpers.DecryptString(1550766357, 3, metafile_FileName, null)))
					{
						value2 = Path.GetDirectoryName(portfolio2.Path);
					}

					// Operators.CompareString with TextCompare false does a binary comparison, so
					// case differences count as a mismatch.
					if (Operators.CompareString(value2, Portfolio_Path, false) != 0)
					{
						continue;
					}

					// Only direct children of the matched portfolio node are checked, not deeper
					// descendants.
					IEnumerator enumerator3 = node2.Nodes.GetEnumerator();
					try
					{
						while (enumerator3.MoveNext())
						{
							Node node3 = (Node)enumerator3.Current;
							if (Information.IsNothing(RuntimeHelpers.GetObjectValue(node3.Tag)))
							{
								continue;
							}

							if (!(node3.Tag is MetaFileTag))
							{
								continue;
							}

							if (Operators.CompareString(((MetaFileTag)node3.Tag).meta.FileName, metafile_FileName, false) != 0)
							{
								continue;
							}

							// Unlike phase one, this branch sets SelectedNode directly and moves
							// keyboard focus to the tree, with no separate ensure-visible call.
							get_SymbolTree().SelectedNode = node3;
							onClickNode(node3);
							get_SymbolTree().Focus();
							return;
						}
					}
					finally
					{
						if (enumerator3 is IDisposable)
						{
							((IDisposable)enumerator3).Dispose();
						}
					}
				}
			}
			finally
			{
				if (enumerator2 is IDisposable)
				{
					((IDisposable)enumerator2).Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Both this handler and the button handler read the same text box, so typing and clicking
	/// filter identically.
	/// </summary>
	private void OnSearchTextChanged(object sender, EventArgs e)
	{
		FilterBySeach(images.GetTextBoxText<TextBox>(get_PathTextBox(), 370, 295));
	}

	private void OnSearchButtonClick(object sender, EventArgs e)
	{
		FilterBySeach(images.GetTextBoxText<TextBox>(get_PathTextBox(), 1005, 952));
	}

	/// <summary>
	/// A non-empty search shows or hides each metafile child. An empty search makes all of them
	/// visible again. Top-level nodes and children without a MetaFileTag are never changed.
	/// </summary>
	public void FilterBySeach(string seachText)
	{
		try
		{
			if (seachText != string.Empty)
			{
				IEnumerator enumerator = MyApplication.GetCollectionEnumerator<CollectionBase>(MetastockDataPreview.GetNodeCollection<AdvTree>(get_SymbolTree(), 6, 37), 389, 439);
				try
				{
					while (enumerator.MoveNext())
					{
						Node item = (Node)enumerator.Current;
						IEnumerator enumerator2 = MyApplication.GetCollectionEnumerator<CollectionBase>(immaginiBottoni.GetChildNodes<Node>(item, 881, 857), 876, 862);
						try
						{
							while (enumerator2.MoveNext())
							{
								Node node = (Node)enumerator2.Current;
								if (MyApplication.IsNullObject<object>(ResourceStrings.ResolveObject<object>(MetastockDataPreview.GetNodeTag<Node>(node, 37, 87), 126, 100), 'ƥ', 400))
								{
									continue;
								}

								if (!(MetastockDataPreview.GetNodeTag<Node>(node, 872, 794) is MetaFileTag))
								{
									continue;
								}

								torraNix.Metafile meta = ((MetaFileTag)MetastockDataPreview.GetNodeTag<Node>(node, 674, 720)).meta;
								string name = meta.Name;
								string symbol = meta.Symbol;
								// Name and symbol are each converted and matched against the
								// converted search text. The non-short-circuit | always evaluates
								// both, and a node stays visible if either matches.
								if (immaginiBottoni.MatchesText<string, string>(PropertyGridForm.ConvertPathPart<string>(name, 'ʆ', 'ʧ'), PropertyGridForm.ConvertPathPart<string>(seachText, 'Η', 'ζ'), 107, 59) | immaginiBottoni.MatchesText<string, string>(PropertyGridForm.ConvertPathPart<string>(symbol, 'Ō', 'ŭ'), PropertyGridForm.ConvertPathPart<string>(seachText, 'Ɗ', 'ƫ'), 838, 790))
								{
									images.SetNodeVisible<Node>(node, true, 'ª', '§');
								}
								else
								{
									images.SetNodeVisible<Node>(node, false, '@', 'M');
								}
							}
						}
						finally
						{
							if (enumerator2 is IDisposable)
							{
								((IDisposable)enumerator2).Dispose();
							}
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
			else
			{
				// An empty search sets Visible to true on every MetaFileTag child, undoing earlier
				// filtering.
				IEnumerator enumerator4 = MyApplication.GetCollectionEnumerator<CollectionBase>(MetastockDataPreview.GetNodeCollection<AdvTree>(get_SymbolTree(), 207, 236), 0, 50);
				try
				{
					while (enumerator4.MoveNext())
					{
						Node item4 = (Node)enumerator4.Current;
						IEnumerator enumerator5 = item4.Nodes.GetEnumerator();
						try
						{
							while (enumerator5.MoveNext())
							{
								Node item5 = (Node)enumerator5.Current;
								if (Information.IsNothing(RuntimeHelpers.GetObjectValue(item5.Tag)))
								{
									continue;
								}

								if (item5.Tag is MetaFileTag)
								{
									item5.Visible = true;
								}
							}
						}
						finally
						{
							if (enumerator5 is IDisposable)
							{
								((IDisposable)enumerator5).Dispose();
							}
						}
					}
				}
				finally
				{
					if (enumerator4 is IDisposable)
					{
						((IDisposable)enumerator4).Dispose();
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any exception is recorded and then cleared at once, so the method never throws.
			// Nodes already processed before the failure keep their new visibility.
			ProjectData.SetProjectError(ex);
			ProjectData.ClearProjectError();
		}
	}

	private void OnSearchPanelPaint(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Bundles this importer and the selection into an InitializeContext, queues its ApplySelection
	/// and then runs the queued actions.
	/// </summary>
	public override void Initialize(SymbolSelection Selection)
	{
		Action item = new InitializeContext { Importer = this, Selection = Selection }.ApplySelection;
		postLoadingActions.Add(item);
		RunPostLoadingActions();
	}

	/// <summary>
	/// The enum is switched on its integer value. -1 yields an empty string. Values 0, 1, 2 and any
	/// unlisted value share one result, while 3, 4 and 5 each get their own.
	/// </summary>
	public string GetPeriodicityChar(Periodicity TF)
	{
		string result;
		switch ((int)TF)
		{
			case -1:
			{
				result = string.Empty;
				break;
			}
			case 0:
			{
				result = UiHelpers.DecryptString(1550766569, 7, null, null);
				break;
			}
			case 1:
			{
				result = UiHelpers.DecryptString(1550766569, 7, null, null);
				break;
			}
			case 2:
			{
				result = UiHelpers.DecryptString(1550766569, 7, null, null);
				break;
			}
			case 3:
			{
				result = UiHelpers.DecryptString(1550766569, 3, null, null);
				break;
			}
			case 4:
			{
				result = UiHelpers.DecryptString(1550766574, 8, null, null);
				break;
			}
			case 5:
			{
				result = UiHelpers.DecryptString(1550766563, 1, null, null);
				break;
			}
			default:
			{
				result = UiHelpers.DecryptString(1550766569, 7, null, null);
				break;
			}
		}

		return result;
	}
}
