/*
 * Holds one demand peak reading: six byte date and time parts, a float value, an info byte and
 * three strings. It has no logic, and the empty constructor leaves every property at its default.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak
{
    public class DemandPeakData
    {
        public byte Yıl { get; set; }
        public byte Ay { get; set; }
        public byte Gun { get; set; }
        public byte Saat { get; set; }
        public byte Dakika { get; set; }
        public byte Saniye { get; set; }
        public float Floatvalue { get; set; }
        public byte DemandInfo { get; set; }
        public String FazDemandName { get; set; }
        public String FazSirasi { get; set; }
        public String DataTip { get; set; }

        public DemandPeakData()
        {
        }


    }
}
