using DataFeed;

namespace AccountsDetails
{
    internal sealed partial class OcoOrderPair
    {
        // The second leg's trigger (HandleNewQuote calls it), written as TriggerFirstOrder's mirror: the second
        // order goes to market and the first is cancelled (the other version's OcoOrderPair.ExecuteSecondary).
        private void TriggerSecondOrder()
        {
            string errorMessage = string.Empty;

            if ((dataFeed != null) && (secondOrder != null) && (AccountTabsControl.GetRequest(secondOrder, 'ͦ', 816) != null))
            {
                if (!secondOrder.IsPending)
                {
                    if (firstOrder != null)
                    {
                        if (!dataFeed.CancelOrder(firstOrder.ID, out errorMessage))
                        {
                            zalneBex.Logger.DFZenvirel.Error(errorMessage);
                            beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), errorMessage, false, null);
                        }
                    }
                    Dispose();
                    return;
                }

                var request = AccountTabsControl.GetRequest(secondOrder, 'ê', 188);
                request.LimitPriceType = AccountTabsControl.LookupString(null, 3, 1658871171, null);
                request.LimitPrice = null; request.StopPrice = null;
                if (!dataFeed.SendPreparedOrder(request, secondOrder.ID, out errorMessage))
                {
                    zalneBex.Logger.DFZenvirel.Error(errorMessage);
                    beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), errorMessage, false, null);
                    Dispose();
                    return;
                }

                RemoveFromIndex(secondOrder);
                secondOrder = null;

                if (firstOrder != null)
                {
                    if (dataFeed.CancelOrder(firstOrder.ID, out errorMessage))
                    {
                        RemoveFromIndex(firstOrder);
                        firstOrder = null;
                    }
                    else
                    {
                        zalneBex.Logger.DFZenvirel.Error(errorMessage);
                        beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), errorMessage, false, null);
                    }
                }

                Dispose();
            }
            else
            {
                zalneBex.Logger.DFZenvirel.Error(AccountTabsControl.LookupString(null, 1, 1658871183, null));
                beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႣႠ(), OblaRel.Resources.Zenvirel.ႼႼ(), false, null);
            }
        }
    }
}
