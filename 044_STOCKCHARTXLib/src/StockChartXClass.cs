/*
 * Exposes a COM charting control to managed code as a runtime-callable class. Every member is an
 * extern stub with no managed body, so each call is passed by the runtime into the registered COM
 * object, and that object does the work. Series and drawn items are named by strings marshaled as
 * BSTR, or as LPWStr in a few members. Records, panels and pixels are ints, values and dates are
 * doubles, and colors are 32-bit numbers. The class declares no fields, so any state shared
 * between calls lives in the COM instance behind each managed object. Paired get_/set_ methods
 * that share one DispId form indexed COM properties, which C# can only reach as methods.
 */
namespace STOCKCHARTXLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with this Guid makes `new StockChartXClass()` ask COM to create the class
    /// registered under that CLSID; if the control is not registered on the machine, construction
    /// throws a COMException. The type-library flags mark the class as creatable, licensed and a
    /// control, so creating it may need a license key. ClassInterfaceType.None means no class
    /// interface is generated, and callers reach the members through the implemented interfaces.
    /// ComSourceInterfaces holds a null-separated list, ended by a double null, that names one
    /// event source interface; it backs the .NET events declared by _DStockChartXEvents_Event.
    /// </summary>
    [ComImport, Guid("89D9AAAF-DC4F-4F72-A003-D2EDB8644A44"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("STOCKCHARTXLib._DStockChartXEvents\0\0")]
    public class StockChartXClass : _DStockChartX, StockChartX, _DStockChartXEvents_Event
    {
        /// <summary>
        /// Name is marshaled as a BSTR, a length-prefixed UTF-16 string that the marshaler
        /// allocates for the call and frees when the call returns. JDate and Value go across as
        /// plain 8-byte doubles. The InternalCall flag means the runtime supplies the body, and
        /// nothing on the managed side checks the arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(99)]
        public virtual extern void AppendValue([MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        /// <summary>
        /// Declaration order does not follow DispId order: AppendValue is 99 and EditValue is 63.
        /// Late-bound callers find a member by its DispId, so changing one of these numbers sends
        /// those calls to a different member or to none.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern void EditValue([MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(64)]
        public virtual extern void ClearValues([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(65)]
        public virtual extern void Update();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern void RemoveSeries([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Records is a 32-bit signed count passed by value. No managed-side range check runs, so a
        /// negative or very large count reaches the control unchanged. The same holds for
        /// ScrollRight, ZoomIn and ZoomOut.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(66)]
        public virtual extern void ScrollLeft(int Records);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(67)]
        public virtual extern void ScrollRight(int Records);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(68)]
        public virtual extern void ZoomIn(int Records);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(69)]
        public virtual extern void ZoomOut(int Records);
        /// <summary>
        /// The double comes straight back from the control. The managed side adds no sentinel value
        /// and no lookup of its own, so how an unknown Name or an out-of-range Record is reported
        /// depends entirely on the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern double GetValue([MarshalAs(UnmanagedType.BStr)] string Name, int Record);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(71)]
        public virtual extern double GetValueByJDate([MarshalAs(UnmanagedType.BStr)] string Name, double JDate);
        /// <summary>
        /// Takes six int date and time parts and returns a double, the same type that the JDate
        /// parameters across this class accept; ToJulianDateEx adds a milliseconds part. The parts
        /// are not validated here, so a month of 13 is passed through as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern double ToJulianDate(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond);
        /// <summary>
        /// The control returns the string as a BSTR that it allocates. The marshaler copies it into
        /// a managed string and frees the BSTR, so the caller is left holding no unmanaged memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(73)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FromJulianDate(double JulianDate);
        /// <summary>
        /// SeriesType is an enum of this library and crosses as its underlying integer. Panel is a
        /// plain int index. The int result comes from the control unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern int AddSeries([MarshalAs(UnmanagedType.BStr)] string Name, SeriesType Type, int Panel);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern int AddChartPanel();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(75)]
        public virtual extern void ResetZoom();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(76)]
        public virtual extern void RemoveAllSeries();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(77)]
        public virtual extern void ZoomUserDefined();
        /// <summary>
        /// FileName goes to the control as given, without being checked or normalized here. The int
        /// result of SaveFile and LoadFile is passed back untouched, and the managed layer attaches
        /// no meaning to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(78)]
        public virtual extern int SaveFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(79)]
        public virtual extern int LoadFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern void ClearDrawings();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(81)]
        public virtual extern void ShowLastTick([MarshalAs(UnmanagedType.BStr)] string Series, double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(82)]
        public virtual extern void ReDrawYScale(int Panel);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(83)]
        public virtual extern int GetPanelBySeriesName([MarshalAs(UnmanagedType.BStr)] string Series);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(84)]
        public virtual extern void PrintChart();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(85)]
        public virtual extern void RemoveSymbolObject([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The position is given as Panel, Value and Record, followed by two BSTR strings, Key and
        /// Text. Key here is the same kind of string parameter that RemoveSymbolObject,
        /// RemoveObject and the Object… property accessors take.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(86)]
        public virtual extern void AddSymbolObject(int Panel, double Value, int Record, SymbolType Type, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(87)]
        public virtual extern void AddUserSymbolObject(SymbolType Type, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text);
        /// <summary>
        /// Color is a uint tagged with the stdole.OLE_COLOR alias, laid out as 0x00BBGGRR. For
        /// example, 0x000000FF is red and 0x00FF0000 is blue, and a high byte of 0x80 selects a
        /// system color index instead of an RGB value. ColorTranslator.ToOle(Color.Red) returns
        /// 255, which cast to uint gives that red. X and Y are int pixel values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(88)]
        public virtual extern void AddStaticText(int Panel, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Key, [ComAliasName("stdole.OLE_COLOR")] uint Color, bool Selectable, int X, int Y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(89)]
        public virtual extern void AddUserDefinedText([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The parameter has the same name as its enum type ObjectType. Inside this signature the
        /// name refers to the parameter, which crosses as the enum's integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(90)]
        public virtual extern void RemoveObject(ObjectType ObjectType, [MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(91)]
        public virtual extern void AddUserTrendLine([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(92)]
        public virtual extern void SaveChartBitmap([MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Returns a double for a series Name and an int Record, in the same double form that
        /// ToJulianDate produces.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(93)]
        public virtual extern double GetJDate([MarshalAs(UnmanagedType.BStr)] string Name, int Record);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(94)]
        public virtual extern void ForcePaint();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(95)]
        public virtual extern int GetXPixel(int Record);
        /// <summary>
        /// The get_ and set_ methods, both marked SpecialName with DispId 156, are the two halves
        /// of one COM indexed property keyed by Panel. C# cannot declare indexed properties, so
        /// callers invoke the methods directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(156)]
        public virtual extern int get_PanelY1(int Panel);
        /// <summary>
        /// The trailing p1 is the value being assigned, and every set_ member here puts that value
        /// after its index arguments. In set_PanelY1(1, 40), Panel 1 is the index and 40 is sent as
        /// the property-put value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(156)]
        public virtual extern void set_PanelY1(int Panel, int p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(157)]
        public virtual extern int get_PanelY2(int Panel);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(157)]
        public virtual extern void set_PanelY2(int Panel, int p1);
        /// <summary>
        /// Returns the OLE_COLOR as a uint. This uint form matches AddStaticText and
        /// set_SeriesColor but not the int color members further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(158)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_ObjectColor([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(158)]
        public virtual extern void set_ObjectColor([MarshalAs(UnmanagedType.BStr)] string Key, [ComAliasName("stdole.OLE_COLOR")] uint p1);
        /// <summary>
        /// A bool with no MarshalAs uses the COM default here, the 16-bit VARIANT_BOOL, in which
        /// true is -1 and false is 0. The marshaler converts it to and from a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(159)]
        public virtual extern bool get_ObjectSelectable([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(159)]
        public virtual extern void set_ObjectSelectable([MarshalAs(UnmanagedType.BStr)] string Key, bool p1);
        /// <summary>
        /// The enum comes back as whatever integer the control sends. C# lets a value outside
        /// SeriesType's declared members convert without error, so a switch on the result needs a
        /// default branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(160)]
        public virtual extern SeriesType get_SeriesType([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(160)]
        public virtual extern void set_SeriesType([MarshalAs(UnmanagedType.BStr)] string Name, SeriesType p1);
        /// <summary>
        /// Style is a raw int, unlike the enum-typed SeriesType property, so the managed side
        /// constrains it to no named set of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(161)]
        public virtual extern int get_SeriesStyle([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(161)]
        public virtual extern void set_SeriesStyle([MarshalAs(UnmanagedType.BStr)] string Name, int p1);
        /// <summary>
        /// This property is keyed by a parameter called Name, while ObjectColor and
        /// ObjectSelectable use Key. Both are BSTR strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(162)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ObjectText([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(162)]
        public virtual extern void set_ObjectText([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(163)]
        public virtual extern int get_ObjectWeight([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(163)]
        public virtual extern void set_ObjectWeight([MarshalAs(UnmanagedType.BStr)] string Name, int p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(164)]
        public virtual extern int get_ObjectStyle([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(164)]
        public virtual extern void set_ObjectStyle([MarshalAs(UnmanagedType.BStr)] string Name, int p1);
        /// <summary>
        /// Indexed by a series string and holds a bool. It uses the same VARIANT_BOOL marshaling as
        /// ObjectSelectable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(165)]
        public virtual extern bool get_ShareScale([MarshalAs(UnmanagedType.BStr)] string Series);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(165)]
        public virtual extern void set_ShareScale([MarshalAs(UnmanagedType.BStr)] string Series, bool p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(166)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_SeriesColor([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(166)]
        public virtual extern void set_SeriesColor([MarshalAs(UnmanagedType.BStr)] string Name, [ComAliasName("stdole.OLE_COLOR")] uint p1);
        /// <summary>
        /// Maps a Panel and a double Value to an int pixel. GetYValueByPixel goes the other way but
        /// takes only a pixel and no panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(96)]
        public virtual extern int GetYPixel(int Panel, double Value);
        /// <summary>
        /// The index order is Record then Name, the reverse of GetSeriesCustomColor (SeriesName,
        /// Record). The color here is a plain int, not the uint OLE_COLOR, so a system color with
        /// the high bit set reads as negative: unchecked((int)0x80000005u) is -2147483643. Moving a
        /// color between the two forms needs an unchecked cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(167)]
        public virtual extern int get_BarColor(int Record, [MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(167)]
        public virtual extern void set_BarColor(int Record, [MarshalAs(UnmanagedType.BStr)] string Name, int p2);
        /// <summary>
        /// Each endpoint is passed as Value then Record, whereas SetObjectPosition takes Record
        /// then Value. Because an int converts silently to double, a call with a record and a value
        /// swapped can still compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(97)]
        public virtual extern void DrawTrendLine(int Panel, double LeftValue, int LeftRecord, double RightValue, int RightRecord, [MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The bool result comes back through VARIANT_BOOL. The Indicator enum crosses as its
        /// integer value, and UserParams is passed as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(98)]
        public virtual extern bool AddIndicatorSeries(Indicator IndicatorType, [MarshalAs(UnmanagedType.BStr)] string Key, int Panel, bool UserParams);
        /// <summary>
        /// ParamNum is a 16-bit short, with a range of -32768 to 32767. A literal such as 1
        /// converts implicitly, but an int variable needs an explicit cast. The value types are
        /// split across separate properties: Str, Dbl and Int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(168)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_IndPropStr([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(168)]
        public virtual extern void set_IndPropStr([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, [MarshalAs(UnmanagedType.BStr)] string p2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(169)]
        public virtual extern double get_IndPropDbl([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(169)]
        public virtual extern void set_IndPropDbl([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, double p2);
        /// <summary>
        /// Returns a short, so an indicator parameter above 32767 cannot be represented through
        /// this pair. AddCustomIndDlgIndPropInt, by contrast, takes an int default value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(170)]
        public virtual extern short get_IndPropInt([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(170)]
        public virtual extern void set_IndPropInt([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, short p2);
        /// <summary>
        /// Both the help file name and the int topic are passed through unchanged. The managed code
        /// does not check that the file exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern void ShowHelp([MarshalAs(UnmanagedType.BStr)] string chmFileName, int helpTopic);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern void ShowIndicatorDialog([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(104)]
        public virtual extern void AddHorizontalLine(int Panel, double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(105)]
        public virtual extern void RemoveHorizontalLine(int Panel, double Value);
        /// <summary>
        /// Indexed by an int Index, unlike the short ParamNum used by the indicator and line-study
        /// parameter properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(171)]
        public virtual extern double get_PriceStyleParam(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(171)]
        public virtual extern void set_PriceStyleParam(int Index, double p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(106)]
        public virtual extern void EnumIndicators();
        /// <summary>
        /// Max comes before Min, and both are doubles, so swapping them compiles without any
        /// warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(107)]
        public virtual extern void SetYScale(int Panel, double Max, double Min);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(108)]
        public virtual extern void ResetYScale(int Panel);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(109)]
        public virtual extern void EnumPriceStyles();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern double GetMaxValue([MarshalAs(UnmanagedType.BStr)] string Series);
        /// <summary>
        /// Uses the same Panel, Value, Record position as AddSymbolObject, but takes a BSTR
        /// FileName where that method takes a SymbolType.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern void AddSymbolObjectFromFile(int Panel, double Value, int Record, [MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(112)]
        public virtual extern double GetMinValue([MarshalAs(UnmanagedType.BStr)] string Series);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(113)]
        public virtual extern int GetObjectStartRecord([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(114)]
        public virtual extern int GetObjectEndRecord([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(115)]
        public virtual extern double GetObjectStartValue([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(116)]
        public virtual extern double GetObjectEndValue([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// Takes no series name, unlike AppendValue. The tick is described by JDate, Value, Volume
        /// and the IsNewBar flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(117)]
        public virtual extern void AppendValueAsTick(double JDate, double Value, double Volume, bool IsNewBar);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(118)]
        public virtual extern int GetRecordByJDate(double JDate);
        /// <summary>
        /// Both colors are uint OLE_COLOR values in the 0x00BBGGRR layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(119)]
        public virtual extern void SetSeriesUpDownColors([MarshalAs(UnmanagedType.BStr)] string Name, [ComAliasName("stdole.OLE_COLOR")] uint UpColor, [ComAliasName("stdole.OLE_COLOR")] uint DownColor);
        /// <summary>
        /// Each point is given as Record then Value, the reverse of DrawTrendLine's order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(120)]
        public virtual extern void SetObjectPosition([MarshalAs(UnmanagedType.BStr)] string Key, int StartRecord, double StartValue, int EndRecord, double EndValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(172)]
        public virtual extern bool get_SeriesVisible([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(172)]
        public virtual extern void set_SeriesVisible([MarshalAs(UnmanagedType.BStr)] string Name, bool p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(121)]
        public virtual extern double GetYValueByPixel(int Pixel);
        /// <summary>
        /// DispId 173 has only a getter, so SeriesName is a read-only indexed property keyed by an
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(173)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SeriesName(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(122)]
        public virtual extern int GetIndicatorCountByType(Indicator IndicatorType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(123)]
        public virtual extern void ResetBarColors();
        /// <summary>
        /// These numbered variants are neither declared nor numbered in order: Value1, Value2 and
        /// Value3 are DispIds 125, 126 and 129, and ByJDate1, ByJDate2 and ByJDate3 are 127, 124
        /// and 128. A late-bound caller must use each method's own number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(124)]
        public virtual extern double GetPriceStyleValueByJDate2(double JDate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(125)]
        public virtual extern double GetPriceStyleValue1(int Record);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(126)]
        public virtual extern double GetPriceStyleValue2(int Record);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(127)]
        public virtual extern double GetPriceStyleValueByJDate1(double JDate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(128)]
        public virtual extern double GetPriceStyleValueByJDate3(double JDate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(129)]
        public virtual extern double GetPriceStyleValue3(int Record);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern void EnumSeries();
        /// <summary>
        /// Takes the series name plus source and target panel ints, with no managed check that the
        /// two panels differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(131)]
        public virtual extern void MoveSeries([MarshalAs(UnmanagedType.BStr)] string Name, int FromPanel, int ToPanel);
        /// <summary>
        /// Differs from EditValue only in its second argument, which is an int Record instead of a
        /// double JDate. Calling EditValue(name, 5, v) compiles, with 5 becoming the JDate 5.0, so
        /// choose the method by the kind of position you hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(132)]
        public virtual extern void EditValueByRecord([MarshalAs(UnmanagedType.BStr)] string Name, int Record, double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(133)]
        public virtual extern void RecalculateIndicators();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(134)]
        public virtual extern void DrawLineStudy(StudyType Type, [MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// Takes the same arguments as CrossOverValue, but this method returns an int while that
        /// one returns a double. Series1 and Series2 are both strings, so swapping them compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(135)]
        public virtual extern int CrossOverRecord(int Record, [MarshalAs(UnmanagedType.BStr)] string Series1, [MarshalAs(UnmanagedType.BStr)] string Series2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(136)]
        public virtual extern double CrossOverValue(int Record, [MarshalAs(UnmanagedType.BStr)] string Series1, [MarshalAs(UnmanagedType.BStr)] string Series2);
        /// <summary>
        /// Keyed by the Key string and a short ParamNum, the same index shape as IndPropDbl.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(174)]
        public virtual extern double get_LineStudyParam([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(174)]
        public virtual extern void set_LineStudyParam([MarshalAs(UnmanagedType.BStr)] string Key, short ParamNum, double p2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(137)]
        public virtual extern bool IsSelected([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// Each template method takes a BSTR path and returns an int unchanged, like SaveFile and
        /// LoadFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(138)]
        public virtual extern int SaveGeneralTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(139)]
        public virtual extern int LoadGeneralTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern int SaveObjectTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(141)]
        public virtual extern int LoadObjectTemplate([MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Counts by ObjectType enum, whereas GetObjectCountPerPanel counts by an int panel index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(142)]
        public virtual extern int GetObjectCount(ObjectType Type);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(143)]
        public virtual extern void ClearAllSeries();
        /// <summary>
        /// The three AddCustomIndDlgIndProp… methods differ only in DefValue's type (string, int,
        /// double), and each returns a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(144)]
        public virtual extern short AddCustomIndDlgIndPropStr([MarshalAs(UnmanagedType.BStr)] string IndicatorName, ParamType ParamType, [MarshalAs(UnmanagedType.BStr)] string DefValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(145)]
        public virtual extern short AddCustomIndDlgIndPropInt([MarshalAs(UnmanagedType.BStr)] string IndicatorName, ParamType ParamType, int DefValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(146)]
        public virtual extern short AddCustomIndDlgIndPropDbl([MarshalAs(UnmanagedType.BStr)] string IndicatorName, ParamType ParamType, double DefValue);
        /// <summary>
        /// Data is an object marshaled as a VARIANT, so the runtime chooses the variant type from
        /// the managed value. A double[] becomes a SAFEARRAY of VT_R8, and a boxed double becomes
        /// VT_R8. Append is a bool, and the int result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(147)]
        public virtual extern int SetCustomIndicatorData([MarshalAs(UnmanagedType.BStr)] string IndicatorName, [MarshalAs(UnmanagedType.Struct)] object Data, bool Append);
        /// <summary>
        /// ZOrder and FillStyle are enums, so values outside their declared members still convert
        /// without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(175)]
        public virtual extern ZOrder get_ObjectZOrder([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(175)]
        public virtual extern void set_ObjectZOrder([MarshalAs(UnmanagedType.BStr)] string Key, ZOrder p1);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(176)]
        public virtual extern FillStyle get_ObjectFillStyle([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(176)]
        public virtual extern void set_ObjectFillStyle([MarshalAs(UnmanagedType.BStr)] string Key, FillStyle p1);
        /// <summary>
        /// Takes the same Series string as GetMaxValue and GetMinValue, and returns a double chosen
        /// by the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(148)]
        public virtual extern double GetVisibleMaxValue([MarshalAs(UnmanagedType.BStr)] string Series);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(149)]
        public virtual extern double GetVisibleMinValue([MarshalAs(UnmanagedType.BStr)] string Series);
        /// <summary>
        /// Both names are BSTR strings, so a call with TrendLineName and SeriesName swapped
        /// compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(150)]
        public virtual extern void AddTrendLineWatch([MarshalAs(UnmanagedType.BStr)] string TrendLineName, [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(151)]
        public virtual extern void RemoveTrendLineWatch([MarshalAs(UnmanagedType.BStr)] string TrendLineName, [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(152)]
        public virtual extern Indicator GetIndicatorType([MarshalAs(UnmanagedType.BStr)] string SeriesName);
        /// <summary>
        /// Takes no series name: a record index and the new double date.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(153)]
        public virtual extern void EditJDate(int Record, double JDate);
        /// <summary>
        /// The same as ToJulianDate, with a seventh int for milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(154)]
        public virtual extern double ToJulianDateEx(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond, int nUMilliSecond);
        /// <summary>
        /// -552 is the standard OLE dispatch identifier DISPID_ABOUTBOX, which is why this DispId
        /// sits outside the positive range the other members use.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// The parameter shares the method's name, and inside the signature Freeze refers to the
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(177)]
        public virtual extern void Freeze(bool Freeze);
        /// <summary>
        /// Quantity is a double here, but ChangeOrderQuantity takes an int, so a quantity of 2.5
        /// can only be changed by casting it to 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(178)]
        public virtual extern bool AddOrder([MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Header, double Price, double Quantity, OrderSide Side);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(179)]
        public virtual extern bool ChangeOrderQuantity([MarshalAs(UnmanagedType.BStr)] string Key, int Quantity);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(180)]
        public virtual extern bool RemoveOrder([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(181)]
        public virtual extern bool AddStrategyItem([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(182)]
        public virtual extern bool DeleteStrategyItem([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// DispIds 222 and 223 sit apart from their neighbours, which are numbered 181 to 183. As
        /// elsewhere, the number, not the position in the file, identifies the member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(222)]
        public virtual extern bool DeleteAllStrategyItems();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(223)]
        public virtual extern void SetPLValues(double totalNetProfit, double openPosition);
        /// <summary>
        /// Takes the JDate and Price doubles and a PanelIndex int, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(183)]
        public virtual extern void SetCrossHairPoint(double JDate, double Price, int PanelIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(184)]
        public virtual extern void SetTradingButtonVisible(bool Visible);
        /// <summary>
        /// Returns SelectedObjectType, the same enum that CreateLineStudy takes as LineStudyType.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(185)]
        public virtual extern SelectedObjectType GetObjectTypeByName([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// Key and FontName are marshaled as LPWStr, a null-terminated UTF-16 pointer, not as a
        /// BSTR. Under LPWStr, a string containing an embedded null character ends at that null.
        /// SetPanelsHeaderFont takes the same arguments apart from Key, but uses BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(186)]
        public virtual extern void SetObjectFont([MarshalAs(UnmanagedType.LPWStr)] string Key, [MarshalAs(UnmanagedType.LPWStr)] string FontName, int FontSize, bool Bold, bool Italic, bool Underline, bool Strikeout);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(187)]
        public virtual extern void SetPanelsHeaderFont([MarshalAs(UnmanagedType.BStr)] string FontName, int FontSize, bool Bold, bool Italic, bool Underline, bool Strikeout);
        /// <summary>
        /// The count here goes with GetIndicatorParameterType, which reads one parameter at an int
        /// ParameterIndex. The control, not this layer, sets where the index starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(188)]
        public virtual extern int GetIndicatorParametersCount([MarshalAs(UnmanagedType.BStr)] string Series);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(189)]
        public virtual extern ParamType GetIndicatorParameterType([MarshalAs(UnmanagedType.BStr)] string SeriesName, int ParameterIndex);
        /// <summary>
        /// Returns a VARIANT unwrapped to object, so its managed type depends on what the control
        /// stores. A one-dimensional, zero-based SAFEARRAY of BSTR arrives as string[], so test the
        /// runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(190)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetIndicatorLinesNames([MarshalAs(UnmanagedType.BStr)] string SeriesName);
        /// <summary>
        /// The ByIndicatorID family takes an Indicator enum value in place of a series name, so
        /// these methods can be called before any series of that type exists in the chart.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(191)]
        public virtual extern int GetIndicatorParametersCountByIndicatorID(Indicator IndicatorType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(192)]
        public virtual extern ParamType GetIndicatorParameterTypeByIndicatorID(Indicator IndicatorType, int ParameterIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(193)]
        public virtual extern int GetIndicatorLinesCountByIndicatorID(Indicator IndicatorType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(194)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIndicatorParameterName(ParamType ParameterType);
        /// <summary>
        /// The default value always comes back as a string, whatever the ParamType of that
        /// parameter is.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(195)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetInficatorParameterDefaultValue(Indicator IndicatorType, int ParameterIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(196)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetIndicatorLinesNamesByIndicatorID(Indicator IndicatorType);
        /// <summary>
        /// GetMATypes returns an object from a VARIANT, while GetMATypeFromString and
        /// MATypeToString convert between a string and a short code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(197)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMATypes();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(198)]
        public virtual extern short GetMATypeFromString([MarshalAs(UnmanagedType.BStr)] string MAType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(199)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MATypeToString(short MAType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(200)]
        public virtual extern void DeleteIndicator([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The six GetItemFont… getters match the six font arguments of SetObjectFont, but they
        /// take the Key as a BSTR where that method uses LPWStr.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(201)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetItemFontName([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(202)]
        public virtual extern int GetItemFontSize([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(203)]
        public virtual extern bool GetItemFontBold([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(204)]
        public virtual extern bool GetItemFontItalic([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(205)]
        public virtual extern bool GetItemFontUnderline([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(206)]
        public virtual extern bool GetItemFontStrikeOut([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The six GetPanelsHeaderFont… getters read back, one at a time, the six values that
        /// SetPanelsHeaderFont takes together.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(209)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPanelsHeaderFontName();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(210)]
        public virtual extern int GetPanelsHeaderFontSize();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(211)]
        public virtual extern bool GetPanelsHeaderFontBold();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(212)]
        public virtual extern bool GetPanelsHeaderFontItalic();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(213)]
        public virtual extern bool GetPanelsHeaderFontUnderline();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(214)]
        public virtual extern bool GetPanelsHeaderFontStrikeOut();
        /// <summary>
        /// The X coordinates are ints and the Y coordinates are doubles, so passing an int Y
        /// compiles silently. Selectable crosses as a VARIANT_BOOL, and Text as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(216)]
        public virtual extern void CreateLineStudy([MarshalAs(UnmanagedType.BStr)] string Key, int Panel, SelectedObjectType LineStudyType, int X1, double Y1, int X2, double Y2, bool Selectable, [MarshalAs(UnmanagedType.BStr)] string Text);
        /// <summary>
        /// Like GetIndicatorLinesNames, these methods return an object unwrapped from a VARIANT,
        /// and its element type is left to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(217)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetIndicatorsNames();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(218)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDrawingObjectsNames();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(219)]
        public virtual extern int GetPanelByDrawingObjectKey([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// Each Y-axis method takes only an int PanelIndex and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(225)]
        public virtual extern void ZoomInYAxis(int PanelIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(226)]
        public virtual extern void ZoomOutYAxis(int PanelIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(227)]
        public virtual extern void PanHighYAxis(int PanelIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(228)]
        public virtual extern void PanLowYAxis(int PanelIndex);
        /// <summary>
        /// Master and slave are both BSTR strings, so a call with the two reversed compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(230)]
        public virtual extern void LinkSeries([MarshalAs(UnmanagedType.BStr)] string MasterSeriesName, [MarshalAs(UnmanagedType.BStr)] string SlaveSeriesName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(231)]
        public virtual extern void SetSeriesTitle([MarshalAs(UnmanagedType.BStr)] string SeriesName, [MarshalAs(UnmanagedType.BStr)] string SeriesTitle);
        /// <summary>
        /// This count pairs with GetPanelSeriesName(Panel, Index), which reads one name at a time.
        /// The control, not this layer, sets the index base.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(234)]
        public virtual extern int GetPanelSeriesCount(int Panel);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(235)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPanelSeriesName(int Panel, int Index);
        /// <summary>
        /// The custom-color methods use LPWStr for SeriesName. The by-record pair carries colors as
        /// int, while the by-date pair uses the uint OLE_COLOR, so moving a color between them
        /// needs an unchecked cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(236)]
        public virtual extern int GetSeriesCustomColor([MarshalAs(UnmanagedType.LPWStr)] string SeriesName, int Record);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(237)]
        public virtual extern void SetSeriesCustomColor([MarshalAs(UnmanagedType.LPWStr)] string SeriesName, int Record, int Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(238)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint GetSeriesCustomColorByDate([MarshalAs(UnmanagedType.LPWStr)] string SeriesName, double JDate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(239)]
        public virtual extern void SetSeriesCustomColorByDate([MarshalAs(UnmanagedType.LPWStr)] string SeriesName, double JDate, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        /// <summary>
        /// Extends AddSymbolObject's arguments with a double extendedValue and three int colors,
        /// whose high-bit values are negative as described above.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(240)]
        public virtual extern void AddSymbolObjectExt(int Panel, double Value, int Record, SymbolType Type, [MarshalAs(UnmanagedType.BStr)] string Key, [MarshalAs(UnmanagedType.BStr)] string Text, double extendedValue, int mainColor, int secondaryColor, int extendedColor);
        /// <summary>
        /// The symbol-object color setters and getters all use int colors, keyed by a BSTR Key.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(242)]
        public virtual extern void SetSymbolObjectPrimaryColor([MarshalAs(UnmanagedType.BStr)] string Key, int Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(243)]
        public virtual extern void SetSymbolObjectSecondaryColor([MarshalAs(UnmanagedType.BStr)] string Key, int Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(244)]
        public virtual extern void SetSymbolObjectExtendedColor([MarshalAs(UnmanagedType.BStr)] string Key, int Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(245)]
        public virtual extern int GetSymbolObjectPrimaryColor([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(246)]
        public virtual extern int GetSymbolObjectSecondaryColor([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(247)]
        public virtual extern int GetSymbolObjectExtendedColor([MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// The Y1/Y2 getters and setters read and write double values keyed by Key, without
        /// touching the record positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(249)]
        public virtual extern double GetObjectY1Value([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(250)]
        public virtual extern double GetObjectY2Value([MarshalAs(UnmanagedType.BStr)] string Key);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(251)]
        public virtual extern void SetObjectY1Value([MarshalAs(UnmanagedType.BStr)] string Key, double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(252)]
        public virtual extern void SetObjectY2Value([MarshalAs(UnmanagedType.BStr)] string Key, double Value);
        /// <summary>
        /// This per-panel count pairs with GetObjectNameByIndex(PanelIndex, ObjectIndex) for
        /// enumerating one panel's objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(254)]
        public virtual extern int GetObjectCountPerPanel(int PanelIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(255)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetObjectNameByIndex(int PanelIndex, int ObjectIndex);
        /// <summary>
        /// After the int Record, six doubles follow in the order JDate, open, high, low, close,
        /// Volume. Every one is a double, so a call with any two of them swapped compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(256)]
        public virtual extern void EditValuesByRecord([MarshalAs(UnmanagedType.BStr)] string SymbolRoot, int Record, double JDate, double open, double high, double low, double close, double Volume);
        /// <summary>
        /// Takes the same argument list as EditValuesByRecord without the Record. SymbolRoot is
        /// marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(257)]
        public virtual extern void AppendValues([MarshalAs(UnmanagedType.BStr)] string SymbolRoot, double JDate, double open, double high, double low, double close, double Volume);
    }
}
