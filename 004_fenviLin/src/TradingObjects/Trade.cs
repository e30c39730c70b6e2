/*
 * Trade turns a list of linked SubOrder items into summary figures for one trade. Calcola sorts
 * the sub-orders by number and derives the start and end dates, duration, summed profit, final
 * cumulative profit net of commission, peak run-up, deepest drawdown and bar count. Sub-orders
 * must be added first, through AddOrder or the LinkedSubOrder setter. Until Calcola has run,
 * StartDate and EndDate return fallback values. SaveBinaryWriter and ReadBinaryReader move every
 * field except the series through a memory buffer that starts with a magic number and a version,
 * so the field order of the two methods must stay identical.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using calneVo;

namespace fenviLin.TradingObjects
{
    public partial class Trade 
    {
        /// <summary>
        /// Set to true only by Calcola or restored by ReadBinaryReader; it makes StartDate and
        /// EndDate return the computed dates instead of their fallbacks.
        /// </summary>
        private bool _Calcolato = false;
        //Identificativo del Trade
        private int _TradeNum;
        private string _TradeSystemID;
        //Altri parametri riassuntivi
        private string _Sottostante;
        private double _TimeFrameMin;
        private double _Profit = 0;
        private double _PercProfitTRADE;
        /// <summary>
        /// Holds the last sub-order's cumulative figure, not a sum of them.
        /// </summary>
        private double _CumProfit = 0;
        /// <summary>
        /// Run-up starts at 0, so after Calcola it is never negative, and drawdown, also starting
        /// at 0, is never positive.
        /// </summary>
        private double _RunUp = 0;
        private double _DrawDown = 0;
        private double _EntryEff;
        private double _ExitEff;
        private double _TotalEff;
        private Serie _SerieDati;

        //Parametri di colcolo
        private DateTime _StartDate;
        private DateTime _EndDate;
        private int _NumBars;
        private TimeSpan _Duration;


        /// <summary>
        /// Insertion order matters here: IsLongTrade and the StartDate fallback read index 0, while
        /// Calcola sorts by sub-order number instead.
        /// </summary>
        private List<SubOrder> _LinkedOrder = new List<SubOrder>();

        /// <summary>
        /// Written first by SaveBinaryWriter; ReadBinaryReader returns null when the first Int32
        /// differs.
        /// </summary>
        private const int MAGIC_NUMBER = 788998155;
        /// <summary>
        /// Written after the magic number, but the reader skips this value without checking it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        public Trade(int _TradeNum, string _TradeSystemID, string _Sottostante, double _TimeFrameMin)
        {
            this._TradeNum = _TradeNum;
            this._TradeSystemID = _TradeSystemID;
            this._Sottostante = _Sottostante;
            this._TimeFrameMin = _TimeFrameMin;
        }

        /// <summary>
        /// Used only by ReadBinaryReader, whose object initializer then fills every field except
        /// _SerieDati.
        /// </summary>
        private Trade()
        {
        }

        /// <summary>
        /// Expects at least one linked sub-order. The accumulators are reset first, so calling it
        /// again after adding orders recomputes the figures instead of adding to the old totals.
        /// </summary>
        public void Calcola(double PercProfitTRADE, double EntryEff, double ExitEff, double TotalEff, Serie Serie)
        {
            _Profit = 0;
            _PercProfitTRADE = PercProfitTRADE;
            _CumProfit = 0;
            _RunUp = 0;
            _DrawDown = 0;
            _EntryEff = EntryEff;
            _ExitEff = ExitEff;
            _TotalEff = TotalEff;
            // Sorting by SubOrderNumember makes first and last mean lowest and highest number,
            // whatever order AddOrder was called in.
            var OrderedList = LinkedSubOrder.OrderBy(t => t.SubOrderNumember);
            var firstOrder = OrderedList.ElementAtOrDefault(0);
            var lastOrder = OrderedList.ElementAtOrDefault(LinkedSubOrder.Count - 1);
            _StartDate = OrderedList.ElementAtOrDefault(0).Date;
            _EndDate = OrderedList.ElementAtOrDefault(LinkedSubOrder.Count - 1).Date;
            // For example, a start of 09:00 and an end of 11:30 give a duration of 2 h 30 min.
            _Duration = new TimeSpan((_EndDate - _StartDate).Ticks);
            foreach (SubOrder item in OrderedList)
            {
                _Profit += item.Profit;
                // Overwritten on each pass, so it ends as the highest-numbered sub-order's
                // CumProfit minus its CumulatedCommission, e.g. 500 − 12 = 488.
                _CumProfit = item.CumProfit - item.CumulatedCommission;
                // Keeps the maximum: run-ups 30, 80, 50 give 80. The next line keeps the minimum:
                // drawdowns −20, −60, −10 give −60.
                _RunUp = item.RunUp > _RunUp ? item.RunUp : _RunUp;
                _DrawDown = item.DrawDown < _DrawDown ? item.DrawDown : _DrawDown;
            }

            _SerieDati = Serie;
            // A BarIndex of −1 on either end makes the code fall back to the series. Otherwise the
            // count is the index difference, e.g. 120 − 100 = 20 bars.
            if (lastOrder.BarIndex != -1 && firstOrder.BarIndex != -1)
            {
                _NumBars = lastOrder.BarIndex - firstOrder.BarIndex;
            }
            else
            {
                // Uses the positions of the end and start dates as keys in Serie.SerieDati, so
                // this branch needs a non-null Serie that contains both dates.
                _NumBars = Serie.SerieDati.IndexOfKey(_EndDate) - Serie.SerieDati.IndexOfKey(_StartDate);
            }

            _Calcolato = true;
        }

        /// <summary>
        /// Linear scan that stops at the first sub-order whose PreSplittedOrderNumber matches. An
        /// empty list gives false.
        /// </summary>
        public bool ContainSpecificOriginalOrder(int OriginalPreSplittedOrderNumber)
        {
            bool functionReturnValue;
            foreach (SubOrder o in _LinkedOrder)
            {
                if (o.PreSplittedOrderNumber == OriginalPreSplittedOrderNumber)
                {
                    functionReturnValue = true;
                    return functionReturnValue;
                }
            }

            functionReturnValue = false;
            return functionReturnValue;
        }

        /// <summary>
        /// No duplicate check, and _Calcolato is left unchanged, so the summary figures stay as
        /// they were until Calcola runs again.
        /// </summary>
        public void AddOrder(SubOrder Order)
        {
            _LinkedOrder.Add(Order);
        }

        /// <summary>
        /// Recomputed on every read as the sum of Commissione over all linked sub-orders; an empty
        /// list gives 0.
        /// </summary>
        public double TotalCommission
        {
            get
            {
                double SumCommission = 0;
                LinkedSubOrder.ForEach(t => SumCommission = SumCommission + t.Commissione);
                return SumCommission;
            }
        }

        /// <summary>
        /// Uses the sign of the first inserted sub-order's Contracts. A null or empty list, or zero
        /// contracts, gives false.
        /// </summary>
        public bool IsLongTrade
        {
            get
            {
                bool IsLongPos = default;
                if (LinkedSubOrder != null)
                {
                    if (LinkedSubOrder.Count > 0)
                    {
                        return LinkedSubOrder[0].Contracts > 0d;
                    }
                }

                return IsLongPos;
            }
        }

        public bool IsCalculated
        {
            get
            {
                return _Calcolato;
            }
        }

        public Serie SerieDati
        {
            get
            {
                return _SerieDati;
            }

            set
            {
                _SerieDati = value;
            }
        }

        /// <summary>
        /// Before Calcola it reads the first inserted sub-order, which needs a non-empty list and
        /// may not be the lowest-numbered one.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                DateTime functionReturnValue = default;
                if (_Calcolato)
                {
                    functionReturnValue = _StartDate;
                }
                else
                {
                    functionReturnValue = _LinkedOrder[0].Date;
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// Before Calcola there is no fallback order to read, so DateTime.MinValue is returned.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                DateTime functionReturnValue = default;
                if (_Calcolato)
                {
                    functionReturnValue = _EndDate;
                }
                else
                {
                    functionReturnValue = DateTime.MinValue;
                }

                return functionReturnValue;
            }
        }

        public int NumBars
        {
            get
            {
                return _NumBars;
            }
        }

        /// <summary>
        /// Overrides the count from Calcola; the next Calcola call replaces it again.
        /// </summary>
        public void SetNumBar(int Numbars)
        {
            _NumBars = Numbars;
        }

        public TimeSpan Duration
        {
            get
            {
                return _Duration;
            }
        }

        /// <summary>
        /// Replacing the list does not recompute the summary; call Calcola afterwards.
        /// </summary>
        public List<SubOrder> LinkedSubOrder
        {
            get
            {
                return _LinkedOrder;
            }

            set
            {
                _LinkedOrder = value;
            }
        }

        public int TradeNum
        {
            get
            {
                return _TradeNum;
            }

            set
            {
                _TradeNum = value;
            }
        }

        public string TradeSystemId
        {
            get
            {
                return _TradeSystemID;
            }

            set
            {
                _TradeSystemID = value;
            }
        }

        public string Sottostante
        {
            get
            {
                return _Sottostante;
            }

            set
            {
                _Sottostante = value;
            }
        }

        public double TimeFrameMin
        {
            get
            {
                return _TimeFrameMin;
            }

            set
            {
                _TimeFrameMin = value;
            }
        }

        /// <summary>
        /// This and the other summary setters below write the field directly and are overwritten by
        /// the next Calcola call.
        /// </summary>
        public double Profit
        {
            get
            {
                return _Profit;
            }

            set
            {
                _Profit = value;
            }
        }

        public double PercProfitTrade
        {
            get
            {
                return _PercProfitTRADE;
            }

            set
            {
                _PercProfitTRADE = value;
            }
        }

        public double CumProfit
        {
            get
            {
                return _CumProfit;
            }

            set
            {
                _CumProfit = value;
            }
        }

        public double TotalEff
        {
            get
            {
                return _TotalEff;
            }

            set
            {
                _TotalEff = value;
            }
        }

        public double ExitEff
        {
            get
            {
                return _ExitEff;
            }

            set
            {
                _ExitEff = value;
            }
        }

        public double EntryEff
        {
            get
            {
                return _EntryEff;
            }

            set
            {
                _EntryEff = value;
            }
        }

        public double DrawDown
        {
            get
            {
                return _DrawDown;
            }

            set
            {
                _DrawDown = value;
            }
        }

        public double RunUp
        {
            get
            {
                return _RunUp;
            }

            set
            {
                _RunUp = value;
            }
        }

        /// <summary>
        /// Does nothing when bw is null. Fields are first written to a private MemoryStream, and
        /// the whole buffer is then passed with bw to calneVo.LoadSave.Write.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                using (var MemSt = new MemoryStream())
                {
                    using (var bwTemp = new BinaryWriter(MemSt))
                    {
                        bwTemp.Write(MAGIC_NUMBER);
                        bwTemp.Write(BINARYWRITER_VERSION);
                        // Null strings are turned into empty ones in the fields themselves before
                        // writing, so saving changes the object.
                        if (string.IsNullOrEmpty(_TradeSystemID))
                        {
                            _TradeSystemID = string.Empty;
                        }

                        if (string.IsNullOrEmpty(_Sottostante))
                        {
                            _Sottostante = string.Empty;
                        }

                        DataProve.CheckValue(bwTemp, _Calcolato);
                        bwTemp.Write(_TradeNum);
                        DataProve.CheckValue(bwTemp, _TradeSystemID);
                        DataProve.CheckValue(bwTemp, _Sottostante);
                        bwTemp.Write(_TimeFrameMin);
                        bwTemp.Write(_Profit);
                        bwTemp.Write(_PercProfitTRADE);
                        bwTemp.Write(_CumProfit);
                        bwTemp.Write(_RunUp);
                        bwTemp.Write(_DrawDown);
                        bwTemp.Write(_EntryEff);
                        bwTemp.Write(_ExitEff);
                        bwTemp.Write(_TotalEff);
                        // Dates are stored as raw ticks, so their DateTimeKind is lost; they are
                        // read back as Unspecified.
                        bwTemp.Write(_StartDate.Ticks);
                        bwTemp.Write(_EndDate.Ticks);
                        bwTemp.Write(_NumBars);
                        bwTemp.Write(_Duration.Ticks);
                        // The sub-order list goes last, and ReadListOfSubOrder reads it in the
                        // same place.
                        SerializationSupport.Write(bwTemp, _LinkedOrder);
                        // Called inside both using blocks, while MemSt still holds the written
                        // bytes.
                        calneVo.LoadSave.Write(bw, MemSt);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or when the magic number does not match.
        /// </summary>
        internal static Trade ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            using (var MemSt = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, MemSt);
                // Rewinds the buffer filled by LoadSave.Read so that reading starts at the magic
                // number.
                MemSt.Seek(0L, SeekOrigin.Begin);
                using (var BR2 = new BinaryReader(MemSt))
                {
                    {
                        var withBlock = BR2;
                        if (withBlock.ReadInt32() != MAGIC_NUMBER)
                        {
                            return null;
                        }
                        else
                        {
                            // Reads the version only to step past its 4 bytes.
                            withBlock.ReadInt32();
                            // Initializer assignments run in the order written, which must mirror
                            // SaveBinaryWriter field by field. _SerieDati is not stored, so it
                            // stays null after loading.
                            return new Trade() { _Calcolato = DataProve.BooleanCheckValue(BR2), _TradeNum = BR2.ReadInt32(), _TradeSystemID = DataProve.StringCheckValue(BR2), _Sottostante = DataProve.StringCheckValue(BR2), _TimeFrameMin = BR2.ReadDouble(), _Profit = BR2.ReadDouble(), _PercProfitTRADE = BR2.ReadDouble(), _CumProfit = BR2.ReadDouble(), _RunUp = BR2.ReadDouble(), _DrawDown = BR2.ReadDouble(), _EntryEff = BR2.ReadDouble(), _ExitEff = BR2.ReadDouble(), _TotalEff = BR2.ReadDouble(), _StartDate = new DateTime(BR2.ReadInt64()), _EndDate = new DateTime(BR2.ReadInt64()), _NumBars = BR2.ReadInt32(), _Duration = new TimeSpan(BR2.ReadInt64()), _LinkedOrder = SerializationSupport.ReadListOfSubOrder(BR2) };
                        }
                    }
                }
            }
        }
    }
}
