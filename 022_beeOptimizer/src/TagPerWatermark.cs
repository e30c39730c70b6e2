/*
 * Serializable holder of one watermark type, set to None when constructed.
 */
using System;
using System.Drawing.Imaging;

namespace beeOptimizer
{
    [Serializable]
    public class TagPerWatermark
    {

        public WatermarkType myWatermarkType;


        public TagPerWatermark()
        {
            myWatermarkType = WatermarkType.None;
        }
    }
}
