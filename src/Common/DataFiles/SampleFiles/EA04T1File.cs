/*
 * Reads and writes fixed-size records that extend the EA03T1File layout with extra import, export
 * and reactive totals and two counters. Reading lets the base class parse its part of the record
 * first and then reads the extra fields from the same reader. getBytes emits the base bytes
 * followed by the extra fields in the same order, so the reading and writing orders must stay in
 * step.
 */
using SDCardProjectLibrary.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    /// <summary>
    /// Record layout extends EA03T1File by 56 bytes: eight 6-byte totals followed by two 32-bit
    /// counters.
    /// </summary>
    public class EA04T1File : EA03T1File
    {
        public EA04T1File(string path, T1IndexFile indexFile) : base(path, indexFile)
        {
        }

        /// <summary>
        /// Records are packed back to back after a 50-byte start, so index 2 begins at 2 * 492 + 50
        /// = 1034. Because getSize returns a long, the product is computed as a long rather than an
        /// int.
        /// </summary>
        protected override long calculateOffset(int index)
        {
            return index * getSize() + 50;
        }

        protected override long getSize()
        {
            return 492;
        }

        /// <summary>
        /// If the stream ends partway through the extra fields, the record is still returned with
        /// whatever fields were read before the end. Any other failure is logged and rethrown.
        /// </summary>
        protected override TimedData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading ea04 t1 file entry. Invalid reader.");
            }

            var timedData = base.readEntry(reader);
            try
            {
                readData(timedData, reader);
            }
            catch (EndOfStreamException)
            {
            }
            catch (Exception e)
            {
                Logging.informUser(e);
                throw;
            }

            return timedData;
        }

        /// <summary>
        /// The field order here defines the on-disk layout after the base part and must match
        /// getBytes.
        /// </summary>
        private void readData(TimedData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading ea04 t1 file data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception("Failed reading ea04 t1 file data. Invalid reader.");
            }

            data.ImportT1 = readUInt64(reader);
            data.ImportT2 = readUInt64(reader);
            data.ImportT3 = readUInt64(reader);
            data.ExportT1 = readUInt64(reader);
            data.ExportT2 = readUInt64(reader);
            data.ExportT3 = readUInt64(reader);
            data.PositiveReactiveT1T2T3total = readUInt64(reader);
            data.NegativeReactiveT1T2T3total = readUInt64(reader);
            data.SayacAnlikSinyaller0_low2HighCounter = readUInt32(reader);
            data.SayacAnlikSinyaller1_low2HighCounter = readUInt32(reader);
        }

        public override byte[] getBytes(TimedData data)
        {
            if (data == null)
            {
                throw new Exception("Failed getting bytes from ea01. Invalid timed data object.");
            }

            var bytes = new List<byte>();
            // The base bytes come first, mirroring readEntry, where the base class reads before
            // readData.
            bytes.AddRange(base.getBytes(data));
            bytes.AddRange(toBytes(data.ImportT1));
            bytes.AddRange(toBytes(data.ImportT2));
            bytes.AddRange(toBytes(data.ImportT3));
            bytes.AddRange(toBytes(data.ExportT1));
            bytes.AddRange(toBytes(data.ExportT2));
            bytes.AddRange(toBytes(data.ExportT3));
            bytes.AddRange(toBytes(data.PositiveReactiveT1T2T3total));
            bytes.AddRange(toBytes(data.NegativeReactiveT1T2T3total));
            bytes.AddRange(toBytes(data.SayacAnlikSinyaller0_low2HighCounter));
            bytes.AddRange(toBytes(data.SayacAnlikSinyaller1_low2HighCounter));
            return bytes.ToArray();
        }
    }
}
