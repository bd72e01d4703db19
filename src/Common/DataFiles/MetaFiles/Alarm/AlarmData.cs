/*
 * Holds one alarm record as plain auto-properties: six byte fields, two float values, two more
 * byte fields and four strings. Nothing is validated, and the strings stay null until set.
 */
namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm
{
    public class AlarmData
    {
        public byte Yil { get; set; }
        public byte Ay { get; set; }
        public byte Gun { get; set; }
        public byte Saat { get; set; }
        public byte Dakika { get; set; }
        public byte Saniye { get; set; }
        public float Alarm_value { get; set; }
        public float Alarm_set_value { get; set; }
        public byte Alarm_info { get; set; }
        public byte Alarm_order { get; set; }
        public string FazSirasi { get; set; }
        public string DataTip { get; set; }
        public string AlarmName { get; set; }
        public string AlarmInOut { get; set; }
    }
}
