/*
 * Gives a trading-series program deep copying and byte-array round trips through BinaryFormatter,
 * plus helpers for counting bars between dates and pre-filling lists. The byte-array methods
 * attach WeakToStrongConverter, which can rewrite the assembly and type names stored in the stream
 * to point at the running assembly before the type is loaded. SerializzationHelpers let an
 * ISerializable type write and read its fields by name, outside delegate fields. Both helpers list
 * fields through GetSerializableFields, so the write order and the read order match.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace fenviLin
{
public class Tools
{
	/// <summary>
	/// Serializes into memory and reads the stream back, so the result is a separate object graph;
	/// no binder is set here, so stored type names resolve as written.
	/// </summary>
	public static T Clone<T>(T obj)
	where T : class, ISerializable
	{
		var formatter = new BinaryFormatter();
		var stream = new MemoryStream();
		try
		{
            formatter.Serialize(stream, obj);
	        // Rewinds to the start; otherwise Deserialize would read from the end of what was just
	        // written.
	        stream.Seek(0, SeekOrigin.Begin);
	        return (T)formatter.Deserialize(stream);
		}
		finally
		{
			if (stream is MemoryStream) stream.Dispose();
		}
	}
	public static T DeSerializzeFromByteArray<T>(byte[] obj)
	where T : class, ISerializable
	{
		T result = default(T);
		var formatter = new BinaryFormatter();
		// The binder may redirect stored type names to the running assembly before the type is
		// loaded.
		formatter.Binder = new WeakToStrongConverter();
		var stream = new MemoryStream(obj);
		try
	    {
	        // A stream holding some other type makes this cast throw, and the exception passes to
	        // the caller.
	        result = (T)formatter.Deserialize(stream);
	    }
	    finally
	    {
	        if (stream is MemoryStream) stream.Dispose();
	    }
        return result;
	}
	public static byte[] SerializzeInByteArray<T>(T obj)
	where T : class, ISerializable
	{
		byte[] result;
		var formatter = new BinaryFormatter();
        formatter.Binder = new WeakToStrongConverter();
        var stream = new MemoryStream();
        try
        {
        	formatter.Serialize(stream, obj);
	        // ToArray copies only the written bytes, so the result has no unused buffer capacity.
	        result = stream.ToArray();
	    }
	    finally
	    {
	    	if (stream is MemoryStream) stream.Dispose();	    	
	    }
		return result;
	}
	//Restituisce il numero di barre del timeframe di riferimento contenute tra le 2 date
	public static double getBarsBeteewnDates(DateTime Date1, DateTime Date2, TimeFrame ReferenceTimeFrame)
	{
		double result = default(double);
		
		// A zero timeframe would otherwise be a divisor of zero.
		if (ReferenceTimeFrame == 0)
		{
			return double.MaxValue;
		}
		// DateDiff returns Date1 minus Date2 in whole minutes, and the timeframe's numeric value
		// is taken as minutes per bar. For example, 08:00 to 10:00 with a value of 60 gives 120 /
		// 60 = 2.
		result = DateAndTime.DateDiff(DateInterval.Minute, Date2, Date1, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) / (double)(int)ReferenceTimeFrame;
		
		return result;
	}
	
	//Restituisce il numero di barre della serie considerando i dati in essa presenti
	public static double getBarsBeteewnDates(DateTime _StartDate, DateTime _EndDate, Serie Serie)
	{
		//questo si deve prendere da i dati sottostanti.
		int _Index1 = Serie.SerieDati.IndexOfKey(_EndDate);
		// The result is the distance between the two dates' positions in the series data, not a
		// count of elapsed time.
		int _Index2 = Serie.SerieDati.IndexOfKey(_StartDate);
		
		return _Index1 - _Index2;
	}
	public static double GetNotANumberDouble()
	{
		return double.NaN;
	}
	public static DateTime GetNotANumberDATETIME()
	{
		return DateTime.MinValue;
	}
	public static IList<U> InizializzaVettore<T, U>(T Lista, U InizializzeValue, int NumeroElementi)
	where T:IList<U>
	{
		// Appends NumeroElementi copies after anything the list already holds. A count of zero or
		// less adds nothing. For a reference type, every slot holds the same instance.
		int _Ciclo = 0;
		for (int _Ciclo1 = NumeroElementi - 1; _Ciclo <= _Ciclo1; _Ciclo++)
		{
			Lista.Add(InizializzeValue);
		}
		return Lista;
	}
    public struct SerializzationHelpers
    {
        #region SERIALIZZAZIONE ISERIALIZZABLE
        //HELPER PER RENDERE PIÙ SEMPLICE L'IMPLEMENTAZIONE DELL'INTERFECCIA
        //partendo dall'oggetto estrae le informazioni dei campi e le mette in una 
        //classe SerializationInfo
        public static void GetObjectDataHelper<T>(SerializationInfo info, StreamingContext context, T obj)
        {
            object _Members;
            object _Value;
            int _Ciclo;
            // Field infos and their values come back in the same order, so entry i of each
            // describes the same field.
            _Members = GetSerializableFields(obj.GetType());
            _Value = FormatterServices.GetObjectData(obj, (MemberInfo[])_Members);
            int _Ciclo1 = ((MemberInfo[])_Members).Length - 1;
            for (_Ciclo = 0; _Ciclo <= _Ciclo1; _Ciclo++)
            {
                info.AddValue(((MemberInfo[])_Members)[_Ciclo].Name, ((object[])_Value)[_Ciclo]);
            }
        }
        #endregion
        #region DESERIALIZZAZIONE ISERIALIZZABLE
        //HELPER PER RENDERE PIÙ SEMPLICE L'IMPLEMENTAZIONE DELL'INTERFECCIA
        //dalla classe SerializationInfo estrae le informazioni dei campi e le usa
        //per ricostruire l'oggetto
        public static void ISerializzableCostructorHelper<T>(SerializationInfo info, StreamingContext context, T obj)
        {
        	object _Members;
            object _Values;
            
            _Members = GetSerializableFields(obj.GetType());
            // Has the same length as the member array. A slot stays null if its field cannot be
            // read from info.
            _Values = new object[((MemberInfo[])_Members).Length - 1 + 1];
            int _Ciclo1 = ((MemberInfo[])_Members).Length - 1;
            for (int _Ciclo = 0; _Ciclo <= _Ciclo1; _Ciclo++)
            {
            	object _Obj = ((MemberInfo[])_Members)[_Ciclo];
                if (((MemberInfo)_Obj).MemberType == MemberTypes.Field)
            	{
            		var _MemberInfo = (FieldInfo)((MemberInfo)_Obj);
                    try
                    {
                        ((object[])_Values)[_Ciclo] = info.GetValue(((MemberInfo)_Obj).Name, _MemberInfo.FieldType);
                    }
                    catch (Exception ex)
                    {
                    	// A missing or unreadable entry is recorded and then cleared, so one
                    	// absent field does not stop the others from loading.
                    	ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
            	}
            }
            // Writes the gathered values straight into obj's fields, with no constructors or
            // setters run.
            FormatterServices.PopulateObjectMembers(obj, (MemberInfo[])_Members, (object[])_Values);
        }
        //Estrae tutti i campi serializzabili da un oggetto
        private static MemberInfo[] GetSerializableFields(Type objectType)
        {
            object _PiedeList;
            object _Val;
            _PiedeList = new ArrayList();
            _Val = FormatterServices.GetSerializableMembers(objectType);
            int _Ciclo;
            int _Ciclo1 = ((MemberInfo[])_Val).Length - 1;
            for (_Ciclo = 0; _Ciclo <= _Ciclo1; _Ciclo = checked(_Ciclo+1))
            {
                object _Val1 = ((MemberInfo[])_Val)[_Ciclo];
                if (_Val1 is FieldInfo)
                {
                    // Skips delegate-typed fields such as event handlers, so listeners are never
                    // written or restored.
                    if (!typeof(System.Delegate).IsAssignableFrom(((FieldInfo)_Val1).FieldType))
                    {
                        ((ArrayList)_PiedeList).Add(_Val1);
                    }
                }
            }
            var v = ((ArrayList)_PiedeList).ToArray(typeof(MemberInfo));
            return (MemberInfo[])v;
        }
        #endregion
    }
    #region CLASSI PER LA DESERIALIZZAZIONE
    //consente ad un oggetto WEAK di essere deserializzato inmodo da ottenere un
    //oggetto STRONG
        public sealed class WeakToStrongConverter : SerializationBinder
	{
        public override Type BindToType(string assemblyName, string typeName)
		{
			Type returnType = null;
			// When the stored assembly name carries these markers, it is replaced with the running
			// assembly's full name, so the type loads from this assembly.
			if (assemblyName.Contains(", Culture=neutral") & assemblyName.Contains("デ鍉蛘竁ˉ商怙醕ȺꂷŸ``"))
			{
				assemblyName = Assembly.GetExecutingAssembly().FullName;
			}
			if ((typeName.Contains("＃д䭩婩䌠ﯠꁫ麯̲耪")) & (typeName.Contains("SecureFlag")))
			{
				// A full assembly name splits on commas into name, Version, Culture and
				// PublicKeyToken, so entry 3 holds the token and entry 1 holds the version.
				var _TypesList = Assembly.GetExecutingAssembly().FullName.Split(',');
				if (_TypesList is string[] && _TypesList.Length > 3)
				{
					var _TypeInfo = _TypesList[3].Split('=');
					if (_TypeInfo != null && _TypeInfo.Length > 1)
					{
						typeName = typeName.Replace("饛覚", String.Format("{0}", _TypeInfo[1].Trim()));
					}
					_TypeInfo = _TypesList[1].Split('=');
					if (_TypeInfo != null && _TypeInfo.Length > 1)
					{
						int _Index = typeName.IndexOf(" メﬃ＊⨔☛Ἴ戲효㠄♠忶Sh");
						string _Head = typeName.Substring(0, _Index);
						typeName = typeName.Substring(_Index + 1);
						_Index = typeName.IndexOf("?");
						// Joins the text before the marker, a '?', the running assembly's version,
						// and the remainder from its first '?' onward.
						typeName = _Head + "?" + _TypeInfo[1].Trim() + typeName.Substring(_Index);
					}
				}
			}
			try
			{
				// Loads the type using the adjusted assembly and type names.
				returnType = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				// A malformed name ends with null, which leaves the type to the formatter's own
				// lookup.
				returnType = null;
				ProjectData.ClearProjectError();
			}
			return returnType;
		}
	}
	#endregion
}
}
