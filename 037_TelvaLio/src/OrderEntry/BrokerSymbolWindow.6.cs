/*
 * Rewrites the first cell of a tree node that holds a chain item with options, setting its text to
 * a formatted string built from an HTML colour value and the item's display name. Each failed
 * check leaves the node unchanged.
 */
using System.Collections;
using DataFeed;
using DevComponents.AdvTree;

namespace OrderEntry
{
    sealed partial class BrokerSymbolWindow : SymbolSelectionWindow
    {
        private void FormatChainNode(object sender, AdvTreeNodeEventArgs args)
        {
            if (args != null)
            {
                if (args.Node != null)
                {
                    if (OrderEntryPanel.GetCells<Node>(args.Node, 504, 416) != null)
                    {
                        // The count must be at least one before the cell at index zero is read.
                        if (NewOrderRequest.GetItemCount<CollectionBase>(OrderEntryPanel.GetCells<Node>(args.Node, 966, 926), 'M', 5) >= 1)
                        {
                            object cell = GuardAttribute.GetCellAt<CellCollection>(OrderEntryPanel.GetCells<Node>(args.Node, 875, 819), 0, 'Ķ', 280);
                            if (cell is Cell)
                            {
                                // The `as` cast makes any tag that is not a ChainItem skip the
                                // node, with no error raised.
                                ChainItem item = StringDecoder.GetCellTag<Cell>((Cell)cell, 'ͥ', 'ͥ') as ChainItem;
                                if (item != null)
                                {
                                    // Only items with options are rewritten, and other items keep
                                    // their current text.
                                    if (item.HasOptions)
                                    {
                                        // ColorTranslator.ToHtml turns the colour into its HTML
                                        // string form, which fills one placeholder of the resolved
                                        // format string.
                                        string text = string.Format(BririRioParametersPanel.ResolveString(0, 997148389, 8),
                                            System.Drawing.ColorTranslator.ToHtml(contextModel.Ⴀ), item.DisplayName);

                                        ((Cell)cell).Text = text;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
