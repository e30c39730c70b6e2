/*
 * Holds an order's stop-loss and take-profit prices with a bracket mode, where NaN marks an unset
 * price, and offers a copy constructor and a bracketed text form.
 */
using System.Text;

namespace DataFeed
{
   public partial class OrderBracketsInfo
   {
      public double StopLoss = double.NaN;
      public double TakeProfit = double.NaN;
      public BracketMode Mode = BracketMode.None;


      public OrderBracketsInfo() { }
      public OrderBracketsInfo(OrderBracketsInfo rhs)
      {
         // A null source leaves the defaults: mode None and both prices NaN.
         if (rhs == null) return;
         this.Mode = rhs.Mode;
         this.StopLoss = rhs.StopLoss;
         this.TakeProfit = rhs.TakeProfit;
      }

      public override string ToString()
      {
         var sb = new StringBuilder("[");
         sb.Append("BM=").Append(Mode.ToString());
         // Prices are written only when a mode is set, using invariant culture so 1.5 prints as
         // "1.5" in every locale.
         if (Mode != BracketMode.None)
         {
            sb.Append(";SL=").Append(StopLoss.ToString(System.Globalization.CultureInfo.InvariantCulture)).AppendLine();
            sb.Append(";TP=").Append(TakeProfit.ToString(System.Globalization.CultureInfo.InvariantCulture));
         }
         return sb.ToString() + "]";
      }
   }
}
