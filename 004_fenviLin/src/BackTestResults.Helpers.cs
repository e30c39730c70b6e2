/*
 * Provides helpers for a back-test result: one step of an exponential moving average, the time
 * spans during which the portfolio held a non-zero quantity, the earliest and latest sub-order
 * execution dates, and list pre-filling. GetAtMarketIntervals reads the quantity history and the
 * sub-order list together by index, so the two lists must line up one-to-one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public partial class BackTestResults
    {
      
        #region "Tecnical Analysis"

       

        /// <summary>
        /// Computes the EMA at Actual_i from the series value and the previous EMA, so EMA_Vector
        /// must already hold index Actual_i-1. For example, Periodo 9 gives k = 0.2 and a result of
        /// 0.2*x + 0.8*previous.
        /// </summary>
        public static double EMA(double[] EMA_Vector, double[] SerieVector, int Actual_i, int Periodo)
        {
            double Result = 0;
            double k;

                if (Actual_i > 0)
                {
                  k = 2d / (Periodo + 1d);
                  Result = k * SerieVector[Actual_i] + (1d- k)* EMA_Vector[Actual_i -1];
                }
                else
                {
                  // The first point has no previous EMA, so the raw series value seeds the
                  // average.
                  Result = SerieVector[Actual_i];
                }



            return Result;

        }

        #endregion

       

       


        #region "Analysis"





        #region "Minimal Analysis based on SubOrders(N.B) Trailings ecc.. )"
      
        /// <summary>
        /// Returns intervals from the date a quantity becomes non-zero to the date of the next zero
        /// quantity. A position still open at the last entry produces no interval.
        /// </summary>
        public List<TimeInterval_Jalvizo> GetAtMarketIntervals()
        {

            List<TimeInterval_Jalvizo> Result = new List<TimeInterval_Jalvizo>();


            List<double> Temp1 = _000_1_QuantitaTOTInPortafoglio;
            List<Order> Temp2 = _RelatedSubOrder;

            if (Temp1 != null && Temp2 != null && Temp1.Count() != 0 && Temp2.Count() != 0)
            {


                    bool InIntervallo = false;
                    int i = 0;
                    
                    DateTime StartDate = new DateTime(0);
                    

                        foreach (double value in Temp1)
                        {
                             // The quantity at position i is dated by the sub-order at the same
                             // position, which assumes Temp2 has at least as many entries as
                             // Temp1.
                             DateTime EndDate = Temp2[i].Data_Esecuzione_Segnale;

                             if (Math.Abs(value) < double.Epsilon)
                             {
                                    if (InIntervallo)
                                    {
                                        TimeInterval_Jalvizo TEMP = new TimeInterval_Jalvizo();
                                        TEMP.Interval_start = StartDate;
                                        TEMP.Interval_end = EndDate;
                                        Result.Add(TEMP);

                                        InIntervallo = false;
                                    }
                             }
                             else if (!InIntervallo)  //Nel caso di valore non nullo, avverrà l'inizio di un intervallo.
                             {
                                    StartDate = EndDate;
                                    InIntervallo = true;
                             }

                             i++;
                        }

             }


            return Result;

        }

        public DateTime Get_Start_Date()
        {
            // Min throws InvalidOperationException when _RelatedSubOrder is empty; Get_End_Date
            // behaves the same with Max.
            return (from Order in _RelatedSubOrder select Order.Data_Esecuzione_Segnale).Min();

        }

        public DateTime Get_End_Date()
        {
            return (from Order in _RelatedSubOrder select Order.Data_Esecuzione_Segnale).Max();
        }

        /// <summary>
        /// Appends numelem copies of InitVal; zero or a negative count adds nothing. For a
        /// reference type, every slot holds the same object.
        /// </summary>
        public void RiempiLista<t>(ref List<t> lista, t InitVal, int numelem)
        {
            int Efficacia_Media;
            int i;

            Efficacia_Media = numelem - 1;

            for (i = 0; i <= Efficacia_Media; i++)
            {

                lista.Add(InitVal);

            }
        }

        public void RiempiLista(ref List<double> lista, int numelem)
        {
            int Efficacia_Media;
            int i;

            Efficacia_Media = numelem - 1;

            for (i = 0; i <= Efficacia_Media; i++)
            {

                lista.Add(0);

            }
        }

        #endregion



        #endregion

        #region New Attributes (solo per questa versione Serializable)
        #endregion

        /// <summary>
        /// Runs before the serializer fills the fields, and it currently does nothing.
        /// </summary>
        [OnDeserializing]
        private void Deserializing(StreamingContext sc)
        {

        }




    }
}
