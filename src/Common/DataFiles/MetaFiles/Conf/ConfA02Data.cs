/*
 * Holds one parsed entry as a plain data object with no behaviour of its own. It carries six Byte
 * values from Yıl to Saniye, the two Byte values Type and Current_type, and then 76 UInt32 limits.
 * The limits come as an Overvalue and Undervalue pair for each phase numbered 0 to 37. Every
 * member is a public auto-property with a getter and setter, so code that reads or writes an entry
 * does so member by member. A new instance starts with every value at zero, and the Serializable
 * attribute lets .NET serialization that honours it copy all 84 properties at once.
 */
using System;
using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    /// <summary>
    /// conf dosyalarinda "A02" ile baslayan parametrelerin bulundugu listenin, bir elementi 
    /// </summary>
    [Serializable]
    public class ConfA02Data
    {
        /// <summary>
        /// Each of the six fields from here to Saniye is a Byte, so it can only hold 0 to 255. A
        /// value such as 300 would not fit in one of them unchanged.
        /// </summary>
        public Byte Yıl { get; set; }
    public Byte Ay { get; set; }
    public Byte Gun { get; set; }
    public Byte Saat { get; set; }
    public Byte Dakika { get; set; }
    public Byte Saniye { get; set; }
    /// <summary>
    /// Type is also a Byte, and nothing in this class checks or limits which of the 256 possible
    /// values it carries.
    /// </summary>
    public Byte Type { get; set; }
    /// <summary>
    /// Current_type ends the block of Byte members. Every property after it is a four-byte UInt32.
    /// </summary>
    public Byte Current_type { get; set; }
    /// <summary>
    /// From here on the limits come in pairs, Overvalue then Undervalue, for each phase index from
    /// 0 through 37. That gives 38 pairs and 76 values in declaration order.
    /// </summary>
    public UInt32 GP_analogNo1_analogConfigPhase0_Overvalue { get; set; }
    /// <summary>
    /// Like every limit in this class, a UInt32 holds 0 to 4,294,967,295, so a negative limit
    /// cannot be represented. No rule between an Overvalue and its Undervalue is enforced here.
    /// </summary>
    public UInt32 GP_analogNo1_analogConfigPhase0_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase1_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase1_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase2_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase2_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase3_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase3_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase4_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase4_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase5_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase5_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase6_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase6_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase7_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase7_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase8_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase8_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase9_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase9_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase10_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase10_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase11_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase11_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase12_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase12_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase13_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase13_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase14_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase14_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase15_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase15_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase16_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase16_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase17_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase17_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase18_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase18_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase19_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase19_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase20_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase20_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase21_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase21_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase22_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase22_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase23_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase23_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase24_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase24_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase25_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase25_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase26_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase26_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase27_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase27_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase28_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase28_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase29_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase29_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase30_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase30_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase31_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase31_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase32_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase32_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase33_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase33_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase34_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase34_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase35_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase35_Undervalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase36_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase36_Undervalue { get; set; }
    /// <summary>
    /// Phase37 is the last index. A 39th phase would need two more properties added by hand,
    /// because the limits are separate named properties rather than an array.
    /// </summary>
    public UInt32 GP_analogNo1_analogConfigPhase37_Overvalue { get; set; }
    public UInt32 GP_analogNo1_analogConfigPhase37_Undervalue { get; set; }
    }
}
