/*
 * Header is a plain holder of unsigned codes, counters and several time fields plus a reserved
 * byte array; it has no logic, and nothing in it fixes how these values are laid out on disk
 * beyond their property types.
 */
namespace SDCardProjectLibrary.Common.DataFiles
{
    public class Header
    {
        public ushort countryCode { set; get; }
        public ushort companyCode { set; get; }
        public uint productCode { set; get; }
        public ushort barCodeCheck { set; get; }
        public ushort fileSystemVersion { set; get; }
        public ushort UserDefineDeviceNumberH { set; get; }
        public ushort UserDefineDeviceNumberL { set; get; }
        public ushort fileRecortTableType { set; get; }
        public ushort fileStartRecordTime_YearMonth { set; get; }
        public ushort fileStartRecordTime_dayHour { set; get; }
        public ushort fileStartRecordTime_minuteSecond { set; get; }
        public ushort fileLastRecordTime_YearMonth { set; get; }
        public ushort fileLastRecordTime_dayHour { set; get; }
        public ushort fileLastRecordTime_minuteSecond { set; get; }
        public uint fileRecordNumber { set; get; }

        /// <summary>
        /// Left null until something assigns it; no length is enforced.
        /// </summary>
        public byte[] reserved { set; get; }

        public Header()
        { }
    }
}
