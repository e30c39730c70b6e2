/*
 * Implements the power, comparison and logical-not operators on Variable operands that carry a
 * scalar Value and an optional Field array. Each method takes operands a, b and result e by
 * reference and overwrites their contents in place instead of returning anything. When b has a
 * field the work goes element by element; otherwise b.Value is applied to each element. Every
 * method ends by recomputing the scalar e.Value from e.Value and b.Value. Comparisons store 1 or 0
 * as doubles, and power passes the constant -9.87654321E+08 through instead of feeding it to
 * Math.Pow.
 */
using System;
using System.Globalization;

namespace PrinoTec.EasyScript
{
  public partial class Script
  {
    /// <summary>
    /// Raises a and e to b's power; count comes from a's field, so b.Field and e.Field must be at
    /// least that long when b has a field.
    /// </summary>
    private static void ProcessPower(ref Variable a, ref Variable b, ref Variable e)
    {
      int count = MathHelpers.size<double>(a.Field);
      if (MathHelpers.size<double>(b.Field) > 0)
      {
        for (int index = 0; index < count; ++index)
        {
          double exponent = b.Field[index];
          // An exponent equal to the constant forces both results at this index to that constant.
          bool missing = System.Math.Abs(exponent - -9.87654321E+08) < double.Epsilon;
          // A zero exponent skips the index before the constant check, leaving a and e unchanged
          // rather than setting them to 1; for example exponent 0 with a.Field[i] = 5 keeps 5.
          if (System.Math.Abs(exponent) <= double.Epsilon)
            continue;
          // If the base or the exponent is the constant, the result is the constant too; otherwise
          // base 2 and exponent 3 store 8.
          if (System.Math.Abs(a.Field[index] - -9.87654321E+08) < double.Epsilon || missing)
            a.Field[index] = -9.87654321E+08;
          else
            a.Field[index] = System.Math.Pow(a.Field[index], b.Field[index]);
          if (System.Math.Abs(e.Field[index] - -9.87654321E+08) < double.Epsilon || missing)
            e.Field[index] = -9.87654321E+08;
          else
            e.Field[index] = System.Math.Pow(e.Field[index], b.Field[index]);
        }
      }
      else if (System.Math.Abs(b.Value - -9.87654321E+08) < double.Epsilon)
      {
        // A scalar exponent equal to the constant sets e to it through SetAllValues, while a is
        // left untouched.
        e.SetAllValues(-9.87654321E+08);
      }
      else if (System.Math.Abs(b.Value) > double.Epsilon)
      {
        // For a nonzero scalar exponent only e's entries are raised, and entries already holding
        // the constant are kept; a zero scalar exponent skips this loop.
        for (int index = 0; index < count; ++index)
        {
          if (System.Math.Abs(e.Field[index] - -9.87654321E+08) >= double.Epsilon)
            e.Field[index] = System.Math.Pow(e.Field[index], b.Value);
        }
      }
      // The scalar result becomes the constant if either operand holds it, else e.Value to the
      // power b.Value, so 3 and 2 give 9.
      if (System.Math.Abs(e.Value - -9.87654321E+08) < double.Epsilon || System.Math.Abs(b.Value - -9.87654321E+08) < double.Epsilon)
        e.Value = -9.87654321E+08;
      else
        e.Value = System.Math.Pow(e.Value, b.Value);
    }

    /// <summary>
    /// Writes 1 where the left side is strictly greater, else 0. With fields on both sides, a and e
    /// are each compared against b.Field; with only a scalar b, just e.Field is compared and
    /// a.Field keeps its values.
    /// </summary>
    private static void ProcessGreater(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            a.Field[index] = a.Field[index] > b.Field[index] ? 1 : 0;
            if (e.FieldLength > 0)
              e.Field[index] = e.Field[index] > b.Field[index] ? 1 : 0;
          }
        }
        else
        {
          // The loop bound comes from a.FieldLength but the loop writes e.Field, so e's field must
          // be at least as long as a's.
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = e.Field[index] > b.Value ? 1 : 0;
        }
      }
      e.Value = e.Value > b.Value ? 1 : 0;
    }

    /// <summary>
    /// Same pattern as ProcessGreater with strict less-than; e.Value 2 against b.Value 5 gives 1.
    /// </summary>
    private static void ProcessLess(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            a.Field[index] = a.Field[index] < b.Field[index] ? 1 : 0;
            if (e.FieldLength > 0)
              e.Field[index] = e.Field[index] < b.Field[index] ? 1 : 0;
          }
        }
        else
        {
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = e.Field[index] < b.Value ? 1 : 0;
        }
      }
      e.Value = e.Value < b.Value ? 1 : 0;
    }

    private static void ProcessLessOrEqual(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            a.Field[index] = a.Field[index] <= b.Field[index] ? 1 : 0;
            if (e.FieldLength > 0)
              e.Field[index] = e.Field[index] <= b.Field[index] ? 1 : 0;
          }
        }
        else
        {
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = e.Field[index] <= b.Value ? 1 : 0;
        }
      }
      e.Value = e.Value <= b.Value ? 1 : 0;
    }

    private static void ProcessGreaterOrEqual(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            a.Field[index] = a.Field[index] >= b.Field[index] ? 1 : 0;
            if (e.FieldLength > 0)
              e.Field[index] = e.Field[index] >= b.Field[index] ? 1 : 0;
          }
        }
        else
        {
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = e.Field[index] >= b.Value ? 1 : 0;
        }
      }
      e.Value = e.Value >= b.Value ? 1 : 0;
    }

    private static void ProcessNotEqual(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            // Values differing by more than double.Epsilon count as unequal; since that is the
            // smallest positive double, this acts as an exact comparison for ordinary values.
            a.Field[index] = System.Math.Abs(a.Field[index] - b.Field[index]) > double.Epsilon ? 1 : 0;
            if (e.FieldLength > 0)
              e.Field[index] = System.Math.Abs(e.Field[index] - b.Field[index]) > double.Epsilon ? 1 : 0;
          }
        }
        else
        {
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = System.Math.Abs(e.Field[index] - b.Value) > double.Epsilon ? 1 : 0;
        }
      }
      e.Value = System.Math.Abs(e.Value - b.Value) > double.Epsilon ? 1 : 0;
    }

    private static void ProcessEqual(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            // Equality uses the same tolerance, so 1 against 1 gives 1 while 1 against 1.0000001
            // gives 0.
            a.Field[index] = System.Math.Abs(a.Field[index] - b.Field[index]) < double.Epsilon ? 1 : 0;
            if (e.FieldLength > 0)
              e.Field[index] = System.Math.Abs(e.Field[index] - b.Field[index]) < double.Epsilon ? 1 : 0;
          }
        }
        else
        {
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = System.Math.Abs(e.Field[index] - b.Value) < double.Epsilon ? 1 : 0;
        }
      }
      e.Value = System.Math.Abs(e.Value - b.Value) < double.Epsilon ? 1 : 0;
    }

    /// <summary>
    /// Negates b only: the prior contents of a and e are ignored and replaced by 1 where b is zero
    /// and 0 where it is nonzero.
    /// </summary>
    private static void ProcessNot(ref Variable a, ref Variable b, ref Variable e)
    {
      if (a.FieldLength > 0)
      {
        if (b.FieldLength > 0)
        {
          for (int index = 0; index < a.FieldLength; ++index)
          {
            // Convert.ToBoolean treats any nonzero double as true, so a b entry of 3.5 yields 0
            // and 0 yields 1.
            a.Field[index] = Convert.ToDouble(!Convert.ToBoolean(b.Field[index]), CultureInfo.InvariantCulture);
            if (e.FieldLength > 0)
              e.Field[index] = Convert.ToDouble(!Convert.ToBoolean(b.Field[index]), CultureInfo.InvariantCulture);
          }
        }
        else
        {
          for (int index = 0; index < a.FieldLength; ++index)
            e.Field[index] = Convert.ToDouble(!Convert.ToBoolean(b.Value), CultureInfo.InvariantCulture);
        }
      }
      e.Value = Convert.ToDouble(!Convert.ToBoolean(b.Value), CultureInfo.InvariantCulture);
    }
  }
}
