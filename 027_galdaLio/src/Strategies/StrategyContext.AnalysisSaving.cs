/*
 * Writes the record held in PnlHistory.Current into a SQLite database through a connection that
 * the caller supplies and owns. PersistStrategyData first runs one statement whose text comes from
 * a run-time string lookup. It then builds a second statement from a chain of lookups and binds 76
 * parameters to it. Those values come from the record's numbers, two flags, three dates, its two
 * SecurityTypeProperties objects and an expiry chosen from its expiry selections. Both statements
 * run one after the other on the given connection, with no transaction of their own. The method
 * reports success as a bool and logs any exception instead of letting it escape.
 */
#nullable disable
using renlaVel;
using DataFeed;
using Loader;
using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace galdaLio.Strategies
{
  public partial class StrategyContext : IDisposable
  {
    /// <summary>
    /// Returns true only when both statements ran without throwing. Returns false when conn or
    /// PnlHistory.Current is null, or when any step throws. The connection is neither opened nor
    /// closed here, so the caller must pass an open connection and dispose of it afterwards. The
    /// method can also change the record it saves: it replaces a null PrimaryTypeProperties or
    /// SecondaryTypeProperties with a new default object. Callers may therefore find those objects
    /// non-null after any call that got that far, even one that later failed.
    /// </summary>
    private bool PersistStrategyData(SQLiteConnection conn)
    {
      // Holds the result so that the single return at the end serves the null check, the success
      // path and the catch block alike.
      bool flag;
      try
      {
        // Checked before any database work, so a null connection or a missing current record
        // leaves the database untouched and nothing is logged. The two cases can't be told apart
        // by the caller, since both give false.
        if (conn == null || PnlHistory.Current == null)
        {
          flag = false;
        }
        else
        {
          // Runs first, on a command of its own that is disposed as soon as it finishes, and
          // before the main statement's text is even built. Nothing here wraps the two statements
          // in one transaction. If this statement succeeds and the later one fails, its effects
          // stay in the database while the method still returns false.
          using (SQLiteCommand command = new SQLiteCommand(FXOptionPutWindowBarrierUpIn.LookupString(3, 7, 1070605058), conn))
            command.ExecuteNonQuery();
          // Starting text for the main statement; the BuildKey calls below extend it step by step.
          string insertSql = AssemblyResolver.GetString(2, 15, 330492907, null);
          // Each of the 23 BuildKey calls from here down is given the string returned by the one
          // before, together with a looked-up fragment, a character and a number. The lines
          // therefore form one chain: removing or reordering one changes what every later call
          // receives. The finished text must contain placeholders that agree with the parameter
          // names added below.
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(7, typeof(FXOptionCallWindowBarrierDownOut), 1625828330), 'ͦ', 876);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(8, typeof(OptionPut), 1625827899), 'Û', 209);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(3, typeof(WhatIfPlanConditions), 1625827923), 'ƅ', 399);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(1, typeof(StrategyContext), 1625827961), '¡', 171);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(4, typeof(MultiTimeframeHistory<>), 1625827973), '́', 843);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(6, typeof(WarrantPricingState), 1625828050), '\u008A', 128);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(2, typeof(StrategyContext), 1625827607), 'ʩ', 675);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(5, typeof(PortfolioData.DelegateCache), 1625827669), 'È', 194);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(2, typeof(Security.OnAddRemoveTradeDelegate), 1625827737), '̓', 793);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(8, typeof(FXOptionDoubleTouch), 1625827800), 'ʰ', 698);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(2, typeof(KIKOStatus), 1625827816), 'Γ', 921);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(6, typeof(PaperTrade), 1625827374), 'ϼ', 1014);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(6, typeof(Underlying), 1625827438), 'Ď', 260);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(1, typeof(AutoOrdersPlaceMode), 1625827496), 'U', 95);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(5, typeof(StrategyContext), 1625827569), 'i', 99);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(8, typeof(GammaScalpingSeries), 1625831182), 'Ͽ', 1013);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(6, typeof(PortfolioData.OnDividendPaymentDelegate), 1625831261), ';', 884);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(0, typeof(FXOptionEuropeanPutBarrierDoubleOut), 1625831271), '̭', 807);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(7, typeof(WhatIfPlanItem), 1625831345), 'ʎ', 644);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(0, typeof(Underlying), 1625831368), 'ǅ', 463);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(0, typeof(StrategyContext), 1625830931), 'ϐ', 986);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(7, typeof(StrategyRedrawMode), 1625830955), 'Ƹ', 434);
          insertSql = PutCallParity.BuildKey(insertSql, galdaLio.Resources.Strategy.GetTypedString(3, typeof(OptionFutureBlackScholesPut), 1625831058), 'Ö', 220);
          // The main command is disposed at the end of this block even if adding a parameter or
          // executing it throws; the exception then goes on to the catch below.
          using (SQLiteCommand command = new SQLiteCommand(insertSql, conn))
          {
            // Every parameter name comes from a lookup call rather than a literal. A name and its
            // placeholder in insertSql must therefore be kept in step, and changing one without
            // the other breaks the binding. Most values are passed as DbType.Double with no
            // conversion or range check on the record's numbers.
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(9, 3, 1462271405))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value01
            });
            // Booleans are stored as Int32, so Flag1 true is written as 1 and false as 0.
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(PortfolioData), 1921018989))
            {
              DbType = DbType.Int32,
              Value = PnlHistory.Current.Flag1 ? 1 : 0
            });
            // Both branches add exactly two parameters, so the command gets the same number of
            // values whether or not an axis range is present.
            if (PnlHistory.Current.AxisRange != null)
            {
              // With a range present, its two bounds are written exactly as held, XMin first and
              // then XMax.
              command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(6, 35489606, null))
              {
                DbType = DbType.Double,
                Value = PnlHistory.Current.AxisRange.XMin
              });
              command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(3, typeof(PortfolioData), 1625831054))
              {
                DbType = DbType.Double,
                Value = PnlHistory.Current.AxisRange.XMax
              });
            }
            else
            {
              // With no range, -1 is written for both bounds. For example, a record whose
              // AxisRange is null is saved with -1.0 and -1.0 in these two places.
              command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(3, 35489603, null))
              {
                DbType = DbType.Double,
                Value = -1
              });
              command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(6, typeof(PaperTrade2), 1625831051))
              {
                DbType = DbType.Double,
                Value = -1
              });
            }
            // Value02 through Value32 follow, each bound as a double taken directly from the
            // record.
            command.Parameters.Add(new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(0, 12, 827616155))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value02
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195227058, 0, 4L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value03
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(8, 11, 1070608757))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value04
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(PaperTrade3), 1921023603))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value05
            });
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(8, 7, 330496878, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value06
            });
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(0, 11, 10, 1108841533))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value07
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(6, 12, 1070605131))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value08
            });
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(2, typeof(StrategyContext), 1625831097))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value09
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195222254, 7, 12L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value10
            });
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356347226, 28, 8, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value11
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(2, 12, 827620562))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value12
            });
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(8, 35489594, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value13
            });
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(6, 8, 330492717, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value14
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(0, 5, 1462271362))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value15
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof(PortfolioData), 1921019001))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value16
            });
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(5, 4, 25, 1108841487))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value17
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(7, 13, 1070605151))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value18
            });
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356351935, 31, 0, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value19
            });
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(6, typeof(OrderSource), 1625827183))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value20
            });
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(3, 9, 19, 1108838199))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value21
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(14, 4, 1462268122))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value22
            });
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(6, 35493532, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value23
            });
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(5, 4, 330492757, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value24
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(13, 0, 1462271610))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value25
            });
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(4, 35493543, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value26
            });
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(3, 11, 21, 1108841491))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value27
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(7, 4, 1070604972))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value28
            });
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(6, typeof(RandomColorSource), 1625831081))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value29
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195222241, 0, 9L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value30
            });
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356347204, 2, 3, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value31
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(9, 6, 1462269205))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value32
            });
            // This parameter carries a fixed 0 and reads nothing from the record, so whatever the
            // statement stores at its placeholder is 0 on every call.
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(3, 35489560, null))
            {
              DbType = DbType.Double,
              Value = 0
            });
            // Value33 through Value46 continue in the same way, each as a double.
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(7, typeof(OptionFutureBlackScholesCall), 1625831129))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value33
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195222235, 8, 7L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value34
            });
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356346544, 23, 8, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value35
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(2, 3, 827620557))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value36
            });
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(6, 35489550, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value37
            });
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(3, 4, 330492749, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value38
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(13, 2, 1462271593))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value39
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(DailyRealizedDividend.Properties), 1921018957))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value40
            });
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(0, 4, 16, 1108841696))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value41
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(1, 2, 1070604985))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value42
            });
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(1, typeof(AutoHedgeNormal), 1625831116))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value43
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195221817, 5, 15L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value44
            });
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356346540, 3, 5, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value45
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(0, 14, 827620607))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value46
            });
            // Creating a default SecurityTypeProperties here writes back into PnlHistory.Current,
            // so the record keeps the new object after the call. The four values read next then
            // come from that object's initial state. Without this step the reads below would throw
            // NullReferenceException, and the catch would turn that into a false return with the
            // main statement never run.
            if (PnlHistory.Current.PrimaryTypeProperties == null)
              PnlHistory.Current.PrimaryTypeProperties = new SecurityTypeProperties();
            // Four values come from each of the two property objects, in the same order:
            // UnRealized_AssetCurrency, Realized_AssetCurrency, BrokerCosts, then
            // Delta_AssetCurrency.
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(1, 35489784, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.PrimaryTypeProperties.UnRealized_AssetCurrency
            });
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(6, typeof(StrategyContext.OnMessageNotificationDelegate), 1625831165))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.PrimaryTypeProperties.Realized_AssetCurrency
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(0, 8, 1462271581))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.PrimaryTypeProperties.BrokerCosts
            });
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356346521, 2, 1, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.PrimaryTypeProperties.Delta_AssetCurrency
            });
            // The secondary object gets the same treatment: a missing one is replaced in the
            // record with a new default before its four values are read.
            if (PnlHistory.Current.SecondaryTypeProperties == null)
              PnlHistory.Current.SecondaryTypeProperties = new SecurityTypeProperties();
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(8, 12, 24, 1108841725))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.SecondaryTypeProperties.UnRealized_AssetCurrency
            });
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(1, 35489763, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.SecondaryTypeProperties.Realized_AssetCurrency
            });
            command.Parameters.Add(new SQLiteParameter(galdaLio.Resources.Strategy.GetTypedString(1, typeof(UnderlyingStock), 1625830676))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.SecondaryTypeProperties.BrokerCosts
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(0, 1, 1462271537))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.SecondaryTypeProperties.Delta_AssetCurrency
            });
            // Flag2 is stored like Flag1, as Int32 1 or 0.
            command.Parameters.Add(new SQLiteParameter(PortfolioViewHistoryDataSettings.ResolveText(356346497, 16, 2, null))
            {
              DbType = DbType.Int32,
              Value = PnlHistory.Current.Flag2 ? 1 : 0
            });
            // Value47 through Value56 follow as doubles.
            command.Parameters.Add(new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(8, 13, 827616152))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value47
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195227050, 1, 13L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value48
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(4, 2, 1070608715))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value49
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(4, 8, 1070608754))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value50
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195227039, 3, 2L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value51
            });
            command.Parameters.Add(new SQLiteParameter(UnderlyingForward.DecodeString(1195222176, 8, 1L))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value52
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(MultiTimeframeHistory<>), 1921023557))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value53
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(PutCallParity), 1921023555))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value54
            });
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(3, 0, 330496670, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value55
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionDoubleTouchWindow.ResolveString(8, 0, 827620581))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value56
            });
            // Date1 goes in as DbType.DateTime. The form the value takes in the database depends
            // on the System.Data.SQLite connection's date-time settings, not on this code.
            command.Parameters.Add(new SQLiteParameter(WarrantPut.DecodeString(3, 35489736, null))
            {
              DbType = DbType.DateTime,
              Value = PnlHistory.Current.Date1
            });
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(2, 11, 330492797, null))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value57
            });
            command.Parameters.Add(new SQLiteParameter(OptionBAWCall.DecodeString(4, 7, 1462271523))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value58
            });
            // Date2 and Date3 are bound the same way as Date1, without any conversion here.
            command.Parameters.Add(new SQLiteParameter(FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(galdaLio.Resources.GammaScalping), 1921018974))
            {
              DbType = DbType.DateTime,
              Value = PnlHistory.Current.Date2
            });
            command.Parameters.Add(new SQLiteParameter(OptionVolatilitySnapshot.GetCachedString(3, 1, 31, 1108841666))
            {
              DbType = DbType.DateTime,
              Value = PnlHistory.Current.Date3
            });
            command.Parameters.Add(new SQLiteParameter(FXOptionPutWindowBarrierUpIn.LookupString(8, 14, 1070604932))
            {
              DbType = DbType.Double,
              Value = PnlHistory.Current.Value59
            });
            // Local current time is the fallback expiry, kept when no selection is found below.
            DateTime expiryDate = DateTime.Now;
            // Orders the selections by the key that DelegateCache.Instance.ConvertExpiryRoll gives
            // each one and takes the first, which is the one with the smallest key. For example,
            // with keys 3, 1 and 2 the selection keyed 1 is chosen. OrderBy is stable, so when
            // keys tie the earliest of them in the original sequence wins. If ExpirySelections
            // itself is null, OrderBy throws ArgumentNullException and the method returns false
            // through the catch.
            OptionChainTradingClassExpirySelection selection = PnlHistory.Current.ExpirySelections.OrderBy(DelegateCache.Instance.ConvertExpiryRoll).FirstOrDefault();
            // A null result means the sequence was empty or its first ordered element was null. In
            // either case expiryDate keeps the DateTime.Now value.
            if (selection != null)
              expiryDate = selection.Expiry;
            // The chosen expiry is the last of the 76 parameters.
            command.Parameters.Add(new SQLiteParameter(AssemblyResolver.GetString(2, 7, 330492774, null))
            {
              DbType = DbType.DateTime,
              Value = expiryDate
            });
            // Executes the main statement once. The returned count of affected rows is ignored, so
            // success means only that no exception was thrown.
            command.ExecuteNonQuery();
          }
          // Reached only after both ExecuteNonQuery calls have returned.
          flag = true;
        }
      }
      catch (Exception ex)
      {
        // Any exception is logged here and swallowed, whether it comes from a lookup, BuildKey, a
        // member of the record, the expiry ordering or either statement. The caller only sees
        // false. Work already done by the first statement is not undone.
        zalneBex.Logger.Iceberg.Error(ex);
        flag = false;
      }
      // The only exit, so the caller always receives a bool and never an exception from the code
      // inside the try.
      return flag;
    }
  }
}
