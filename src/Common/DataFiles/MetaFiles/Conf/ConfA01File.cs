/*
 * Reads a binary file made of a 50-byte leading block followed by fixed 312-byte records, turning
 * each record into a ConfA01Data object. Both getAllEntries and getEntryAt use calculateOffset to
 * find where record i starts, then readEntry and readData to decode it. The stride 312 and the
 * leading size 50 therefore have to stay identical in calculateOffset and getRecordCount. Each
 * public read call opens a new stream and closes it in a finally block, so the FileInfo is the
 * only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    public class ConfA01File: BaseDataFile
    {
        /// <summary>
        /// The only state the object keeps; every read opens a new stream from it, and
        /// getRecordCount takes its Length.
        /// </summary>
        private FileInfo file;

        public ConfA01File(string path)
        {
            // Only a null path is rejected here, and the file itself is not checked; a missing
            // file surfaces later, when OpenRead or Length is used.
            if (path == null)
            {
                throw new Exception("Failed creating confa01 file. Invalid path.");
            }

            file = new FileInfo(path);
        }

        protected FileInfo getFile()
        {
            return file;
        }

        public IEnumerable<ConfA01Data> getAllEntries()
        {
            List<ConfA01Data> data = new List<ConfA01Data>();

            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                // The loop bound is recomputed through getRecordCount on each pass. One stream is
                // reused, and readEntryAtOffset seeks to each record's start before decoding, so
                // the position left by the previous record does not matter.
                for (int i = 0; i < getRecordCount(); i++)
                {
                    long offset = calculateOffset(i);

                    ConfA01Data entry = readEntryAtOffset(reader, offset);

                    data.Add(entry);
                }
            }
            finally
            {
                // Closing in finally releases the file handle even if a record read throws; the
                // list built so far is then lost along with the exception.
                reader.Close();
            }

            return data;
        }

        /// <summary>
        /// There is no range check here: any index still produces an offset, and hasEntryAt is the
        /// range test for it. Example: index 2 gives 2 * 312 + 50 = 674.
        /// </summary>
        public ConfA01Data getEntryAt(int index)
        {
            long offset = calculateOffset(index);

            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                ConfA01Data data = readEntry(reader);
                return data;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            // Valid indexes run from 0 to getRecordCount() - 1; for a 1000-byte file that is 0 to
            // 2.
            return (index >= 0) && (index < getRecordCount());
        }

        protected ConfA01Data readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading confa01 file entry. Invalid reader.");
            }

            ConfA01Data data = new ConfA01Data();

            // An EndOfStreamException from a short record is swallowed, so the returned object
            // keeps default values in every field not yet read; any other exception is reported
            // through Logging.informUser and rethrown unchanged.
            try
            {
                readData(data, reader);
            }
            catch (EndOfStreamException)
            {

            }
            catch (Exception ex)
            {
                Logging.informUser(ex);
                throw;
            }

            return data;
        }

        private ConfA01Data readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading entry at offset. Invalid reader.");
            }

            // Seeking to an absolute offset needs a seekable stream, and this check turns a
            // non-seekable stream into an explicit failure before Seek is attempted.
            if (!reader.BaseStream.CanSeek)
            {
                throw new Exception("Failed reading entry at offset. Stream not seekable.");
            }

            reader.BaseStream.Seek(offset, SeekOrigin.Begin);

            return readEntry(reader);
        }

        protected long calculateOffset(int index)
        {
            // Record i starts after the 50-byte leading block plus i full 312-byte records: index
            // 0 is at 50, index 1 at 362.
            return index * 312 + 50;
        }

        public int getRecordCount()
        {
            // Integer division drops any trailing partial record: a 1000-byte file gives (1000 -
            // 50) / 312 = 3, with 14 bytes left over. A file of 50 bytes or less gives 0, because
            // the negative numerator truncates toward zero.
            return (int)((getFile().Length - 50) / 312);
        }

        public void readData(ConfA01Data data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading confa01 data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception("Failed reading confa01 data. Invalid reader.");
            }

            // Fields are read strictly in on-disk order, so the order of these assignments is the
            // record layout and must not be changed. The date and time bytes come as Ay, Yıl,
            // Saat, Gun, Saniye, Dakika.
            data.Ay = readByte(reader);
            data.Yıl = readByte(reader);
            data.Saat = readByte(reader);
            data.Gun = readByte(reader);
            data.Saniye = readByte(reader);
            data.Dakika = readByte(reader);
            data.Type = readByte(reader);
            data.Current_type = readByte(reader);

            // Next come 38 phases, 0 through 37, each giving an Overvalue and an Undervalue
            // through readUInt32. As four-byte values they take 38 * 2 * 4 = 304 bytes, which
            // together with the eight leading bytes fills the 312-byte record stride.
            data.GP_analogNo0_analogConfigPhase0_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase0_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase1_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase1_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase2_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase2_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase3_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase3_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase4_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase4_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase5_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase5_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase6_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase6_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase7_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase7_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase8_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase8_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase9_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase9_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase10_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase10_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase11_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase11_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase12_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase12_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase13_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase13_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase14_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase14_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase15_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase15_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase16_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase16_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase17_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase17_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase18_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase18_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase19_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase19_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase20_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase20_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase21_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase21_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase22_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase22_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase23_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase23_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase24_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase24_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase25_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase25_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase26_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase26_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase27_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase27_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase28_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase28_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase29_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase29_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase30_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase30_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase31_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase31_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase32_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase32_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase33_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase33_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase34_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase34_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase35_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase35_Undervalue = readUInt32(reader);

            data.GP_analogNo0_analogConfigPhase36_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase36_Undervalue = readUInt32(reader);

            // Phase37 is the last pair, so the bytes read end exactly at the next record's offset.
            data.GP_analogNo0_analogConfigPhase37_Overvalue = readUInt32(reader);
            data.GP_analogNo0_analogConfigPhase37_Undervalue = readUInt32(reader);
        }
    }
}
