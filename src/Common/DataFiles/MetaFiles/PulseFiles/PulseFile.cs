/*
 * Reads a binary file made of a 50-byte leading block followed by 7-byte records, each decoded
 * into a PulseData of six date and time bytes and one info byte. calculateOffset locates record i,
 * and readEntry and readData decode it. Each public call opens a new stream and closes it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles
{
    public class PulseFile: BaseDataFile
    {
        private FileInfo file;

        public PulseFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed creating pulse file. Invalid file path.");
            }

            file = new FileInfo(path);
        }

        protected FileInfo getFile()
        {
            return file;
        }

        public IEnumerable<PulseData> getAllEntries()
        {
            List<PulseData> data = new List<PulseData>();

            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                // The count is rechecked on each pass, and each record is reached by an absolute
                // seek, so the reader's position after the previous record is not relied on.
                for (int i = 0; i < getRecordCount(); i++)
                {
                    long offset = calculateOffset(i);

                    PulseData entry = readEntryAtOffset(reader, offset);

                    data.Add(entry);
                }
            }
            finally
            {
                reader.Close();
            }

            return data;
        }

        /// <summary>
        /// There is no range check here; hasEntryAt gives the valid range 0 to getRecordCount() -
        /// 1.
        /// </summary>
        public PulseData getEntryAt(int index)
        {
            long offset = calculateOffset(index);

            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                PulseData data = readEntry(reader);
                return data;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            return (index >= 0) && (index < getRecordCount());
        }

        protected PulseData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading alarm file entry. Invalid reader object.");
            }

            PulseData data = new PulseData();

            try
            {
                // A record cut short by end of file is returned with its unread fields left at
                // their defaults; other failures are logged through Logging.informUser and
                // rethrown.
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

        private PulseData readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading entry at offset. Invalid reader.");
            }

            if (!reader.BaseStream.CanSeek)
            {
                throw new Exception("Failed reading entry at offset. Stream not seekable.");
            }

            reader.BaseStream.Seek(offset, SeekOrigin.Begin);

            return readEntry(reader);
        }

        protected long calculateOffset(int index)
        {
            // Index 3 starts at 3 * 7 + 50 = 71.
            return index * 7 + 50;
        }

        public int getRecordCount()
        {
            // A 123-byte file gives (123 - 50) / 7 = 10 records; the three extra bytes are
            // ignored.
            return (int)((getFile().Length - 50) / 7);
        }
        public void readData(PulseData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading alarm data. Invalid data object.");
            }

            if (reader == null)
            {
                throw new Exception("Failed reading alarm data. Invalid reader object.");
            }

            // Seven single-byte reads fill exactly the 7-byte stride, and their order, from Yil
            // first to Info last, is the on-disk layout.
            data.Yil = readByte(reader);
            data.Ay = readByte(reader);
            data.Gun = readByte(reader);
            data.Saat = readByte(reader);
            data.Dakika = readByte(reader);
            data.Saniye = readByte(reader);
            data.Info = readByte(reader);
        }

        
    }
}
