/*
 * Holds one price level of a profile group and, on Update, recomputes the level's traded volume
 * and TPO counts from its PointInfos. PointInfos must be assigned before Update runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace velroLio
{
    public partial class TPOPriceLevelGroupInfo
    {
        public double Price;
        public double Volume;
        public double NormVolume;

        public List<TPOPointInfo> PointInfos;
        public TPOProfitGroupInfo TPOProfitGroupInfo;
        public KeyResolver TPO = new KeyResolver();

        public TPOPriceLevelGroupInfo(TPOProfitGroupInfo TPOProfitGroupInfo)
        {
            this.TPOProfitGroupInfo = TPOProfitGroupInfo;
        }

        public void Update(double minTick)
        {
            // A half-tick margin counts a bar whose low or high sits on Price despite rounding;
            // with minTick 0.25 a bar spans Low−0.125 to High+0.125.
            var halfTick = minTick * 0.5;
            Volume = this.PointInfos
                .SelectMany(p => p.Points)
                .Where(p => Price >= p.Bar.Low - halfTick 
                            && Price <= p.Bar.High + halfTick)
                .Sum(p => p.Bar.Volume);
            TPO.Base = PointInfos.Count();

            // The group is read from the first point info, not from the TPOProfitGroupInfo field
            // set by the constructor.
            var tpoProfitGroupInfo = PointInfos
                .Select(p => p.ProfileGroup).FirstOrDefault();

            // Sums point infos at strictly higher prices, skipping levels with only one.
            TPO.NumberAbovePOC = tpoProfitGroupInfo.InfoByPrice
                .Where(p => p.Key > Price && p.Value.PointInfos.Count() > 1)
                .Sum(p => p.Value.PointInfos.Count());

            // Uses strictly lower prices, so this level itself is counted in neither sum.
            TPO.NumberBelowPOC = tpoProfitGroupInfo.InfoByPrice
                .Where(p => p.Key < Price && p.Value.PointInfos.Count() > 1)
                .Sum(p => p.Value.PointInfos.Count());
        }
    }
}
