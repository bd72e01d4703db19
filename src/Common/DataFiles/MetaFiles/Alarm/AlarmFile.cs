/*
 * Reads an alarm log stored as 16-byte records after a 50-byte header and turns each record into
 * an AlarmData. getAllEntries opens one reader and seeks to each record's offset, while getEntryAt
 * opens a reader already placed at one record's offset. Both paths go through readEntry and
 * readData. readData reads the raw fields in their fixed on-disk order, then decodes bit fields of
 * Alarm_info into text labels. The record count is derived from the file length, so trailing bytes
 * shorter than a full record are not counted.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm
{
    public class AlarmFile : BaseDataFile
    {
        /// <summary>
        /// Keeps only the path wrapper, so getRecordCount takes the file's length when it is
        /// called, not when the object was built.
        /// </summary>
        private FileInfo file;

        public AlarmFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed creating alarm file. Invalid file path.");
            }
            this.file = new FileInfo(path);
        }

        protected FileInfo getFile()
        {
            return file;
        }

        /// <summary>
        /// getRecordCount is evaluated again on every loop pass. Example: a 98-byte file gives
        /// (98-50)/16 = 3 records, read at offsets 50, 66 and 82.
        /// </summary>
        public IEnumerable<AlarmData> getAllEntries()
        {

            List<AlarmData> entries = new List<AlarmData>();
            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                for (int index = 0; index < getRecordCount(); index++)
                {

                    long offset = calculateOffset(index);
                    AlarmData entry = readEntryAtOffset(reader, offset);
                    entries.Add(entry);
                }
            }
            finally
            {
                // Closing in finally releases the file even when a read throws, and closing a
                // BinaryReader also closes the stream from OpenRead.
                reader.Close();
            }
            return entries;
        }

        /// <summary>
        /// The index is not range-checked here, so callers can test it with hasEntryAt first. A
        /// read that runs past the end falls under readEntry's EndOfStreamException handling.
        /// </summary>
        public AlarmData getEntryAt(int index)
        {

            long offset = calculateOffset(index);
            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                AlarmData result = readEntry(reader);
                return result;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            // Valid indexes run from 0 to getRecordCount()-1, so a file with no full record
            // accepts none.
            return (index >= 0 && index < getRecordCount());
        }

        /// <summary>
        /// Builds a fresh AlarmData and fills it from the reader's current position, so the caller
        /// must position the stream first.
        /// </summary>
        protected AlarmData readEntry(BinaryReader reader)
        {

            if (reader == null)
            {
                throw new Exception("Failed reading alarm file entry. Invalid reader object.");
            }
            AlarmData result = new AlarmData();
            try
            {
                // An EndOfStreamException is swallowed, and the entry is returned with only the
                // fields read before the short read. The derived label fields stay at their
                // defaults because they are set after all reads.
                readData(result, reader);
            }
            catch (EndOfStreamException) { }
            catch (Exception e)
            {
                // Any other failure is reported to the user and then rethrown with its original
                // stack.
                Logging.informUser(e);
                throw;
            }
            return result;
        }

        private AlarmData readEntryAtOffset(BinaryReader reader, long offset)
        {

            if (reader == null)
            {
                throw new Exception("Failed reading entry at offset. Invalid reader.");
            }
            // The offset is absolute from the start of the file, so a stream that cannot seek is
            // rejected before moving.
            if (!reader.BaseStream.CanSeek)
            {
                throw new Exception("Failed reading entry at offset. Stream not seekable.");
            }
            reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            return readEntry(reader);
        }

        /// <summary>
        /// Skips the 50-byte header and steps 16 bytes per record. Example: index 2 gives 2*16+50 =
        /// 82.
        /// </summary>
        protected long calculateOffset(int index)
        {

            return ((index * 16) + 50);
        }
        /// <summary>
        /// Integer division drops a partial last record. A file shorter than 50 bytes yields zero
        /// or a negative count (e.g. (10-50)/16 = -2), so getAllEntries returns an empty list.
        /// </summary>
        public int getRecordCount()
        {
            return (int)((getFile().Length - 50) / 16);
        }

        public void readData(AlarmData data, BinaryReader reader)
        {

            if (data == null)
            {
                throw new Exception("Failed reading alarm data. Invalid data object.");
            }
            if (reader == null)
            {
                throw new Exception("Failed reading alarm data. Invalid reader object.");
            }
            // These reads must stay in this order because they consume consecutive bytes of one
            // record.
            data.Yil = readByte(reader);
            data.Ay = readByte(reader);
            data.Gun = readByte(reader);
            data.Saat = readByte(reader);
            data.Dakika = readByte(reader);
            data.Saniye = readByte(reader);
            data.Alarm_value = readFloat(reader);
            data.Alarm_set_value = readFloat(reader);
            data.Alarm_info = readByte(reader);
            data.Alarm_order = readByte(reader);

            // The labels are computed only after all reads because each depends on the Alarm_info
            // byte read just above. The Alarm_order byte is not used by any of them.
            data.FazSirasi = determineFazSirasiName(data);
            data.DataTip = determineDataTip(data);
            data.AlarmName = determineAlarmName(data);
            data.AlarmInOut = determineAlarmInOutName(data);
        }

        private string determineAlarmInOutName(AlarmData data)
        {
            if (data == null)
            {
                throw new Exception("Failed determining alarm in out name. Invalid data object.");
            }
            byte alarmInfo = data.Alarm_info;

            // Isolates bit 3, so the code is only ever 0 or 1. Example: Alarm_info 0x08 gives 1,
            // "alarm yeni olusmustur".
            int in_out_kod = (alarmInfo & 8) >> 3;
            string in_out_adi = "";
            switch (in_out_kod)
            {
                case 0:
                    in_out_adi = "alarm onceden olusmustur";
                    break;
                case 1:
                    in_out_adi = "alarm yeni olusmustur";
                    break;
                default:
                    in_out_adi = "bilinmeyen bir alarm in out kodu";
                    break;
            }
            return in_out_adi;
        }

        private string determineDataTip(AlarmData data)
        {

            if (data == null)
            {
                throw new Exception("Failed determining alarm data type. Invalid data object.");
            }
            byte alarmInfo = data.Alarm_info;

            // Isolates bit 2. Example: Alarm_info 0x04 gives 1, which is labelled "float".
            int data_Tip = (alarmInfo & 4) >> 2;
            string data_tip_adi = "";
            switch (data_Tip)
            {
                case 0:
                    data_tip_adi = "byte";
                    break;
                case 1:
                    data_tip_adi = "float";
                    break;
                default:
                    data_tip_adi = "bilinmeyen data tip";
                    break;
            }
            return data_tip_adi;
        }

        /* input -> alarmInfo
         * 
         *bit 0 faz sirasi, bit 1 faz sirasi, bit 2 data tip, bit 3 alarm in out, bit 4 alarm type bit, 5 alarm type bit, 6 alarm type bit, bit 7 alarm type bit*/

        private string determineFazSirasiName(AlarmData data)
        {
            if (data == null)
            {
                throw new Exception("Failed determining phase order name. Invalid data object.");
            }
            byte alarmInfo = data.Alarm_info;

            // The low two bits give a code from 0 to 3. Code 0 is labelled "public alarm", and
            // codes 1 to 3 name a phase.
            int fazSirasiKodu = getFazSirasiKodu(alarmInfo);

            string faz_sirasi_adi = "";
            switch (fazSirasiKodu)
            {
                case 0:
                    faz_sirasi_adi = "public alarm";
                    break;
                case 1:
                    faz_sirasi_adi = "faz 1 alarm";
                    break;
                case 2:
                    faz_sirasi_adi = "faz 2 alarm";
                    break;
                case 3:
                    faz_sirasi_adi = "faz 3 alarm";
                    break;
                default:
                    faz_sirasi_adi = "bilinmeyen faz sirasi adi";
                    break;
            }
            return faz_sirasi_adi;
        }

        private int getFazSirasiKodu(byte alarmInfo)
        {
            // Example: 0x1B & 3 = 3.
            return alarmInfo & 3;
        }

        private string determineAlarmName(AlarmData data)
        {
            if (data == null)
            {
                throw new Exception("Failed determining alarm name. Invalid data object.");
            }
            byte alarmInfo = data.Alarm_info;
            // The upper four bits give a code from 0 to 15. Example: 0x93 gives (0x93>>4)&15 = 9,
            // with a phase code of 3, so the name is "Phase Alarm Number".
            int alarmOrderKodu = ((alarmInfo >> 4) & 15);

            int fazSirasiKodu = getFazSirasiKodu(alarmInfo);
            // The same upper-nibble code means different alarms depending on whether the low two
            // bits are zero, so the phase code picks which table to use.
            if (fazSirasiKodu == 0)
            {
                return getAlarmNameWhenFazSirasiZero(alarmOrderKodu);
            }
            return getAlarmNameWhenFazSirasiNotZero(alarmOrderKodu);
        }

        private string getAlarmNameWhenFazSirasiNotZero(int alarmOrderKodu)
        {

            string alarm_order_adi = "";
            // Covers codes 0 to 9. Codes 10 to 15 fall to the default label.
            switch (alarmOrderKodu)
            {
                case 0:
                    alarm_order_adi = "Over Voltage";
                    break;
                case 1:
                    alarm_order_adi = "Under Voltage";
                    break;
                case 2:
                    alarm_order_adi = "Over Current";
                    break;
                case 3:
                    alarm_order_adi = "Under Current";
                    break;
                case 4:
                    alarm_order_adi = "Over THDV";
                    break;
                case 5:
                    alarm_order_adi = "Over HDV";
                    break;
                case 6:
                    alarm_order_adi = "Over THDC";
                    break;
                case 7:
                    alarm_order_adi = "Over HDC";
                    break;
                case 8:
                    alarm_order_adi = "Missing Phase";
                    break;
                case 9:
                    alarm_order_adi = "Phase Alarm Number";
                    break;
                default:
                    alarm_order_adi = "bilinmeyen alarm adi (faz sirasi degeri 0 degil)";
                    break;
            }
            return alarm_order_adi;
        }

        private string getAlarmNameWhenFazSirasiZero(int alarmOrderKodu)
        {

            string alarm_order_adi = "";
            // Covers codes 0 to 7. Codes 8 to 15 fall to the default label.
            switch (alarmOrderKodu)
            {
                case 0:
                    alarm_order_adi = "vUnbalance Alarm Bit";
                    break;
                case 1:
                    alarm_order_adi = "cUnbalance Alarm Bit";
                    break;
                case 2:
                    alarm_order_adi = "Over Notr Current";
                    break;
                case 3:
                    alarm_order_adi = "oFreq Alarm Bit";
                    break;
                case 4:
                    alarm_order_adi = "uFreq Alarm Bit";
                    break;
                case 5:
                    alarm_order_adi = "Phase Order Error Bit";
                    break;
                case 6:
                    alarm_order_adi = "Phase Voltage Connectin Error Bit";
                    break;
                case 7:
                    alarm_order_adi = "Public Alarm Number";
                    break;
                default:
                    alarm_order_adi = "bilinmeyen alarm adi (faz sirasi degeri 0)";
                    break;
            }
            return alarm_order_adi;
        }
    }
}
