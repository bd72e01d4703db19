/*
 * Holds one configuration record as auto-properties: six leading byte fields, two byte type
 * fields, then an over and an under uint value for each of 38 phases numbered 0 to 37, which is 76
 * uint values in all. The class has no behaviour of its own, and a new instance has every property
 * at zero until a caller fills it. The System import supplies the Serializable attribute.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    /// <summary>
    /// Serializers that honour this attribute, such as BinaryFormatter, write the
    /// compiler-generated backing fields, whose names come from the property names. Renaming or
    /// removing a property therefore changes the serialized form and can stop earlier data from
    /// loading.
    /// </summary>
    [Serializable]
    public class ConfA01Data
    {
        /// <summary>
        /// This name is spelled with a dotless ı, so it is a different identifier from Yil in
        /// AlarmData, and any code or name-based mapping must use this exact character.
        /// </summary>
        public byte Yıl { get; set; }
        /// <summary>
        /// Like Yıl, each of these byte fields takes any value from 0 to 255, and nothing here
        /// checks them against each other.
        /// </summary>
        public byte Ay { get; set; }
        public byte Gun { get; set; }
        public byte Saat { get; set; }
        public byte Dakika { get; set; }
        public byte Saniye { get; set; }
        /// <summary>
        /// Type and Current_type are bare bytes, not enums, and no member here limits them to known
        /// codes, so any value from 0 to 255 is stored as given.
        /// </summary>
        public byte Type { get; set; }
        public byte Current_type { get; set; }
        /// <summary>
        /// The phase thresholds start here in a fixed pattern: for phase n the Overvalue property
        /// comes first and the Undervalue second. The class does not check that an Undervalue is at
        /// or below its Overvalue, and as uint neither value can be negative, ranging from 0 to
        /// 4294967295.
        /// </summary>
        public uint GP_analogNo0_analogConfigPhase0_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase0_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase1_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase1_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase2_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase2_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase3_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase3_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase4_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase4_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase5_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase5_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase6_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase6_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase7_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase7_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase8_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase8_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase9_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase9_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase10_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase10_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase11_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase11_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase12_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase12_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase13_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase13_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase14_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase14_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase15_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase15_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase16_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase16_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase17_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase17_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase18_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase18_Undervalue { get; set; }
        /// <summary>
        /// Phase 19 sits halfway through the 38 pairs. The values are separate properties rather
        /// than an array, so code that walks them by index has to build each name, for example by
        /// reflection, or list each property.
        /// </summary>
        public uint GP_analogNo0_analogConfigPhase19_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase19_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase20_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase20_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase21_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase21_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase22_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase22_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase23_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase23_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase24_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase24_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase25_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase25_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase26_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase26_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase27_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase27_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase28_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase28_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase29_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase29_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase30_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase30_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase31_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase31_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase32_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase32_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase33_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase33_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase34_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase34_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase35_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase35_Undervalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase36_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase36_Undervalue { get; set; }
        /// <summary>
        /// Phase 37 is the last pair, which makes 38 phases. A phase 38 would need two new
        /// properties here, and like any property change this would also alter the serialized form.
        /// </summary>
        public uint GP_analogNo0_analogConfigPhase37_Overvalue { get; set; }
        public uint GP_analogNo0_analogConfigPhase37_Undervalue { get; set; }
    }
}
