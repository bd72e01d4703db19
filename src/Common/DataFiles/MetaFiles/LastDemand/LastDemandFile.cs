/*
 * Reads fixed-size last-demand records from a binary file. Records start after a 50-byte prefix
 * and are 158 bytes each, so both offsets and the record count are derived from those two numbers.
 * Callers use getRecordCount or hasEntryAt to learn the valid index range, then getEntryAt for one
 * record or getAllEntries for all of them. Each public read opens its own stream and closes its
 * reader before returning. readEntry turns one record into a LastDemandData through readData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand
{
    public class LastDemandFile : BaseDataFile
    {
        /// <summary>
        /// Only the path is held; the file is opened again on each read, so no stream stays open
        /// between calls.
        /// </summary>
        private FileInfo file;

        public LastDemandFile(string path)
        {
            // Only null is rejected here; a path to a missing file fails later, when a read opens
            // it or asks for its length.
            if (path == null) throw new Exception("Failed creating last demand file. Invalid path.");

            this.file = new FileInfo(path);
        }

        protected FileInfo getFile()
        {
            return file;
        }

        /// <summary>
        /// The record count is recomputed from the file length on every pass of the loop. The
        /// reader is closed even if a read throws.
        /// </summary>
        public IEnumerable<LastDemandData> getAllEntries()
        {
            // One reader serves every record. Each pass seeks to that record's own offset rather
            // than relying on the previous read ending at the right place.
            List<LastDemandData> list = new List<LastDemandData>();
            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                for (int i = 0; i < getRecordCount(); i++)
                {
                    long offset = calculateOffset(i);
                    LastDemandData d = readEntryAtOffset(reader, offset);
                    list.Add(d);
                }
            }
            finally
            {
                reader.Close();
            }
            return list;
        }

        public LastDemandData getEntryAt(int index)
        {
            // If this offset lies past the data, the first read reaches end of stream and
            // readEntry returns a record left at zero, not an error; hasEntryAt can check the
            // index beforehand.
            long offset = calculateOffset(index);
            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                LastDemandData d = readEntry(reader);
                return d;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            // Valid indices are 0 through getRecordCount() - 1; a negative index returns false
            // before the file length is read.
            return index >= 0 && index < getRecordCount();
        }

        protected LastDemandData readEntry(BinaryReader reader)
        {
            if (reader == null) throw new Exception("Failed reading last demand file entry. Invalid reader.");

            LastDemandData lastdemand = new LastDemandData();
            try
            {
                // EndOfStreamException is swallowed, so a truncated record still comes back,
                // partly filled. Any other exception is logged and rethrown unchanged.
                readData(lastdemand, reader);
            }
            catch (EndOfStreamException)
            {
            }
            catch (Exception e)
            {	// Just log and keep throwing.
                Logging.informUser(e);
                throw;
            }

            return lastdemand;
        }

        private LastDemandData readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null) throw new Exception("Failed reading entry at offset. Invalid reader.");
            // Seeking needs a seekable stream; this check turns a non-seekable one into a clear
            // failure before any bytes are read.
            if (!reader.BaseStream.CanSeek) throw new Exception("Failed reading entry at offset. Stream not seekable.");

            reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            return readEntry(reader);
        }

        protected long calculateOffset(int index)
        {
            int recordSize = 158;
            int recordShift = 50;

            // Worked example: index 2 gives 2 × 158 + 50 = 366, the byte where the third record
            // begins.
            return index * recordSize + recordShift;
        }

        public int getRecordCount()
        {
            int recordSize = 158;
            // Integer division drops a trailing partial record, so 400 bytes give (400 - 50) / 158
            // = 2. Files shorter than 50 bytes give 0, because C# division truncates toward zero;
            // for example, 0 bytes gives -50 / 158 = 0.
            return (int)((getFile().Length - 50) / recordSize);
        }

        public void readData(LastDemandData data, BinaryReader reader)
        {
            if (data == null) throw new Exception("Failed reading last demand file data. Invalid data.");
            if (reader == null) throw new Exception("Failed reading last demand file data. Invalid reader.");

            // The order of these reads is the record layout: six time bytes first, then nine
            // floats for each of phases 1 to 3, then the eleven shared floats. Reordering these
            // lines changes which bytes land in which property.
            data.Yıl = readByte(reader);
            data.Ay = readByte(reader);
            data.Gun = readByte(reader);
            data.Saat = readByte(reader);
            data.Dakika = readByte(reader);
            data.Saniye = readByte(reader);
            data.PH1_lastDemands_VoltageDemandCol = readFloat(reader);
            data.PH1_lastDemands_CurrentDemandCol = readFloat(reader);
            data.PH1_lastDemands_pActivePowerDemandCol = readFloat(reader);
            data.PH1_lastDemands_nActivePowerDemandCol = readFloat(reader);
            data.PH1_lastDemands_pReActivePowerDemandCol = readFloat(reader);
            data.PH1_lastDemands_nReActivePowerDemandCol = readFloat(reader);
            data.PH1_lastDemands_AppearedPowerDemandCol = readFloat(reader);
            data.PH1_lastDemands_vTHDdemandCol = readFloat(reader);
            data.PH1_lastDemands_cTHDdemandCol = readFloat(reader);
            data.PH2_lastDemands_VoltageDemandCol = readFloat(reader);
            data.PH2_lastDemands_CurrentDemandCol = readFloat(reader);
            data.PH2_lastDemands_pActivePowerDemandCol = readFloat(reader);
            data.PH2_lastDemands_nActivePowerDemandCol = readFloat(reader);
            data.PH2_lastDemands_pReActivePowerDemandCol = readFloat(reader);
            data.PH2_lastDemands_nReActivePowerDemandCol = readFloat(reader);
            data.PH2_lastDemands_AppearedPowerDemandCol = readFloat(reader);
            data.PH2_lastDemands_vTHDdemandCol = readFloat(reader);
            data.PH2_lastDemands_cTHDdemandCol = readFloat(reader);
            data.PH3_lastDemands_VoltageDemandCol = readFloat(reader);
            data.PH3_lastDemands_CurrentDemandCol = readFloat(reader);
            data.PH3_lastDemands_pActivePowerDemandCol = readFloat(reader);
            data.PH3_lastDemands_nActivePowerDemandCol = readFloat(reader);
            data.PH3_lastDemands_pReActivePowerDemandCol = readFloat(reader);
            data.PH3_lastDemands_nReActivePowerDemandCol = readFloat(reader);
            data.PH3_lastDemands_AppearedPowerDemandCol = readFloat(reader);
            data.PH3_lastDemands_vTHDdemandCol = readFloat(reader);
            data.PH3_lastDemands_cTHDdemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_VoltageL1L2DemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_VoltageL2L3DemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_VoltageL3L1DemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_NotrCurrentDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_totalpActivePowerDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_totalnActivePowerDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_totalPReactivePowerDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_totalNReactivePowerDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_pSumReActivePowerDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_nSumReActivePowerDemandCol = readFloat(reader);
            data.PublicDemand_lastDemands_SumAppearedPowerDemandCol = readFloat(reader);
        }
    }
}
