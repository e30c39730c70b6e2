/*
 * Marks option rows in this chain grid that match given elements, and checks other chain controls
 * for the same options. SetConnectedOptions collects the symbol identifiers of the elements, then
 * walks the child rows of each expanded top-level row, reads each child's tag as a pair of
 * options, and hands the row to ProcessLeftRow or ProcessUnderlyingRow when the first or second
 * option's identifier is in that set. IsNotInOtherChains compares a row's option IDs with the
 * expanded child rows of every other live control in instances.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        public void SetConnectedOptions(List<OptionChainElement> elements)
        {
            if (elements == null)
                return;
            if (elements.Count <= 0)
                return;

            // Each identifier is kept once, so elements with identifiers A, A and B yield [A, B];
            // elements with no Symbol add nothing.
            var linked = new List<string>();
            foreach (var c in elements)
            {
                var t = c;
                if (t == null)
                    continue;

                if (t.Symbol == null)
                    continue;

                var sym = t.Symbol.Identifier;

                if (linked.Contains(sym))
                    continue;

                linked.Add(sym);
            }

            // Children of collapsed rows are not visited, so their options are not processed here.
            foreach (GridRow gr in (superGrid.PrimaryGrid.Rows))
            {
                if (!gr.Expanded)
                    continue;

                foreach (GridRow g in (gr.Rows))
                {
                    var tg = g.Tag as Tuple<galdaLio.Options.Option, galdaLio.Options.Option>;
                    if (tg == null)
                        continue;

                    // The two sides are checked separately, so a row whose options both match is
                    // passed to both methods.
                    if (tg.Item1 != null)
                        if (tg.Item1.Symbol != null && linked.Contains(tg.Item1.Symbol.Identifier))
                            ProcessLeftRow(g);

                    if (tg.Item2 == null)
                        continue;

                    if (tg.Item2.Symbol != null && linked.Contains(tg.Item2.Symbol.Identifier))
                        ProcessUnderlyingRow(g);
                }
            }
        }

        private bool IsNotInOtherChains(GridRow row)
        {
            if (row == null)
                return true;

            var tag = row.Tag as Tuple<galdaLio.Options.Option, galdaLio.Options.Option>;
            if (tag == null)
                return true;

            // An absent side leaves its ID at Guid.Empty, and the comparisons below skip that
            // side.
            var callId = Guid.Empty;
            var putId = Guid.Empty;

            if (tag.Item1 != null)
                callId = tag.Item1.ID;

            if (tag.Item2 != null)
                putId = tag.Item2.ID;

            if (callId == Guid.Empty && putId == Guid.Empty)
                return true;

            // Null, disposed and current controls are skipped, and only children of expanded rows
            // count. A first option matches only another row's first option, and a second only a
            // second, so either match returns false at once.
            foreach (var chain in instances)
            {
                if (chain == null)
                    continue;

                if (chain.IsDisposed)
                    continue;

                if (chain == this)
                    continue;

                foreach (GridElement element in chain.superGrid.PrimaryGrid.Rows)
                {
                    var parent = element as GridRow;
                    if (parent == null)
                        continue;

                    if (!parent.Expanded)
                        continue;

                    foreach (GridRow child in parent.Rows)
                    {
                        if (child == null)
                            continue;

                        var other = child.Tag as Tuple<galdaLio.Options.Option, galdaLio.Options.Option>;
                        if (other == null)
                            continue;

                        if (callId != Guid.Empty && other.Item1 != null && other.Item1.ID == callId)
                            return false;

                        if (putId != Guid.Empty && other.Item2 != null && other.Item2.ID == putId)
                            return false;
                    }
                }
            }

            // Reached when no other chain holds either option.
            return true;
        }
    }
}
