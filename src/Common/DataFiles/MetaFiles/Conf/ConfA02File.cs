/*
 * Reads a binary configuration file laid out as a 50-byte header followed by fixed 312-byte
 * records, turning each record into a ConfA02Data. Offsets are computed from the record index, so
 * getAllEntries seeks to each record on one shared reader while getEntryAt opens, reads one record
 * and closes its own reader. readData pulls the fields in file order through the BaseDataFile
 * helpers: eight leading fields read with readByte, then an over and an under value for each of 38
 * numbered phases. Readers are closed in finally blocks, so a failed read still releases the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    public class ConfA02File : BaseDataFile
    {
        private FileInfo file;

        public ConfA02File(string path)
        {
            if (path == null)
                throw new System.Exception("Failed reading confa02 file. Invalid path.");

            // Only the FileInfo is made here; nothing is read until a get method runs, so a
            // missing file surfaces there, when OpenRead throws.
            this.file = new System.IO.FileInfo(path);
        }

        protected FileInfo getFile()
        {
            return file;
        }

        // file read stuff

        public IEnumerable<ConfA02Data> getAllEntries()
        {
            List<ConfA02Data> result = new List<ConfA02Data>();
            // Where this reader starts does not matter, because readEntryAtOffset seeks to an
            // absolute position before every record.
            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                // The loop bound comes from getRecordCount on each pass; records are reached by
                // seeking, so a record that ends early does not shift the next one.
                for (int i = 0; i < getRecordCount(); i++)
                {
                    long offset = calculateOffset(i);
                    ConfA02Data entry = readEntryAtOffset(reader, offset);
                    result.Add(entry);
                }
            }
            finally
            {
                reader.Close();
            }

            return result;
        }

        public ConfA02Data getEntryAt(int index)
        {
            long offset = calculateOffset(index);
            // No range check happens here; the valid range is the one hasEntryAt tests, 0 to
            // getRecordCount() - 1.
            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                ConfA02Data result = readEntry(reader);
                return result;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            // Negative indexes and anything from getRecordCount upward return false, so with 3
            // records only 0, 1 and 2 pass.
            return ((index >= 0) && (index < getRecordCount()));
        }

        protected ConfA02Data readEntry(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading confa02 file entry. Invalid reader.");

            ConfA02Data result = new ConfA02Data();
            try
            {
                // A record cut short by the end of the file is not an error: the entry comes back
                // with the fields read so far and the rest at their defaults. Any other exception
                // is reported through Logging.informUser and then rethrown unchanged.
                readData(result, reader);
            }
            catch (EndOfStreamException)
            {
                // nothing
            }
            catch (Exception exc)
            {
                Logging.informUser(exc);
                throw;
            }

            return result;
        }

        private ConfA02Data readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null)
                throw new Exception("Failed reading entry at offset. Invalid reader.");

            // A seekable stream is required because records are reached by absolute position; a
            // FileStream from OpenRead on a disk file can seek.
            if (!reader.BaseStream.CanSeek)
                throw new Exception("Failed reading entry at offset. Stream not seekable.");

            // Seeking from the beginning makes each read independent of where the previous one
            // stopped.
            reader.BaseStream.Seek(offset, SeekOrigin.Begin);

            return readEntry(reader);
        }

        protected long calculateOffset(int index)
        {
            // Index 0 starts right after the header at byte 50; index 2 starts at 2 * 312 + 50 =
            // 674.
            return ((index * 312) + 50);
        }

        public int getRecordCount()
        {
            long fileLength = getFile().Length - 50;          // first 50 bytes contains the file header
            // A header-only file of 50 bytes gives 0 records; a 1,000-byte file gives 950 / 312 =
            // 3, and its last 14 bytes are ignored.
            return (int)(fileLength / 312);                   // record size is 312 bytes
        }

        public void readData(ConfA02Data data, BinaryReader reader)
        {

            if (data == null)
                throw new System.Exception("Failed reading confa01 file data. Invalid data.");

            if (reader == null)
                throw new System.Exception("Failed reading confa01 file data. Invalid reader.");

            // The reads below must stay in this order because each helper advances the reader.
            // There are 8 readByte calls and 76 readUInt32 calls; at one and four bytes each that
            // is 8 + 304 = 312 bytes, the record size used by calculateOffset and getRecordCount,
            // so a field added or removed here has to be matched in those two constants.
            data.Ay = readByte(reader);
            data.Yıl = readByte(reader);
            data.Saat = readByte(reader);
            data.Gun = readByte(reader);
            data.Saniye = readByte(reader);
            data.Dakika = readByte(reader);

            data.Type = readByte(reader);

            data.Current_type = readByte(reader);


            // Each phase, numbered 0 to 37, gets its over value followed by its under value, phase
            // by phase in file order.
            data.GP_analogNo1_analogConfigPhase0_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase0_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase1_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase1_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase2_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase2_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase3_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase3_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase4_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase4_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase5_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase5_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase6_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase6_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase7_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase7_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase8_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase8_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase9_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase9_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase10_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase10_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase11_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase11_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase12_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase12_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase13_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase13_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase14_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase14_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase15_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase15_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase16_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase16_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase17_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase17_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase18_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase18_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase19_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase19_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase20_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase20_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase21_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase21_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase22_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase22_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase23_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase23_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase24_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase24_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase25_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase25_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase26_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase26_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase27_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase27_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase28_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase28_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase29_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase29_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase30_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase30_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase31_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase31_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase32_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase32_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase33_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase33_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase34_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase34_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase35_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase35_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase36_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase36_Undervalue = readUInt32(reader);

            data.GP_analogNo1_analogConfigPhase37_Overvalue = readUInt32(reader);
            data.GP_analogNo1_analogConfigPhase37_Undervalue = readUInt32(reader);

        }
    }
}
