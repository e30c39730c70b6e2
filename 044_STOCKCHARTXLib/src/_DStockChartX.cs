/*
 * Declares the late-bound COM dispatch interface of an ActiveX control, which lets .NET code drive
 * a chart of named data series, panels, drawing objects, indicators, orders and saved files. Every
 * member is reached through IDispatch by its DispId, so the numbers bind each call to the control,
 * not the declaration order or the C# names. Points along the time axis are addressed either by an
 * int record index or by a JDate double, and many members pick their target by a series name or
 * object key passed as a BSTR. Property-like settings appear as get_/set_ method pairs that share
 * one DispId, with the new value always as the setter's last parameter.
 */
namespace STOCKCHARTXLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// ComImport with this GUID means the runtime supplies no implementation and only wraps an
    /// existing COM object. InterfaceIsIDispatch routes every call through IDispatch by DispId, so
    /// reordering or regrouping members is harmless, but editing a DispId sends calls to a
    /// different member of the control. A new member needs a DispId that no other member here uses,
    /// unless it is the other half of a get_/set_ pair. FHidden and FDispatchable mirror the type
    /// library's flags and do not change how calls are made.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("68A22D73-5C59-47A3-96A0-978E141AACA3")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DStockChartX {
        
        // Methods
        [DispIdAttribute(99)]
        [PreserveSig()]
        void AppendValue([In()] [MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        
        /// <summary>
        /// Takes the same three arguments as AppendValue (DispId 99), locating the point by its
        /// JDate. EditValueByRecord (DispId 132) addresses the point by record index instead, so
        /// pick the variant that matches the key the caller already holds.
        /// </summary>
        [DispIdAttribute(63)]
        [PreserveSig()]
        void EditValue([In()] [MarshalAs(UnmanagedType.BStr)] string Name, double JDate, double Value);
        
        /// <summary>
        /// Takes only the series name, unlike RemoveSeries (DispId 100), which has the same
        /// signature. Because the two are indistinguishable by type, a swapped call compiles
        /// without complaint.
        /// </summary>
        [DispIdAttribute(64)]
        [PreserveSig()]
        void ClearValues([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Update takes and returns nothing. Its only contract visible here is the DispId, 65.
        /// </summary>
        [DispIdAttribute(65)]
        [PreserveSig()]
        void Update();
        
        [DispIdAttribute(100)]
        [PreserveSig()]
        void RemoveSeries([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// ScrollLeft, ScrollRight, ZoomIn and ZoomOut each take a record count as a 32-bit int, on
        /// consecutive DispIds 66 to 69. The sign and range limits of the count are decided inside
        /// the control, not by these declarations.
        /// </summary>
        [DispIdAttribute(66)]
        [PreserveSig()]
        void ScrollLeft([In()] int Records);
        
        [DispIdAttribute(67)]
        [PreserveSig()]
        void ScrollRight([In()] int Records);
        
        [DispIdAttribute(68)]
        [PreserveSig()]
        void ZoomIn([In()] int Records);
        
        [DispIdAttribute(69)]
        [PreserveSig()]
        void ZoomOut([In()] int Records);
        
        /// <summary>
        /// GetValue addresses the series by record index, and GetValueByJDate (71) does the same by
        /// JDate. GetJDate (93) and GetRecordByJDate (118) have the signatures for moving between
        /// the two keys. Note that GetJDate takes a series name but GetRecordByJDate does not.
        /// </summary>
        [DispIdAttribute(70)]
        [PreserveSig()]
        double GetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int Record);
        
        [DispIdAttribute(71)]
        [PreserveSig()]
        double GetValueByJDate([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] double JDate);
        
        /// <summary>
        /// The six components go in as separate ints, with no milliseconds, and the result comes
        /// back as a double. ToJulianDateEx (DispId 154) adds a seventh int for milliseconds.
        /// FromJulianDate returns a BSTR rather than components, so a round trip through these two
        /// methods ends as a string.
        /// </summary>
        [DispIdAttribute(72)]
        [PreserveSig()]
        double ToJulianDate(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond);
        
        [DispIdAttribute(73)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FromJulianDate(double JulianDate);
        
        /// <summary>
        /// SeriesType is an enum from this namespace that travels as its underlying integer. Panel
        /// is an int, the same type AddChartPanel returns and every other Panel parameter takes.
        /// </summary>
        [DispIdAttribute(101)]
        [PreserveSig()]
        int AddSeries([In()] [MarshalAs(UnmanagedType.BStr)] string Name, STOCKCHARTXLib.SeriesType Type, [In()] int Panel);
        
        /// <summary>
        /// Takes no arguments and returns an int. Callers that later pass a panel to other members
        /// supply an int of this same type.
        /// </summary>
        [DispIdAttribute(74)]
        [PreserveSig()]
        int AddChartPanel();
        
        [DispIdAttribute(75)]
        [PreserveSig()]
        void ResetZoom();
        
        [DispIdAttribute(76)]
        [PreserveSig()]
        void RemoveAllSeries();
        
        [DispIdAttribute(77)]
        [PreserveSig()]
        void ZoomUserDefined();
        
        /// <summary>
        /// SaveFile and LoadFile each take a BSTR path and return an int, as do the four template
        /// methods on DispIds 138 to 141. What each returned int means is not fixed by these
        /// declarations.
        /// </summary>
        [DispIdAttribute(78)]
        [PreserveSig()]
        int SaveFile([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(79)]
        [PreserveSig()]
        int LoadFile([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(80)]
        [PreserveSig()]
        void ClearDrawings();
        
        /// <summary>
        /// Pairs a series name with a single double and carries no JDate or record index.
        /// </summary>
        [DispIdAttribute(81)]
        [PreserveSig()]
        void ShowLastTick([In()] [MarshalAs(UnmanagedType.BStr)] string Series, [In()] double Value);
        
        /// <summary>
        /// ReDrawYScale, ResetYScale, SetYScale and the four Y-axis zoom and pan methods name the
        /// panel only by an int. None of them takes a series name.
        /// </summary>
        [DispIdAttribute(82)]
        [PreserveSig()]
        void ReDrawYScale([In()] int Panel);
        
        [DispIdAttribute(83)]
        [PreserveSig()]
        int GetPanelBySeriesName([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        [DispIdAttribute(84)]
        [PreserveSig()]
        void PrintChart();
        
        [DispIdAttribute(85)]
        [PreserveSig()]
        void RemoveSymbolObject([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Fixes a symbol by panel, value and record, then by key and label. The Value and Record
        /// arguments appear in that order, the reverse of the Name-then-Record order that GetValue
        /// uses.
        /// </summary>
        [DispIdAttribute(86)]
        [PreserveSig()]
        void AddSymbolObject(int Panel, [In()] double Value, int Record, STOCKCHARTXLib.SymbolType Type, [In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Unlike AddSymbolObject, it carries no panel, value or record, only a type, key and text.
        /// </summary>
        [DispIdAttribute(87)]
        [PreserveSig()]
        void AddUserSymbolObject([In()] STOCKCHARTXLib.SymbolType Type, [In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Color is a uint aliased to stdole.OLE_COLOR, so an int from
        /// System.Drawing.ColorTranslator.ToOle needs an explicit (uint) cast. For example, ToOle
        /// of red gives 255, which passes here as 255u. X and Y are ints, but the value positions
        /// elsewhere are doubles.
        /// </summary>
        [DispIdAttribute(88)]
        [PreserveSig()]
        void AddStaticText(int Panel, [In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [ComAliasName("stdole.OLE_COLOR")] uint Color, [In()] bool Selectable, int X, int Y);
        
        [DispIdAttribute(89)]
        [PreserveSig()]
        void AddUserDefinedText([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// ObjectType is an enum, so one method removes objects of several kinds. The key alone is
        /// not the only lookup input; the type is passed alongside it.
        /// </summary>
        [DispIdAttribute(90)]
        [PreserveSig()]
        void RemoveObject(STOCKCHARTXLib.ObjectType ObjectType, [In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(91)]
        [PreserveSig()]
        void AddUserTrendLine([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(92)]
        [PreserveSig()]
        void SaveChartBitmap([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(93)]
        [PreserveSig()]
        double GetJDate([In()] [MarshalAs(UnmanagedType.BStr)] string Name, int Record);
        
        [DispIdAttribute(94)]
        [PreserveSig()]
        void ForcePaint();
        
        /// <summary>
        /// Returns an int pixel for a record. GetYPixel (DispId 96) does the vertical counterpart
        /// from a panel and a double value, and GetYValueByPixel (121) goes back from a pixel using
        /// only the pixel.
        /// </summary>
        [DispIdAttribute(95)]
        [PreserveSig()]
        int GetXPixel([In()] int Record);
        
        /// <summary>
        /// get_PanelY1 and set_PanelY1 share DispId 156, as every get_/set_ pair here shares one
        /// number. For example, get_PanelY1(0) and set_PanelY1(0, 120) reach the same dispatch
        /// member, and 120 is the value being set. C# cannot declare a property that takes an
        /// argument outside an indexer, so the pair appears as plain methods.
        /// </summary>
        [DispIdAttribute(156)]
        [PreserveSig()]
        int get_PanelY1(int Panel);
        
        [DispIdAttribute(156)]
        [PreserveSig()]
        void set_PanelY1(int Panel, [In()] int p1);
        
        [DispIdAttribute(157)]
        [PreserveSig()]
        int get_PanelY2(int Panel);
        
        [DispIdAttribute(157)]
        [PreserveSig()]
        void set_PanelY2(int Panel, [In()] int p1);
        
        /// <summary>
        /// The color comes back as an OLE_COLOR uint. This pair and get_/set_SeriesColor (DispId
        /// 166) use uint, while the bar and symbol color members use int.
        /// </summary>
        [DispIdAttribute(158)]
        [PreserveSig()]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ObjectColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(158)]
        [PreserveSig()]
        void set_ObjectColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [ComAliasName("stdole.OLE_COLOR")] uint p1);
        
        /// <summary>
        /// VARIANT_BOOL true is -1 on the COM side. Interop maps it to a C# bool, so callers
        /// compare with true and not with an integer.
        /// </summary>
        [DispIdAttribute(159)]
        [PreserveSig()]
        bool get_ObjectSelectable([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(159)]
        [PreserveSig()]
        void set_ObjectSelectable([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] bool p1);
        
        /// <summary>
        /// The getter returns the same SeriesType enum that AddSeries takes. A value read here can
        /// therefore be passed back unchanged.
        /// </summary>
        [DispIdAttribute(160)]
        [PreserveSig()]
        STOCKCHARTXLib.SeriesType get_SeriesType([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(160)]
        [PreserveSig()]
        void set_SeriesType([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] STOCKCHARTXLib.SeriesType p1);
        
        /// <summary>
        /// Style is a bare int here, while ObjectFillStyle and ObjectZOrder use enums. Nothing in
        /// the type limits which ints are accepted.
        /// </summary>
        [DispIdAttribute(161)]
        [PreserveSig()]
        int get_SeriesStyle([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(161)]
        [PreserveSig()]
        void set_SeriesStyle([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int p1);
        
        [DispIdAttribute(162)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ObjectText([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(162)]
        [PreserveSig()]
        void set_ObjectText([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.BStr)] string p1);
        
        [DispIdAttribute(163)]
        [PreserveSig()]
        int get_ObjectWeight([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(163)]
        [PreserveSig()]
        void set_ObjectWeight([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int p1);
        
        [DispIdAttribute(164)]
        [PreserveSig()]
        int get_ObjectStyle([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(164)]
        [PreserveSig()]
        void set_ObjectStyle([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int p1);
        
        /// <summary>
        /// ShareScale is keyed by a series name, not by a panel.
        /// </summary>
        [DispIdAttribute(165)]
        [PreserveSig()]
        bool get_ShareScale([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        [DispIdAttribute(165)]
        [PreserveSig()]
        void set_ShareScale([In()] [MarshalAs(UnmanagedType.BStr)] string Series, [In()] bool p1);
        
        [DispIdAttribute(166)]
        [PreserveSig()]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_SeriesColor([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(166)]
        [PreserveSig()]
        void set_SeriesColor([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [ComAliasName("stdole.OLE_COLOR")] uint p1);
        
        [DispIdAttribute(96)]
        [PreserveSig()]
        int GetYPixel([In()] int Panel, [In()] double Value);
        
        /// <summary>
        /// The color is an int, not an OLE_COLOR uint, and the argument order is Record first, then
        /// Name. In set_BarColor the value p2 follows both of those arguments.
        /// </summary>
        [DispIdAttribute(167)]
        [PreserveSig()]
        int get_BarColor(int Record, [In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(167)]
        [PreserveSig()]
        void set_BarColor(int Record, [In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int p2);
        
        /// <summary>
        /// Each end of the line is given as a value-then-record pair: LeftValue with LeftRecord,
        /// and RightValue with RightRecord. SetObjectPosition (DispId 120) instead takes
        /// record-then-value for each end. Because both use int and double, a mix-up fails at
        /// compile time only if the types line up wrongly.
        /// </summary>
        [DispIdAttribute(97)]
        [PreserveSig()]
        void DrawTrendLine([In()] int Panel, [In()] double LeftValue, [In()] int LeftRecord, [In()] double RightValue, [In()] int RightRecord, [In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Returns a bool rather than the int that AddSeries returns. Key names the resulting
        /// series, and UserParams is a separate bool flag.
        /// </summary>
        [DispIdAttribute(98)]
        [PreserveSig()]
        bool AddIndicatorSeries(STOCKCHARTXLib.Indicator IndicatorType, [In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] int Panel, [In()] bool UserParams);
        
        /// <summary>
        /// ParamNum is a short in every IndProp pair, so a literal such as 1 converts implicitly,
        /// but an int variable needs a (short) cast. set_IndPropInt's value is a short as well.
        /// </summary>
        [DispIdAttribute(168)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_IndPropStr([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum);
        
        [DispIdAttribute(168)]
        [PreserveSig()]
        void set_IndPropStr([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum, [In()] [MarshalAs(UnmanagedType.BStr)] string p2);
        
        [DispIdAttribute(169)]
        [PreserveSig()]
        double get_IndPropDbl([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum);
        
        [DispIdAttribute(169)]
        [PreserveSig()]
        void set_IndPropDbl([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum, [In()] double p2);
        
        [DispIdAttribute(170)]
        [PreserveSig()]
        short get_IndPropInt([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum);
        
        [DispIdAttribute(170)]
        [PreserveSig()]
        void set_IndPropInt([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum, [In()] short p2);
        
        [DispIdAttribute(102)]
        [PreserveSig()]
        void ShowHelp([In()] [MarshalAs(UnmanagedType.BStr)] string chmFileName, [In()] int helpTopic);
        
        /// <summary>
        /// The dialog is picked by the indicator's key string alone.
        /// </summary>
        [DispIdAttribute(103)]
        [PreserveSig()]
        void ShowIndicatorDialog([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// AddHorizontalLine and RemoveHorizontalLine have no key. The line is identified only by
        /// its panel and double value, so removal depends on passing the same double that was
        /// added.
        /// </summary>
        [DispIdAttribute(104)]
        [PreserveSig()]
        void AddHorizontalLine(int Panel, [In()] double Value);
        
        [DispIdAttribute(105)]
        [PreserveSig()]
        void RemoveHorizontalLine(int Panel, [In()] double Value);
        
        /// <summary>
        /// Indexed by position only, with no key or series name, unlike the other indexed property
        /// pairs here.
        /// </summary>
        [DispIdAttribute(171)]
        [PreserveSig()]
        double get_PriceStyleParam(int Index);
        
        [DispIdAttribute(171)]
        [PreserveSig()]
        void set_PriceStyleParam(int Index, [In()] double p1);
        
        /// <summary>
        /// EnumIndicators, EnumPriceStyles and EnumSeries return nothing. Whatever they enumerate
        /// is not handed back through this call's return value.
        /// </summary>
        [DispIdAttribute(106)]
        [PreserveSig()]
        void EnumIndicators();
        
        /// <summary>
        /// The bounds come in as Max then Min, both doubles, so swapping them still compiles.
        /// ResetYScale (DispId 108) takes only the panel.
        /// </summary>
        [DispIdAttribute(107)]
        [PreserveSig()]
        void SetYScale(int Panel, [In()] double Max, [In()] double Min);
        
        [DispIdAttribute(108)]
        [PreserveSig()]
        void ResetYScale(int Panel);
        
        [DispIdAttribute(109)]
        [PreserveSig()]
        void EnumPriceStyles();
        
        /// <summary>
        /// GetMaxValue, GetMinValue, GetVisibleMaxValue and GetVisibleMinValue each take just a
        /// series name and return a double. The visible pair sit on DispIds 148 and 149, apart from
        /// the others.
        /// </summary>
        [DispIdAttribute(110)]
        [PreserveSig()]
        double GetMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        [DispIdAttribute(111)]
        [PreserveSig()]
        void AddSymbolObjectFromFile([In()] int Panel, [In()] double Value, int Record, [In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        [DispIdAttribute(112)]
        [PreserveSig()]
        double GetMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        /// <summary>
        /// The four GetObject start and end getters split one object's two anchors into separate
        /// calls. SetObjectPosition (DispId 120) writes all four values in a single call.
        /// </summary>
        [DispIdAttribute(113)]
        [PreserveSig()]
        int GetObjectStartRecord([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(114)]
        [PreserveSig()]
        int GetObjectEndRecord([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(115)]
        [PreserveSig()]
        double GetObjectStartValue([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(116)]
        [PreserveSig()]
        double GetObjectEndValue([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Carries no series name, only JDate, Value, Volume and the IsNewBar flag. That differs
        /// from AppendValue and AppendValues, which both name their target.
        /// </summary>
        [DispIdAttribute(117)]
        [PreserveSig()]
        void AppendValueAsTick([In()] double JDate, [In()] double Value, [In()] double Volume, [In()] bool IsNewBar);
        
        [DispIdAttribute(118)]
        [PreserveSig()]
        int GetRecordByJDate([In()] double JDate);
        
        /// <summary>
        /// Both colors are OLE_COLOR uints. The int colors from ColorTranslator.ToOle need casting,
        /// as with AddStaticText.
        /// </summary>
        [DispIdAttribute(119)]
        [PreserveSig()]
        void SetSeriesUpDownColors([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [ComAliasName("stdole.OLE_COLOR")] uint UpColor, [In()] [ComAliasName("stdole.OLE_COLOR")] uint DownColor);
        
        [DispIdAttribute(120)]
        [PreserveSig()]
        void SetObjectPosition([In()] [MarshalAs(UnmanagedType.BStr)] string Key, int StartRecord, [In()] double StartValue, int EndRecord, [In()] double EndValue);
        
        [DispIdAttribute(172)]
        [PreserveSig()]
        bool get_SeriesVisible([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispIdAttribute(172)]
        [PreserveSig()]
        void set_SeriesVisible([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] bool p1);
        
        [DispIdAttribute(121)]
        [PreserveSig()]
        double GetYValueByPixel([In()] int Pixel);
        
        /// <summary>
        /// A read-only indexed getter: there is no set_SeriesName, and the index is an int.
        /// </summary>
        [DispIdAttribute(173)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SeriesName(int Index);
        
        [DispIdAttribute(122)]
        [PreserveSig()]
        int GetIndicatorCountByType([In()] STOCKCHARTXLib.Indicator IndicatorType);
        
        [DispIdAttribute(123)]
        [PreserveSig()]
        void ResetBarColors();
        
        /// <summary>
        /// The three JDate-keyed and three record-keyed price style getters are numbered 1 to 3 in
        /// their names. Their DispIds, 124 to 129, interleave and do not follow the suffixes, so
        /// copy the DispId exactly when editing one.
        /// </summary>
        [DispIdAttribute(124)]
        [PreserveSig()]
        double GetPriceStyleValueByJDate2([In()] double JDate);
        
        [DispIdAttribute(125)]
        [PreserveSig()]
        double GetPriceStyleValue1([In()] int Record);
        
        [DispIdAttribute(126)]
        [PreserveSig()]
        double GetPriceStyleValue2([In()] int Record);
        
        [DispIdAttribute(127)]
        [PreserveSig()]
        double GetPriceStyleValueByJDate1([In()] double JDate);
        
        [DispIdAttribute(128)]
        [PreserveSig()]
        double GetPriceStyleValueByJDate3([In()] double JDate);
        
        [DispIdAttribute(129)]
        [PreserveSig()]
        double GetPriceStyleValue3([In()] int Record);
        
        [DispIdAttribute(130)]
        [PreserveSig()]
        void EnumSeries();
        
        /// <summary>
        /// Takes both FromPanel and ToPanel as ints alongside the series name.
        /// </summary>
        [DispIdAttribute(131)]
        [PreserveSig()]
        void MoveSeries([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int FromPanel, [In()] int ToPanel);
        
        [DispIdAttribute(132)]
        [PreserveSig()]
        void EditValueByRecord([In()] [MarshalAs(UnmanagedType.BStr)] string Name, int Record, [In()] double Value);
        
        [DispIdAttribute(133)]
        [PreserveSig()]
        void RecalculateIndicators();
        
        [DispIdAttribute(134)]
        [PreserveSig()]
        void DrawLineStudy(STOCKCHARTXLib.StudyType Type, [In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// CrossOverRecord and CrossOverValue take identical arguments: a starting record and two
        /// series names. They differ only in returning an int or a double.
        /// </summary>
        [DispIdAttribute(135)]
        [PreserveSig()]
        int CrossOverRecord(int Record, [In()] [MarshalAs(UnmanagedType.BStr)] string Series1, [In()] [MarshalAs(UnmanagedType.BStr)] string Series2);
        
        [DispIdAttribute(136)]
        [PreserveSig()]
        double CrossOverValue(int Record, [In()] [MarshalAs(UnmanagedType.BStr)] string Series1, [In()] [MarshalAs(UnmanagedType.BStr)] string Series2);
        
        /// <summary>
        /// Like the IndProp pairs, ParamNum is a short; the value is a double.
        /// </summary>
        [DispIdAttribute(174)]
        [PreserveSig()]
        double get_LineStudyParam([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum);
        
        [DispIdAttribute(174)]
        [PreserveSig()]
        void set_LineStudyParam([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] short ParamNum, [In()] double p2);
        
        [DispIdAttribute(137)]
        [PreserveSig()]
        bool IsSelected([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// SaveGeneralTemplate, LoadGeneralTemplate, SaveObjectTemplate and LoadObjectTemplate
        /// share the SaveFile shape, taking a BSTR path and returning an int.
        /// </summary>
        [DispIdAttribute(138)]
        [PreserveSig()]
        int SaveGeneralTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(139)]
        [PreserveSig()]
        int LoadGeneralTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(140)]
        [PreserveSig()]
        int SaveObjectTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(141)]
        [PreserveSig()]
        int LoadObjectTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispIdAttribute(142)]
        [PreserveSig()]
        int GetObjectCount(STOCKCHARTXLib.ObjectType Type);
        
        [DispIdAttribute(143)]
        [PreserveSig()]
        void ClearAllSeries();
        
        /// <summary>
        /// Dispatch members cannot be overloaded by type, so the default value's type is part of
        /// each of the three names. Each returns a short.
        /// </summary>
        [DispIdAttribute(144)]
        [PreserveSig()]
        short AddCustomIndDlgIndPropStr([In()] [MarshalAs(UnmanagedType.BStr)] string IndicatorName, [In()] STOCKCHARTXLib.ParamType ParamType, [In()] [MarshalAs(UnmanagedType.BStr)] string DefValue);
        
        [DispIdAttribute(145)]
        [PreserveSig()]
        short AddCustomIndDlgIndPropInt([In()] [MarshalAs(UnmanagedType.BStr)] string IndicatorName, [In()] STOCKCHARTXLib.ParamType ParamType, [In()] int DefValue);
        
        [DispIdAttribute(146)]
        [PreserveSig()]
        short AddCustomIndDlgIndPropDbl([In()] [MarshalAs(UnmanagedType.BStr)] string IndicatorName, [In()] STOCKCHARTXLib.ParamType ParamType, [In()] double DefValue);
        
        /// <summary>
        /// Data is marshaled as a VARIANT, so any .NET object the interop marshaler can turn into
        /// one is accepted at compile time. The control alone decides which shapes it will use.
        /// Append is a separate bool.
        /// </summary>
        [DispIdAttribute(147)]
        [PreserveSig()]
        int SetCustomIndicatorData([In()] [MarshalAs(UnmanagedType.BStr)] string IndicatorName, [In()] [MarshalAs(UnmanagedType.Struct)] object Data, [In()] bool Append);
        
        /// <summary>
        /// ZOrder and FillStyle travel as their enums' underlying integers. Both are keyed by a
        /// drawing object's key string.
        /// </summary>
        [DispIdAttribute(175)]
        [PreserveSig()]
        STOCKCHARTXLib.ZOrder get_ObjectZOrder([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(175)]
        [PreserveSig()]
        void set_ObjectZOrder([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] STOCKCHARTXLib.ZOrder p1);
        
        [DispIdAttribute(176)]
        [PreserveSig()]
        STOCKCHARTXLib.FillStyle get_ObjectFillStyle([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(176)]
        [PreserveSig()]
        void set_ObjectFillStyle([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] STOCKCHARTXLib.FillStyle p1);
        
        [DispIdAttribute(148)]
        [PreserveSig()]
        double GetVisibleMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        [DispIdAttribute(149)]
        [PreserveSig()]
        double GetVisibleMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        /// <summary>
        /// AddTrendLineWatch and RemoveTrendLineWatch take the same two names in the same order:
        /// trend line first, then series.
        /// </summary>
        [DispIdAttribute(150)]
        [PreserveSig()]
        void AddTrendLineWatch([In()] [MarshalAs(UnmanagedType.BStr)] string TrendLineName, [In()] [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        [DispIdAttribute(151)]
        [PreserveSig()]
        void RemoveTrendLineWatch([In()] [MarshalAs(UnmanagedType.BStr)] string TrendLineName, [In()] [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        [DispIdAttribute(152)]
        [PreserveSig()]
        STOCKCHARTXLib.Indicator GetIndicatorType([In()] [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        /// <summary>
        /// Changes the JDate of a record without naming any series.
        /// </summary>
        [DispIdAttribute(153)]
        [PreserveSig()]
        void EditJDate([In()] int Record, [In()] double JDate);
        
        [DispIdAttribute(154)]
        [PreserveSig()]
        double ToJulianDateEx(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond, int nUMilliSecond);
        
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX that ActiveX controls use for their About box. It
        /// is the only negative DispId here.
        /// </summary>
        [DispIdAttribute(-552)]
        [PreserveSig()]
        void AboutBox();
        
        /// <summary>
        /// The parameter shares the method's name, which C# allows.
        /// </summary>
        [DispIdAttribute(177)]
        [PreserveSig()]
        void Freeze(bool Freeze);
        
        /// <summary>
        /// Quantity is a double here, but ChangeOrderQuantity (DispId 179) takes an int. A
        /// fractional quantity therefore needs an explicit cast, which truncates; for example, 2.7
        /// becomes 2.
        /// </summary>
        [DispIdAttribute(178)]
        [PreserveSig()]
        bool AddOrder([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [MarshalAs(UnmanagedType.BStr)] string Header, [In()] double Price, [In()] double Quantity, STOCKCHARTXLib.OrderSide Side);
        
        [DispIdAttribute(179)]
        [PreserveSig()]
        bool ChangeOrderQuantity([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] int Quantity);
        
        [DispIdAttribute(180)]
        [PreserveSig()]
        bool RemoveOrder([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(181)]
        [PreserveSig()]
        bool AddStrategyItem([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(182)]
        [PreserveSig()]
        bool DeleteStrategyItem([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// DispIds 222 and 223 are declared between 182 and 183. Declaration order has no effect on
        /// dispatch.
        /// </summary>
        [DispIdAttribute(222)]
        [PreserveSig()]
        bool DeleteAllStrategyItems();
        
        [DispIdAttribute(223)]
        [PreserveSig()]
        void SetPLValues(double totalNetProfit, double openPosition);
        
        [DispIdAttribute(183)]
        [PreserveSig()]
        void SetCrossHairPoint(double JDate, double Price, int PanelIndex);
        
        [DispIdAttribute(184)]
        [PreserveSig()]
        void SetTradingButtonVisible(bool Visible);
        
        [DispIdAttribute(185)]
        [PreserveSig()]
        STOCKCHARTXLib.SelectedObjectType GetObjectTypeByName([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Key and FontName are marshaled as LPWStr, while SetPanelsHeaderFont uses BStr for its
        /// font name. Keep each attribute as declared when editing either method.
        /// </summary>
        [DispIdAttribute(186)]
        [PreserveSig()]
        void SetObjectFont([In()] [MarshalAs(UnmanagedType.LPWStr)] string Key, [In()] [MarshalAs(UnmanagedType.LPWStr)] string FontName, int FontSize, bool Bold, bool Italic, bool Underline, bool Strikeout);
        
        [DispIdAttribute(187)]
        [PreserveSig()]
        void SetPanelsHeaderFont([In()] [MarshalAs(UnmanagedType.BStr)] string FontName, int FontSize, bool Bold, bool Italic, bool Underline, bool Strikeout);
        
        [DispIdAttribute(188)]
        [PreserveSig()]
        int GetIndicatorParametersCount([In()] [MarshalAs(UnmanagedType.BStr)] string Series);
        
        [DispIdAttribute(189)]
        [PreserveSig()]
        STOCKCHARTXLib.ParamType GetIndicatorParameterType([In()] [MarshalAs(UnmanagedType.BStr)] string SeriesName, int ParameterIndex);
        
        /// <summary>
        /// The result is a VARIANT surfaced as object, so callers must test its runtime type before
        /// use. GetIndicatorLinesNamesByIndicatorID (196), GetMATypes (197), GetIndicatorsNames
        /// (217) and GetDrawingObjectsNames (218) return the same kind of value.
        /// </summary>
        [DispIdAttribute(190)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetIndicatorLinesNames([In()] [MarshalAs(UnmanagedType.BStr)] string SeriesName);
        
        /// <summary>
        /// The ByIndicatorID members take an Indicator enum instead of a series name. This lets an
        /// indicator's parameter and line counts be queried before any series of that kind exists.
        /// </summary>
        [DispIdAttribute(191)]
        [PreserveSig()]
        int GetIndicatorParametersCountByIndicatorID(STOCKCHARTXLib.Indicator IndicatorType);
        
        [DispIdAttribute(192)]
        [PreserveSig()]
        STOCKCHARTXLib.ParamType GetIndicatorParameterTypeByIndicatorID(STOCKCHARTXLib.Indicator IndicatorType, int ParameterIndex);
        
        [DispIdAttribute(193)]
        [PreserveSig()]
        int GetIndicatorLinesCountByIndicatorID(STOCKCHARTXLib.Indicator IndicatorType);
        
        [DispIdAttribute(194)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIndicatorParameterName(STOCKCHARTXLib.ParamType ParameterType);
        
        /// <summary>
        /// Returns the default as a BSTR whatever the ParamType of the parameter, so numeric
        /// defaults must be parsed by the caller.
        /// </summary>
        [DispIdAttribute(195)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInficatorParameterDefaultValue(STOCKCHARTXLib.Indicator IndicatorType, int ParameterIndex);
        
        [DispIdAttribute(196)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetIndicatorLinesNamesByIndicatorID(STOCKCHARTXLib.Indicator IndicatorType);
        
        [DispIdAttribute(197)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMATypes();
        
        /// <summary>
        /// GetMATypeFromString and MATypeToString convert between a BSTR and a short. That short is
        /// the same width as the IndPropInt values.
        /// </summary>
        [DispIdAttribute(198)]
        [PreserveSig()]
        short GetMATypeFromString([In()] [MarshalAs(UnmanagedType.BStr)] string MAType);
        
        [DispIdAttribute(199)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MATypeToString(short MAType);
        
        [DispIdAttribute(200)]
        [PreserveSig()]
        void DeleteIndicator([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Each font attribute of an item takes its own call keyed by the same string. Reading a
        /// whole font means six calls, mirroring the arguments of SetObjectFont.
        /// </summary>
        [DispIdAttribute(201)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemFontName([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(202)]
        [PreserveSig()]
        int GetItemFontSize([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(203)]
        [PreserveSig()]
        bool GetItemFontBold([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(204)]
        [PreserveSig()]
        bool GetItemFontItalic([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(205)]
        [PreserveSig()]
        bool GetItemFontUnderline([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(206)]
        [PreserveSig()]
        bool GetItemFontStrikeOut([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// The panel header font getters take no arguments. They mirror SetPanelsHeaderFont's six
        /// values, one call per attribute.
        /// </summary>
        [DispIdAttribute(209)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPanelsHeaderFontName();
        
        [DispIdAttribute(210)]
        [PreserveSig()]
        int GetPanelsHeaderFontSize();
        
        [DispIdAttribute(211)]
        [PreserveSig()]
        bool GetPanelsHeaderFontBold();
        
        [DispIdAttribute(212)]
        [PreserveSig()]
        bool GetPanelsHeaderFontItalic();
        
        [DispIdAttribute(213)]
        [PreserveSig()]
        bool GetPanelsHeaderFontUnderline();
        
        [DispIdAttribute(214)]
        [PreserveSig()]
        bool GetPanelsHeaderFontStrikeOut();
        
        /// <summary>
        /// The X coordinates are ints and the Y coordinates are doubles. The type is a
        /// SelectedObjectType, the same enum GetObjectTypeByName returns, and not the StudyType
        /// that DrawLineStudy uses.
        /// </summary>
        [DispIdAttribute(216)]
        [PreserveSig()]
        void CreateLineStudy([In()] [MarshalAs(UnmanagedType.BStr)] string Key, int Panel, STOCKCHARTXLib.SelectedObjectType LineStudyType, int X1, [In()] double Y1, int X2, [In()] double Y2, [In()] bool Selectable, [In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        [DispIdAttribute(217)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetIndicatorsNames();
        
        [DispIdAttribute(218)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDrawingObjectsNames();
        
        [DispIdAttribute(219)]
        [PreserveSig()]
        int GetPanelByDrawingObjectKey([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(225)]
        [PreserveSig()]
        void ZoomInYAxis([In()] int PanelIndex);
        
        [DispIdAttribute(226)]
        [PreserveSig()]
        void ZoomOutYAxis([In()] int PanelIndex);
        
        [DispIdAttribute(227)]
        [PreserveSig()]
        void PanHighYAxis([In()] int PanelIndex);
        
        [DispIdAttribute(228)]
        [PreserveSig()]
        void PanLowYAxis([In()] int PanelIndex);
        
        /// <summary>
        /// The master series name comes first and the slave second, both as BSTRs of the same type,
        /// so the compiler cannot catch a swap.
        /// </summary>
        [DispIdAttribute(230)]
        [PreserveSig()]
        void LinkSeries([In()] [MarshalAs(UnmanagedType.BStr)] string MasterSeriesName, [In()] [MarshalAs(UnmanagedType.BStr)] string SlaveSeriesName);
        
        [DispIdAttribute(231)]
        [PreserveSig()]
        void SetSeriesTitle([In()] [MarshalAs(UnmanagedType.BStr)] string SeriesName, [In()] [MarshalAs(UnmanagedType.BStr)] string SeriesTitle);
        
        /// <summary>
        /// GetPanelSeriesCount and GetPanelSeriesName together give per-panel enumeration. Pass
        /// Index values from the count's range for a given panel.
        /// </summary>
        [DispIdAttribute(234)]
        [PreserveSig()]
        int GetPanelSeriesCount([In()] int Panel);
        
        [DispIdAttribute(235)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPanelSeriesName([In()] int Panel, [In()] int Index);
        
        /// <summary>
        /// The record-keyed pair uses int colors, while the JDate-keyed pair (238, 239) uses
        /// OLE_COLOR uints. All four take the series name as LPWStr.
        /// </summary>
        [DispIdAttribute(236)]
        [PreserveSig()]
        int GetSeriesCustomColor([In()] [MarshalAs(UnmanagedType.LPWStr)] string SeriesName, int Record);
        
        [DispIdAttribute(237)]
        [PreserveSig()]
        void SetSeriesCustomColor([In()] [MarshalAs(UnmanagedType.LPWStr)] string SeriesName, int Record, [In()] int Color);
        
        [DispIdAttribute(238)]
        [PreserveSig()]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetSeriesCustomColorByDate([In()] [MarshalAs(UnmanagedType.LPWStr)] string SeriesName, [In()] double JDate);
        
        [DispIdAttribute(239)]
        [PreserveSig()]
        void SetSeriesCustomColorByDate([In()] [MarshalAs(UnmanagedType.LPWStr)] string SeriesName, [In()] double JDate, [In()] [ComAliasName("stdole.OLE_COLOR")] uint Color);
        
        /// <summary>
        /// Extends AddSymbolObject's arguments with extendedValue and three int colors: main,
        /// secondary and extended. The three SetSymbolObject color methods and their getters later
        /// read and write these colors by key.
        /// </summary>
        [DispIdAttribute(240)]
        [PreserveSig()]
        void AddSymbolObjectExt(int Panel, [In()] double Value, int Record, STOCKCHARTXLib.SymbolType Type, [In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] [MarshalAs(UnmanagedType.BStr)] string Text, [In()] double extendedValue, int mainColor, int secondaryColor, int extendedColor);
        
        [DispIdAttribute(242)]
        [PreserveSig()]
        void SetSymbolObjectPrimaryColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] int Color);
        
        [DispIdAttribute(243)]
        [PreserveSig()]
        void SetSymbolObjectSecondaryColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] int Color);
        
        [DispIdAttribute(244)]
        [PreserveSig()]
        void SetSymbolObjectExtendedColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] int Color);
        
        [DispIdAttribute(245)]
        [PreserveSig()]
        int GetSymbolObjectPrimaryColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(246)]
        [PreserveSig()]
        int GetSymbolObjectSecondaryColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(247)]
        [PreserveSig()]
        int GetSymbolObjectExtendedColor([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// The Y1 and Y2 getters and setters each work on a single value by key. They sit on
        /// DispIds 249 to 252.
        /// </summary>
        [DispIdAttribute(249)]
        [PreserveSig()]
        double GetObjectY1Value([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(250)]
        [PreserveSig()]
        double GetObjectY2Value([In()] [MarshalAs(UnmanagedType.BStr)] string Key);
        
        [DispIdAttribute(251)]
        [PreserveSig()]
        void SetObjectY1Value([In()] [MarshalAs(UnmanagedType.BStr)] string Key, double Value);
        
        [DispIdAttribute(252)]
        [PreserveSig()]
        void SetObjectY2Value([In()] [MarshalAs(UnmanagedType.BStr)] string Key, double Value);
        
        /// <summary>
        /// GetObjectCountPerPanel with GetObjectNameByIndex walks one panel's objects. ObjectIndex
        /// belongs to the panel given, not to the whole chart.
        /// </summary>
        [DispIdAttribute(254)]
        [PreserveSig()]
        int GetObjectCountPerPanel([In()] int PanelIndex);
        
        [DispIdAttribute(255)]
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObjectNameByIndex([In()] int PanelIndex, [In()] int ObjectIndex);
        
        /// <summary>
        /// Rewrites one record's JDate and open, high, low, close and Volume values together, keyed
        /// by SymbolRoot rather than by a single series name. Both Record and JDate are passed.
        /// </summary>
        [DispIdAttribute(256)]
        [PreserveSig()]
        void EditValuesByRecord([In()] [MarshalAs(UnmanagedType.BStr)] string SymbolRoot, [In()] int Record, [In()] double JDate, [In()] double open, [In()] double high, [In()] double low, [In()] double close, [In()] double Volume);
        
        /// <summary>
        /// The append counterpart of EditValuesByRecord, taking the same SymbolRoot, JDate and five
        /// values but no record index.
        /// </summary>
        [DispIdAttribute(257)]
        [PreserveSig()]
        void AppendValues([In()] [MarshalAs(UnmanagedType.BStr)] string SymbolRoot, [In()] double JDate, [In()] double open, [In()] double high, [In()] double low, [In()] double close, [In()] double Volume);
    }
}
