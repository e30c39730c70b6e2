using System.Collections.Generic;
using System.Linq;

namespace calneVo
{
    /// <summary>
    /// Como Spline, mas com extremos fixos.
    /// </summary>
    public partial class SplineFixedExtremes : Spline
    {
        readonly double maxExtremeMult;//multiplicador do x extremo quando este se afasta do zero (maior x positivo ou menor x negativo)
        const double maxExtremeMultDefault = 10; //valor padrao
        readonly double extremesValue;//valor do ponto extremo

        readonly double minExtremeDiv;//divisor do x extremo quando este nao se afasta do zero (maior x nao positivo ou menor x nao negativo)
        const double minExtremeDivDefault = 10; //valor padrao



        /// <summary>
        /// Construtor
        /// </summary>
        public SplineFixedExtremes()
        {
            this.extremesValue = 0.0;

            const double maxExtremeMult = maxExtremeMultDefault;
            this.maxExtremeMult = maxExtremeMult;

            double minExtremeDiv = minExtremeDivDefault;
            this.minExtremeDiv = minExtremeDiv;
        }//SplineFixedExtremes()



        /// <summary>
        /// Construtor
        /// </summary>
        public SplineFixedExtremes(double maxExtremeMult, double minExtremeDiv, double extremesValue)
        {
            this.extremesValue = 0.0;

            this.maxExtremeMult = maxExtremeMultDefault;

            this.minExtremeDiv = minExtremeDivDefault;

            this.maxExtremeMult = maxExtremeMult;
            this.minExtremeDiv = minExtremeDiv;
            this.extremesValue = extremesValue;
        }//SplineFixedExtremes()



        /// <summary>
        /// Monta os pontos da spline, acrescentando os pontos fixos alem dos extremos.
        /// </summary>
        protected override void Start()
        {
            // Rebuilds the curve arrays from the current input points; the lock keeps this rebuild
            // from interleaving with other users of the same points and arrays.
            lock(locker)
            {
                End();

                // Works on a copy so the fixed anchor points never enter the caller's point set; a
                // later rebuild starts again from the original points only.
                var points2 = new SortedDictionary<double, double>(points);
                var a2 = points2.Keys.ToList();//lista de todas as chaves do SortedDictionary, ordenadas pois o SortedDictionary eh ordenado pela chave. Chaves nesse caso sao os x dos pontos
                if(a2 is List<double> a2List)
                {
                    if(a2List.Count >= 1)
                    {
                        //pontos forçados nos extremos
                        {
                            double mx = a2.Max();
                            double mn = a2.Min();
                            try
                            {
                                //extremo direito
                                if(mx > double.Epsilon)
                                {
                                    // For a positive largest x the anchor is pushed outward, e.g.
                                    // mx = 5 with multiplier 10 gives x = 50.
                                    double x = mx * this.maxExtremeMult;
                                    // An existing point at the anchor position keeps its own y
                                    // value; the anchor is skipped, not overwritten.
                                    if(!points2.ContainsKey(x))
                                        points2.Add(x, this.extremesValue);
                                }
                                else
                                {
                                    // For a largest x that is zero or negative, dividing moves it
                                    // toward zero, to the right of mx when mx is negative and the
                                    // divisor is above 1, e.g. -4 / 10 = -0.4. When mx is zero, x
                                    // is also zero, so the key is already present and no anchor is
                                    // added.
                                    double x = mx / this.minExtremeDiv;
                                    if(!points2.ContainsKey(x))
                                        points2.Add(x, this.extremesValue);
                                }

                                //extremo esquerdo
                                if(mn < -double.Epsilon)
                                {
                                    double x = mn * this.maxExtremeMult;
                                    if(!points2.ContainsKey(x))
                                        points2.Add(x, this.extremesValue);
                                }
                                else
                                {
                                    // Mirror of the right side: a smallest x that is zero or
                                    // positive is divided toward zero, e.g. 3 / 10 = 0.3.
                                    double x = mn / this.minExtremeDiv;
                                    if(!points2.ContainsKey(x))
                                        points2.Add(x, this.extremesValue);
                                }
                            }
                            catch
                            {}
                        }

                        // The count includes the anchors, so two input points plus two anchors are
                        // enough to build a curve.
                        this.numPoints = points2.Count;

                        // With fewer than three points the curve is disabled by leaving numPoints
                        // at zero, and the arrays from the previous build are not replaced.
                        if(this.numPoints < 3)
                        {
                            this.numPoints = 0;
                            return;
                        }

                        xpoints = new double[this.numPoints];
                        ypoints = new double[this.numPoints];

                        int i = 0;//indice no vetor
                        foreach(var point in points2)
                        {
                            xpoints[i] = point.Key;
                            ypoints[i] = point.Value;
                            ++i;
                        }//foreach(var point in points2)

                        InitYPP();
                    }//if(a2List.Count >= 1)
                }//if(a2 is List<double> a2List)
            }//lock(locker)
        }//Start()


    }//class SplineFixedExtremes
}//namespace calneVo
