/*
 * Holds a flat set of device configuration values as public auto-properties with no behaviour of
 * its own: clock parts, packed clock words, device number halves, Modbus and global settings, two
 * relay blocks of alarm settings, two pulse output blocks and a few single flags. Every member is
 * a fixed-width number (byte, ushort, uint, float or double), so its type sets its range, and
 * nothing here checks or clamps what is assigned. Values move in and out only through the getters
 * and setters, with no shared state and no required call order. The implicit public parameterless
 * constructor leaves every member at zero, so a new instance reads as an all-zero configuration
 * until a caller fills it.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    /// <summary>
    /// Lets runtime serializers such as BinaryFormatter store an instance; they save the hidden
    /// backing fields the language creates for auto-properties, whose names come from the property
    /// names, so renaming a property stops data saved earlier from mapping back onto it.
    /// XmlSerializer also uses the property names as element names.
    /// </summary>
    [Serializable()]
    public class ConfData
    {
        /// <summary>
        /// The six clock parts are separate bytes, each 0–255; nothing ties them together, so an
        /// impossible combination such as Month 13 or Day 0 is stored as given.
        /// </summary>
        public byte Month { get; set; }
        /// <summary>
        /// A byte cannot hold a four-digit year, so any year placed here must already be reduced to
        /// the range 0–255 by the caller.
        /// </summary>
        public byte Year { get; set; }
        public byte Hour { get; set; }
        public byte Day { get; set; }
        /// <summary>
        /// Second and Minute accept values up to 255, beyond the 0–59 a clock uses, and no setter
        /// rejects larger values.
        /// </summary>
        public byte Second { get; set; }
        /// <summary>
        /// Each of the three ushort words after this is 16 bits, room for exactly two one-byte
        /// parts such as Year and Month, but the class never copies between those words and the six
        /// bytes above, so the two sets can disagree, and the byte order of the packing is not
        /// fixed here.
        /// </summary>
        public byte Minute { get; set; }
        //yearMonth 2 byte andı
        public ushort LastRealTimeforConfigFile_yearMonth { get; set; }
        //dayHour 2 byte andı
        public ushort LastRealTimeforConfigFile_dayHour { get; set; }
        //minuteSecond 2 byte andı
        public ushort LastRealTimeforConfigFile_minuteSecond { get; set; }
        /// <summary>
        /// The device number is split over two 16-bit properties, each 0–65535; the class never
        /// joins them, so how H and L combine into one number is left to the code that reads them.
        /// </summary>
        public ushort UserDefineDeviceNumberH { get; set; }
        public ushort UserDefineDeviceNumberL { get; set; }
        /// <summary>
        /// A 32-bit unsigned word, 0 to 4,294,967,295, the widest integer in the class; unlike the
        /// device number it is kept as one value.
        /// </summary>
        public uint Modbus_mbConfig { get; set; }
        /// <summary>
        /// Both ushort GlobalParameters values hold whole numbers 0–65535 only, so a caller with a
        /// fractional setting must scale it before storing it here.
        /// </summary>
        public ushort GlobalParameters_vtrfU16 { get; set; }
        public ushort GlobalParameters_ctrf { get; set; }
        /// <summary>
        /// Spelled LobalParameters, unlike its GlobalParameters neighbours; name-based lookups and
        /// XmlSerializer element names use this exact spelling.
        /// </summary>
        public byte LobalParameters_ConnectionType { get; set; }
        public byte GlobalParameters_verikayitzamani { get; set; }
        /// <summary>
        /// Interval and sub-interval are independent bytes (0–255); no rule here keeps the
        /// sub-interval below the interval or a divisor of it.
        /// </summary>
        public byte GlobalParameters_demandTimeInterval { get; set; }
        public byte GlobalParameters_demandTimeSubInterval { get; set; }
        /// <summary>
        /// The protect flags are bytes rather than bool, so any value 0–255 can be stored and
        /// callers decide which values count as set.
        /// </summary>
        public byte ModbusmbSecurity_writeProtect { get; set; }
        public byte ModbusmbSecurity_readProtect { get; set; }
        /// <summary>
        /// The write and read codes are 16-bit, giving 65,536 possible values each, 0 through
        /// 65535.
        /// </summary>
        public ushort ModbusmbSecurity_writeCode { get; set; }
        public ushort ModbusmbSecurity_readCode { get; set; }
        /// <summary>
        /// Start of the first relay block: a position and an access status, then sixteen alarm
        /// groups, each of six members in the same order: float value, double value, delay time,
        /// return time, perHysterysz byte and relayEnable byte, ninety-six members in all.
        /// </summary>
        public byte GlobalParametersrelaysConfig0_Position { get; set; }
        public byte GlobalParametersrelaysConfig0_AccessStatus { get; set; }
        /// <summary>
        /// The float and double values of a group are independent properties; setting one does not
        /// update the other, and a float widened to double keeps its float rounding, so 230.1
        /// stored as a float reads back as about 230.1000061 once copied into the double.
        /// </summary>
        public float GP_RC0_alrConfig_Phase_overVoltageBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_overVoltageBit_value_double { get; set; }
        /// <summary>
        /// Delay and return times are 16-bit, 0–65535, in whatever unit the device uses; the class
        /// holds no unit and does no conversion.
        /// </summary>
        public ushort GP_RC0_alrConfig_Phase_overVoltageBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overVoltageBit_returntime { get; set; }
        /// <summary>
        /// perHysterysz is a single byte, so it holds only whole numbers from 0 to 255.
        /// </summary>
        public byte GP_RC0_alrConfig_Phase_overVoltageBit_perHysterysz { get; set; }
        /// <summary>
        /// relayEnable is a byte, not a bool, so values other than 0 and 1 are accepted and kept as
        /// set.
        /// </summary>
        public byte GP_RC0_alrConfig_Phase_overVoltageBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Phase_underVoltageBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_underVoltageBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_underVoltageBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_underVoltageBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_underVoltageBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_underVoltageBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Phase_overCurrentBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_overCurrentBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overCurrentBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overCurrentBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_overCurrentBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_overCurrentBit_relayEnable { get; set; }
        /// <summary>
        /// Under-current has the same six-member shape as over-current; nothing here keeps its
        /// value below the over-current value.
        /// </summary>
        public float GP_RC0_alrConfig_Phase_underCurrentBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_underCurrentBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_underCurrentBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_underCurrentBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_underCurrentBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_underCurrentBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Phase_overTHDVBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_overTHDVBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overTHDVBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overTHDVBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_overTHDVBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_overTHDVBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Phase_overHDVBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_overHDVBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overHDVBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overHDVBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_overHDVBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_overHDVBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Phase_overTHDCBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_overTHDCBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overTHDCBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overTHDCBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_overTHDCBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_overTHDCBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Phase_overHDCBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_overHDCBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overHDCBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_overHDCBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_overHDCBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_overHDCBit_relayEnable { get; set; }
        /// <summary>
        /// The missing-phase group carries a value pair like the threshold groups; every alarm gets
        /// the same six-member shape, whether or not a caller uses all six.
        /// </summary>
        public float GP_RC0_alrConfig_Phase_missingPhaseBit_value { get; set; }
        public double GP_RC0_alrConfig_Phase_missingPhaseBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Phase_missingPhaseBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Phase_missingPhaseBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Phase_missingPhaseBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Phase_missingPhaseBit_relayEnable { get; set; }
        /// <summary>
        /// From here the groups use the Public prefix instead of Phase, but each group keeps the
        /// same six members in the same order.
        /// </summary>
        public float GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_value { get; set; }
        public double GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_value { get; set; }
        public double GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Public_overNotrCurrent_value { get; set; }
        public double GP_RC0_alrConfig_Public_overNotrCurrent_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_overNotrCurrent_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Public_overNotrCurrent_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_overNotrCurrent_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Public_overNotrCurrent_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Public_oFreqAlarmBit_value { get; set; }
        public double GP_RC0_alrConfig_Public_oFreqAlarmBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_oFreqAlarmBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Public_oFreqAlarmBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_oFreqAlarmBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Public_oFreqAlarmBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Public_uFreqAlarmBit_value { get; set; }
        public double GP_RC0_alrConfig_Public_uFreqAlarmBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_uFreqAlarmBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Public_uFreqAlarmBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_uFreqAlarmBit_perHysterysz { get; set; }
        /// <summary>
        /// This relayEnable name places the u before Public, so it differs from the uFreqAlarmBit
        /// pattern of the five members above it; name-based lookups and XmlSerializer element names
        /// follow this exact spelling.
        /// </summary>
        public byte GP_RC0_alrConfig_uPublic_FreqAlarmBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Public_phaseOrderErrorBit_value { get; set; }
        public double GP_RC0_alrConfig_Public_phaseOrderErrorBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_phaseOrderErrorBit_delaytime { get; set; }
        /// <summary>
        /// The return time here ends in Bitt, unlike the other five members of the
        /// phaseOrderErrorBit group, so it has to be referenced by this exact name.
        /// </summary>
        public ushort GP_RC0_alrConfig_Public_phaseOrderErrorBitt_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_phaseOrderErrorBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Public_phaseOrderErrorBit_relayEnable { get; set; }
        public float GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_value { get; set; }
        public double GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_value_double { get; set; }
        public ushort GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_delaytime { get; set; }
        public ushort GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_returntime { get; set; }
        public byte GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_perHysterysz { get; set; }
        public byte GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable { get; set; }
        /// <summary>
        /// Second relay block, repeating the first block's position, access status and sixteen
        /// six-member alarm groups with the same types and order, including the same two spelling
        /// variants at the uFreq relayEnable and the phaseOrderError return time.
        /// </summary>
        public byte GlobalParametersrelaysConfig1_Position { get; set; }
        public byte GlobalParametersrelaysConfig1_AccessStatus { get; set; }
        /// <summary>
        /// RC1 values are stored apart from RC0; nothing copies or compares the two blocks, so
        /// changing a setting in one leaves the other as it was.
        /// </summary>
        public float GP_RC1_alrConfig_Phase_overVoltageBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_overVoltageBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overVoltageBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overVoltageBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_overVoltageBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_overVoltageBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_underVoltageBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_underVoltageBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_underVoltageBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_underVoltageBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_underVoltageBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_underVoltageBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_overCurrentBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_overCurrentBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overCurrentBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overCurrentBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_overCurrentBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_overCurrentBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_underCurrentBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_underCurrentBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_underCurrentBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_underCurrentBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_underCurrentBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_underCurrentBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_overTHDVBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_overTHDVBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overTHDVBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overTHDVBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_overTHDVBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_overTHDVBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_overHDVBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_overHDVBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overHDVBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overHDVBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_overHDVBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_overHDVBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_overTHDCBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_overTHDCBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overTHDCBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overTHDCBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_overTHDCBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_overTHDCBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_overHDCBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_overHDCBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overHDCBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_overHDCBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_overHDCBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_overHDCBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Phase_missingPhaseBit_value { get; set; }
        public double GP_RC1_alrConfig_Phase_missingPhaseBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Phase_missingPhaseBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Phase_missingPhaseBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Phase_missingPhaseBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Phase_missingPhaseBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_value { get; set; }
        public double GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_value { get; set; }
        public double GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_overNotrCurrent_value { get; set; }
        public double GP_RC1_alrConfig_Public_overNotrCurrent_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_overNotrCurrent_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Public_overNotrCurrent_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_overNotrCurrent_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Public_overNotrCurrent_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_oFreqAlarmBit_value { get; set; }
        public double GP_RC1_alrConfig_Public_oFreqAlarmBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_oFreqAlarmBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Public_oFreqAlarmBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_oFreqAlarmBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Public_oFreqAlarmBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_uFreqAlarmBit_value { get; set; }
        public double GP_RC1_alrConfig_Public_uFreqAlarmBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_uFreqAlarmBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Public_uFreqAlarmBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_uFreqAlarmBit_perHysterysz { get; set; }
        /// <summary>
        /// Same spelling variant as the matching RC0 member, with the u before Public.
        /// </summary>
        public byte GP_RC1_alrConfig_uPublic_FreqAlarmBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_phaseOrderErrorBit_value { get; set; }
        public double GP_RC1_alrConfig_Public_phaseOrderErrorBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_phaseOrderErrorBit_delaytime { get; set; }
        /// <summary>
        /// Same Bitt ending as the matching RC0 return time.
        /// </summary>
        public ushort GP_RC1_alrConfig_Public_phaseOrderErrorBitt_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_phaseOrderErrorBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Public_phaseOrderErrorBit_relayEnable { get; set; }
        public float GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_value { get; set; }
        public double GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_value_double { get; set; }
        public ushort GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_delaytime { get; set; }
        public ushort GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_returntime { get; set; }
        public byte GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_perHysterysz { get; set; }
        public byte GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable { get; set; }
        /// <summary>
        /// Pulse settings: two outputs, each with active, reactive and apparent energy entries of
        /// three bytes (pulse rate type, period, width), eighteen bytes in all, each 0–255.
        /// </summary>
        public byte GP_Pulse_Out0_ActiveEnergy_forFile_type_pulserate { get; set; }
        public byte GP_Pulse_Out0_ActiveEnergy_par_pulseperiod { get; set; }
        /// <summary>
        /// Period and width are independent bytes; nothing here keeps the width shorter than the
        /// period.
        /// </summary>
        public byte GP_Pulse_Out0_ActiveEnergy_par_pulsewidth { get; set; }
        public byte GP_Pulse_Out0_ReactiveEnergy_forFile_type_pulserate { get; set; }
        public byte GP_Pulse_Out0_ReactiveEnergy_par_pulseperiod { get; set; }
        public byte GP_Pulse_Out0_ReactiveEnergy_par_pulsewidth { get; set; }
        public byte GP_Pulse_Out0_ApparentEnergy_forFile_type_pulserate { get; set; }
        public byte GP_Pulse_Out0_ApparentEnergy_par_pulseperiod { get; set; }
        public byte GP_Pulse_Out0_ApparentEnergy_par_pulsewidth { get; set; }
        /// <summary>
        /// Out1 mirrors Out0 entry for entry, and the two outputs are never synchronised by this
        /// class.
        /// </summary>
        public byte GP_Pulse_Out1_ActiveEnergy_forFile_type_pulserate { get; set; }
        public byte GP_Pulse_Out1_ActiveEnergy_par_pulseperiod { get; set; }
        public byte GP_Pulse_Out1_ActiveEnergy_par_pulsewidth { get; set; }
        public byte GP_Pulse_Out1_ReactiveEnergy_forFile_type_pulserate { get; set; }
        public byte GP_Pulse_Out1_ReactiveEnergy_par_pulseperiod { get; set; }
        public byte GP_Pulse_Out1_ReactiveEnergy_par_pulsewidth { get; set; }
        public byte GP_Pulse_Out1_ApparentEnergy_forFile_type_pulserate { get; set; }
        public byte GP_Pulse_Out1_ApparentEnergy_par_pulseperiod { get; set; }
        public byte GP_Pulse_Out1_ApparentEnergy_par_pulsewidth { get; set; }
        /// <summary>
        /// One byte holds eight bits, so this single value can carry up to eight on/off pulse input
        /// states if a caller packs them as flags.
        /// </summary>
        public byte GP_forDisk_Conf_Pulse_In_Bits { get; set; }
        /// <summary>
        /// Two counter enable bytes, one for index 0 and one for index 1; like the relay enable
        /// bytes they accept any value from 0 to 255.
        /// </summary>
        public byte SayacAnlikSinyaller0_counterEnable { get; set; }
        public byte SayacAnlikSinyaller1_counterEnable { get; set; }
        /// <summary>
        /// A 16-bit value that no other member depends on; it is stored and read like every other
        /// property and starts at zero.
        /// </summary>
        public ushort DummyWordModbus { get; set; }
    }
}
