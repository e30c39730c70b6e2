using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Data;



namespace PrinoTec.EasyScript
{
	public static partial class TechnicalAnalysis
	{
		public static void Exp(Variable source, Variable result)
		{
			result.Value = Math.Exp(source.Value);
			// The scalar Value is always updated, even when there is no field data. Math.Exp
			// overflows to positive infinity for inputs above about 709.78.
			if (source.FieldLength < 1) return;
			for (int i = 0; i < source.FieldLength; i++)
				result.Field[i] = Math.Exp(source.Field[i]);
		}

		public static TaSdkField Log(TaSdkField source) {
			var length = source.DataLength;
			var result = new TaSdkField(length);
			for (int i = 0; i < length; i++)
				result.Data[i] = Math.Log(source.Data[i]);
			return result;
		}
		public static void Log(Variable source, Variable result)
		{
			// Math.Log gives negative infinity for 0 and NaN for negative inputs; these pass
			// through unchanged.
			result.Value = Math.Log(source.Value);
			if (source.FieldLength < 1) return;
			for (int i = 0; i < source.FieldLength; i++)
				result.Field[i] = Math.Log(source.Field[i]);
		}

		public static TaSdkField Log10(TaSdkField source)
		{
			var length = source.DataLength;
			var result = new TaSdkField(length);
			for (var i = 0; i < length; i++)
				result.Data[i] = Math.Log10(source.Data[i]);
			return result;
		}
		public static void Log10(Variable source, Variable result)
		{
			result.Value = Math.Log10(source.Value);
			if (source.FieldLength < 1) return;
			for (int i = 0; i < source.FieldLength; i++)
				result.Field[i] = Math.Log10(source.Field[i]);
		}

		/// <summary>
		/// Returns the angles whose tangents are specified in source.
		/// </summary>
		/// <param name="source">Array of input parameters.</param>
		/// <returns>Result data.</returns>
		public static TaSdkField Atan(TaSdkField source)
		{
			var length = source.DataLength;
			var result = new TaSdkField(length);
			for (var i = 0; i < length; i++)
				result.Data[i] = Math.Atan(source.Data[i]);
			return result;
		}

		/// <summary>
		/// Returns the angles whose tangents are specified in source.
		/// </summary>
		/// <param name="source">Input parameters.</param>
		/// <param name="result">Output parameters.</param>
		public static void Atan(Variable source, Variable result)
		{
			result.Value = Math.Atan(source.Value);
			if (source.FieldLength < 1) return;
			for (int i = 0; i < source.FieldLength; i++)
				result.Field[i] = Math.Atan(source.Field[i]);
		}

		/// <summary>
		/// Returns the angles whose sines are specified in source.
		/// </summary>
		/// <param name="source">Array of input parameters.</param>
		/// <returns>Result data.</returns>
		public static TaSdkField Asin(TaSdkField source)
		{
			var length = source.DataLength;
			var result = new TaSdkField(length);
			for (var i = 0; i < length; i++)
				result.Data[i] = Math.Asin(source.Data[i]);
			return result;
		}

		/// <summary>
		/// Returns the angles whose sines are specified in source.
		/// </summary>
		/// <param name="source">Input parameters.</param>
		/// <param name="result">Output parameters.</param>
		public static void Asin(Variable source, Variable result)
		{
			// Inputs outside [-1, 1] give NaN from Math.Asin.
			result.Value = Math.Asin(source.Value);
			if (source.FieldLength < 1) return;
			for (int i = 0; i < source.FieldLength; i++)
				result.Field[i] = Math.Asin(source.Field[i]);
		}

		/// <summary>
		/// Returns the angles whose cosines are specified in source.
		/// </summary>
		/// <param name="source">Array of input parameters.</param>
		/// <returns>Result data.</returns>
		public static TaSdkField Acos(TaSdkField source)
		{
			var length = source.DataLength;
			var result = new TaSdkField(length);
			for (var i = 0; i < length; i++)
				result.Data[i] = Math.Acos(source.Data[i]);
			return result;
		}

		/// <summary>
		/// Returns the angles whose cosines are specified in source.
		/// </summary>
		/// <param name="source">Input parameters.</param>
		/// <param name="result">Output result.</param>
		public static void Acos(Variable source, Variable result)
		{
			// Inputs outside [-1, 1] give NaN from Math.Acos.
			result.Value = Math.Acos(source.Value);
			if (source.FieldLength < 1) return;
			for (int i = 0; i < source.FieldLength; i++)
				result.Field[i] = Math.Acos(source.Field[i]);
		}

		/// <summary>
		/// Returns an array value computed as the square of the elements of the source array.
		/// </summary>
		/// <param name="source">Array of input parameters.</param>
		/// <returns>Result data.</returns>
		public static TaSdkField Square(TaSdkField source)
		{
			// Output length always equals the input DataLength; an empty input yields an empty
			// field and no loop body runs.
			var length = source.DataLength;
			var result = new TaSdkField(length);

			//检查是否支持向量化操作
			if(!System.Numerics.Vector.IsHardwareAccelerated)
				//如果不支持，则使用传统方法
				for (int i = 0; i < length; i++)
				    result.Data[i] = source.Data[i]*source.Data[i];
			else
				if(length > 128) {
					var count = System.Numerics.Vector<double>.Count;
					var start = 0;
					// The loop stops while at least one element is still left, so each vector load
					// of count elements stays inside the array. For example, with length 130 and
					// count 4 the vectors cover 0..127 and the tail loop takes 128 and 129; with
					// length 132 the last full block 128..131 also goes to the tail.
					while (start < length - count) {
						// 一次处理短向量数量的元素
						var vecValues = new System.Numerics.Vector<double>(source.Data, start);
						var vecResult = vecValues * vecValues;
						vecResult.CopyTo(result.Data, start);
						start += count;
					}

					// This tail finishes the elements the vector loop left; it always runs at
					// least once because the loop exits early.
					for (int i = start; i < length; i++)
						result.Data[i] = source.Data[i] * source.Data[i];
				} else {
					// Inputs of 128 or fewer elements with hardware vectors go here; each index
					// writes only its own slot, so the parallel writes never overlap.
					System.Threading.Tasks.Parallel.For(0, length, j => result.Data[j]=source.Data[j] * source.Data[j]);
					return result;
				}
			return result;
		}

		/// <summary>
		/// Returns an array value computed as the result of the square operation
		/// performed on each element of the source array. (vector-element wise)
		/// </summary>
		/// <param name="source">Input values.</param>
		/// <param name="result">result data.</param>
		public static void Square(Variable source, Variable result)
		{
			// The scalar Value is squared whether or not field data follows.
			result.Value = source.Value* source.Value;

			if (source.FieldLength < 1) return;

			if (!System.Numerics.Vector.IsHardwareAccelerated)
				for (int i = 0; i < source.FieldLength; i++)
					result.Field[i] = source.Field[i]*source.Field[i];
			else
				{
					var count = System.Numerics.Vector<double>.Count;
					var start = 0;
					// Same bound as the field overload: the vector reads from source.Field and
					// writes to result.Field never pass the end. Both arrays must hold at least
					// source.FieldLength elements.
					while(start < source.FieldLength - count) {
						var vecValues = new System.Numerics.Vector<double>(source.Field, start);
						var vecResult = vecValues * vecValues;
						vecResult.CopyTo(result.Field, start);
						start += count;
					}

					for(var i = start; i < source.FieldLength; i++)
						result.Field[i] = source.Field[i]*source.Field[i];
				}
		}

		/// <summary>
		/// Returns an array containing the square root of the floating-point element of
		/// the source data, or 0 if the value is negative.
		/// </summary>
		/// <param name="source">Array of input parameters.</param>
		/// <returns>Result data.</returns>
		public static TaSdkField SquareRoot(TaSdkField source)
		{
			var length = source.DataLength;
			var result = new TaSdkField(length);

			if (!System.Numerics.Vector.IsHardwareAccelerated)
			{
				// Without hardware vectors this falls back to a parallel loop; each index is
				// written at most once and independently.
				System.Threading.Tasks.Parallel.For(0, length, i => { var value = source.Data[i]; if (value > 0) result.Data[i] = Math.Sqrt(value); });
			}
			else
			{
				var count = System.Numerics.Vector<double>.Count;
				var start = 0;
				while (start < length - count)
				{
					var b = new System.Numerics.Vector<double>(source.Data, start);
					// The square root is computed on every lane, and negative lanes give NaN
					// there. The select then replaces every lane not strictly above zero with 0,
					// including NaN inputs, so no NaN reaches the output.
					var vecSource = System.Numerics.Vector.ConditionalSelect(System.Numerics.Vector.GreaterThan(b, System.Numerics.Vector<double>.Zero), System.Numerics.Vector.SquareRoot(b), System.Numerics.Vector<double>.Zero);
					vecSource.CopyTo(result.Data, start);
					start += count;
				}
				// Only positive values are written here. Other slots keep whatever the new
				// TaSdkField holds, which differs from the Variable overload that stores 0
				// explicitly.
				for (int i = start; i < length; i++)
				{
					var value = source.Data[i];
					if (value > 0)
						result.Data[i] = Math.Sqrt(value);
				}

			}
			return result;
		}

		/// <summary>
		/// Square root of a number
		/// </summary>
		/// <param name="source">The input value.</param>
		/// <param name="result">The result value.</param>
		public static void SquareRoot(Variable source, Variable result)
		{
			// Zero, negative and NaN values all give 0 rather than NaN, matching the rule the
			// vector lanes follow.
			if (source.Value > 0)
				result.Value = Math.Sqrt(source.Value);
			else
				result.Value = 0;

			if (source.FieldLength < 1)
				return;

			if (!System.Numerics.Vector.IsHardwareAccelerated)
			{
				for (int i = 0; i < source.FieldLength; i++)
				{
					var value = source.Field[i];
					result.Field[i] = 0;
					if (value > 0)
						result.Field[i] = Math.Sqrt(value);
				}
			}
			else
			{
				var count = System.Numerics.Vector<double>.Count;
				var start = 0;
				while (start < source.FieldLength - count)
				{
					var vecValues = new System.Numerics.Vector<double>(source.Field, start);
					// Negative, zero and NaN lanes become 0, the same result as the scalar tail
					// below.
					var vecResult = System.Numerics.Vector.ConditionalSelect(System.Numerics.Vector.GreaterThan(vecValues, System.Numerics.Vector<double>.Zero), System.Numerics.Vector.SquareRoot(vecValues), System.Numerics.Vector<double>.Zero);
					vecResult.CopyTo(result.Field, start);
					start += count;
				}
				for (var i = start; i < source.FieldLength; i++)
				{
					var value = source.Field[i];
					// The slot is cleared first so that a non-positive value leaves 0 and not a
					// stale value from an earlier call.
					result.Field[i] = 0;
					if (value > 0)
						result.Field[i] = Math.Sqrt(value);
				}

			}

		}
	}
}
