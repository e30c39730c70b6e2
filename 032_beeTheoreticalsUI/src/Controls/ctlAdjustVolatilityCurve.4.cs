/*
 * Builds a read-only grid of strike columns and three zero-filled rows for the expiry nearest the
 * curve's day count. GetCurveDate picks that expiry, and FillGrid then rebuilds the grid in a
 * fixed order: columns first, then rows. CreateRows sizes each row from the column count, so it
 * must run after CreateStrikeColumns. The strike column nearest ႠႭ is stored in r.ႰႤ while the
 * columns are built.
 */
namespace beeTheoreticalsUI.Controls
{
 using System;
 using System.Collections.Generic;
 using System.Drawing;
 using System.Linq;
 using System.Windows.Forms;
 using calneVo;
 using galdaLio.Underlyings;
 using beeTheoreticals;
 using DataFeed;
 using DevComponents.DotNetBar.SuperGrid;
 using DevComponents.DotNetBar.SuperGrid.Style;
 using beeUI;

 public partial class ctlAdjustVolatilityCurve : UserControl
 {
  #region Methods

  /// <summary>
  /// Returns DateTime.MaxValue whenever the curve, the underlying or its expiries are missing.
  /// Otherwise each expiry is keyed by its day count from the reference date. Two identical expiry
  /// dates would make Add throw on the duplicate key.
  /// </summary>
  private DateTime GetCurveDate()
  {
   DateTime chosen = DateTime.MaxValue;
   TheoreticalCurve curve = r.ႷႥ as TheoreticalCurve;
   if (curve == null)
    return chosen;
   if (r.ႰႼ == null)
    return chosen;
   if (Properties.Resources.ႣႭ<Underlying>(r.ႰႼ, 'ʩ', 705) == null)
    return chosen;

   List<DateTime> expiries = Properties.Resources.ႣႭ<Underlying>(r.ႰႼ, 'Ɔ', 494).GetAllTradingClassExpiries() as List<DateTime>;
   if (expiries == null || expiries.Count < 1)
    return chosen;

   SortedDictionary<double, DateTime> expiriesByDays = new SortedDictionary<double, DateTime>();
   DateTime referenceDate = Resources.Forms.frmAcquisitionParams.Ⴀ(71, 'B');
   foreach (DateTime expiryDate in expiries)
   {
    TimeSpan span = expiryDate - referenceDate;
    expiriesByDays.Add(span.TotalDays, expiryDate);
   }

   // The key that FindNearest returns for curve.Days is looked up to get its expiry date. For
   // example, if the expiries are 10 and 38 days out, the chosen date is the one for the key it
   // returns. If TryGetValue finds no such key, the result is default(DateTime), not MaxValue.
   double nearest = expiriesByDays.Keys.ToList().FindNearest(curve.Days);
   expiriesByDays.TryGetValue(nearest, out chosen);
   return chosen;
  }

  /// <summary>
  /// Rows are cleared before columns are rebuilt so that no old row outlives the column layout it
  /// was built for.
  /// </summary>
  private void FillGrid()
  {
   ႥႠ.PrimaryGrid.Rows.Clear();

   CreateStrikeColumns();
   CreateRows();
   ႥႠ.Font = Font;

   Properties.Resources.ႥႠ<GridColumnHeader>(
    ႨႥ<GridPanel>(ႥႠ.PrimaryGrid, 242, 185),
    Forms.frmAdjustVolatilityCurve.ႳႤ<GridPanel>(ႥႠ.PrimaryGrid, 744, 656),
    180, 224);
   ႥႠ.PrimaryGrid.ShowRowHeaders = false;

   // The label shows the whole days from now to the chosen expiry. For example, 2.6 days rounds to
   // 3. When GetCurveDate returns MaxValue, the count becomes very large.
   TimeSpan span = GetCurveDate() - DateTime.Now;
   int days = (int)Math.Round(span.TotalDays);
   r.ႷႠ.Text = string.Format(
    Forms.frmAcquisitionParams.ႭႣ(1155764235, 7, typeof(ctlVolatilitySurface.ႰႤႳႠ)),
    ႷႠ.ToString(),
    days.ToString());
  }

  /// <summary>
  /// Returns before clearing when the underlying is missing, so the earlier columns stay in place.
  /// </summary>
  private void CreateStrikeColumns()
  {
   if (r.ႰႼ == null)
    return;
   if (Properties.Resources.ႣႭ<Underlying>(r.ႰႼ, ' ', 72) == null)
    return;

   ႥႠ.PrimaryGrid.Columns.Clear();

   GridColumn firstColumn = new GridColumn();
   Properties.Resources.ႥႣ<GridColumn>(firstColumn, false, 981, 951);
   Forms.frmAcquisitionParams.ႥႠ<GridColumn>(firstColumn, Tbool.False, 1006, 991);
   Properties.Resources.ႥႣ<GridColumn>(firstColumn, true, 519, 612);
   Forms.frmAdjustVolatilityCurve.ႳႥ<GridColumn, string>(firstColumn, Forms.frmAcquisitionParams.ႭႣ(1155764257, 0, typeof(Forms.frmVolatilitySurface.ႰႤႰႥ)), 'è', 208);
   Forms.frmAdjustVolatilityCurve.ႳႥ<GridColumn, string>(firstColumn, Forms.frmAcquisitionParams.ႭႣ(1155764269, 8, typeof(Resources.Forms.frmAcquisitionParams)), 'A', 120);
   Properties.Resources.ႥႣ<GridColumn>(firstColumn, true, 487, 387);
   Forms.frmAcquisitionParams.ႥႷ<GridElement, object>(firstColumn, null, 600, 'ɴ');
   ႥႠ.PrimaryGrid.Columns.Add(firstColumn);

   DateTime curveDate = GetCurveDate();
   List<double> strikes = Properties.Resources.ႣႭ<Underlying>(r.ႰႼ, 'Ɍ', 548).GetStrikes(curveDate) as List<double>;
   if (strikes == null)
    return;

   // Sorting puts the strike columns in ascending order from left to right.
   strikes.Sort();
   double nearestStrike = strikes.FindNearest(ႠႭ);

   foreach (double strike in strikes)
   {
    string strikeText = strike.ToString((IFormatProvider)ႨႳ('̪', 893));
    Color backColor;
    Color selectedBackColor;

    // For calls, strikes at or below ႠႭ are in the money; otherwise strikes at or above it are.
    // With ႠႭ = 100, a call at 95 is ITM and one at 105 is OTM. A strike of exactly 100 is ITM for
    // either series.
    bool inTheMoney = ႷႠ == OptionSeries.Call ? strike <= ႠႭ : strike >= ႠႭ;
    if (inTheMoney)
    {
     backColor = beeSuperGrid.ITM_BackColor;
     selectedBackColor = beeSuperGrid.ITM_SelectedBackColor;
    }
    else
    {
     backColor = beeSuperGrid.OTM_BackColor;
     selectedBackColor = beeSuperGrid.OTM_SelectedBackColor;
    }

    GridColumn column = new GridColumn();
    Properties.Resources.ႥႣ<GridColumn>(column, false, 444, 478);
    Forms.frmAdjustVolatilityCurve.ႳႰ<GridColumn>(column, ColumnAutoSizeMode.Fill, 556, 'Ɂ');
    Forms.frmAcquisitionParams.ႥႠ<GridColumn>(column, Tbool.False, 568, 521);
    Properties.Resources.ႥႣ<GridColumn>(column, true, 626, 529);
    Forms.frmAdjustVolatilityCurve.ႳႥ<GridColumn, string>(column, strikeText, 'ˁ', 761);
    // The appended Guid keeps column names distinct even if two strikes format to the same text.
    string columnName = string.Concat(
     Forms.frmAcquisitionParams.ႭႣ(1155764306, 2, typeof(ctlAdjustVolatilityCurve.ႰႤႳႣ)),
     strikeText,
     Forms.frmAcquisitionParams.ႭႣ(1155764299, 2, typeof(ctlAdjustVolatilityCurve.c)),
     Guid.NewGuid().ToString());
    Forms.frmAdjustVolatilityCurve.ႳႥ<GridColumn, string>(column, columnName, 'ħ', 286);
    column.ReadOnly = true;
    column.Tag = strike;

    column.CellStyles.Default.Alignment = Alignment.MiddleCenter;
    column.CellStyles.Default.Background.Color1 = backColor;
    column.CellStyles.Default.Background.Color2 = backColor;
    column.CellStyles.Selected.Background.Color1 = selectedBackColor;
    column.CellStyles.Selected.Background.Color2 = selectedBackColor;

    // If the strike list holds duplicates, the last matching column is the one kept in r.ႰႤ.
    if (Math.Abs(strike - nearestStrike) < double.Epsilon)
    {
     r.ႰႤ = column;
    }

    ႥႠ.PrimaryGrid.Columns.Add(column);
   }

   // Freezing one column keeps the row-label column visible while the strikes scroll.
   ႥႠ.PrimaryGrid.FrozenColumnCount = 1;
  }

  private void CreateRows()
  {
   // Each name becomes one row, so the grid gets exactly three rows.
   string[] rowNames = new string[]
   {
    Forms.frmAcquisitionParams.ႭႣ(1155764301, 0, typeof(Forms.frmAcquisitionParams)),
    Forms.frmAcquisitionParams.ႭႣ(1155764291, 7, typeof(ctlAdjustVolatilityCurve.ႰႤႰႨ)),
    Forms.frmAcquisitionParams.ႭႣ(1155764344, 4, typeof(ctlVolatilitySurface.ႰႤႳႥ))
   };

   for (int num = 0; num < rowNames.Length; num++)
   {
    string rowName = rowNames[num];
    int columnCount = ႥႠ.PrimaryGrid.Columns.Count;
    if (columnCount < 1)
     continue;

    // Index 0 holds the row label, and every strike cell starts at 0d. With no columns at all, the
    // row is skipped.
    object[] values = new object[columnCount];
    for (int k = 1; k < columnCount; k++)
    {
     values[k] = 0d;
    }
    values[0] = rowName;

    GridRow row = new GridRow(values);
    ႥႠ.PrimaryGrid.Rows.Add(row);
   }

   ႠႠႠ();
  }

  #endregion
 }
}
