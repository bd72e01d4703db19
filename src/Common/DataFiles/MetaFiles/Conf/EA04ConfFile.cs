/*
 * Reads EA04 configuration records by reusing EA03ConfFile and overriding how one entry is parsed
 * and where entries lie in the file. Each entry is filled by a fixed sequence of read calls, and
 * the header's fileSystemVersion picks which sequence. Entries are found at a fixed stride of 507
 * bytes after the first 50.
 */
using SDCardProjectLibrary.Common.Utils;
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    internal class EA04ConfFile : EA03ConfFile
    {
        public EA04ConfFile(String path)
            : base(path)
        {
        }

        protected override ConfData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading ea04 file entry. Invalid reader.");
            }

            ConfData data = new ConfData();

            // An EndOfStreamException is swallowed, so a record cut short at the end of the file
            // comes back holding only the fields read before the stream ran out. Any other error
            // is reported to the user and rethrown.
            try
            {
                readData(data, reader);
            }
            catch (EndOfStreamException)
            { }
            catch (Exception e)
            {
                Logging.informUser(e);
                throw;
            }

            return data;
        }

        private void readData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading ea04 file data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception("Failed reading ea04 file data. Invalid reader.");
            }

            // Version 0x100 reads the non-Double role configurations and then skips 128 bytes.
            // Every other version reads the Double variants and skips nothing.
            if (this.Header.fileSystemVersion == 0x100)
            {
                readBaseData(data, reader);
                readRole0Configuration(data, reader);
                readRole1Configuration(data, reader);
                readPulseOutData(data, reader);
                readPulseInData(data, reader);
                readSayacAnlikSinyaller(data, reader);
                skipBytes(reader, 128);
            }
            else
            {
                readBaseData(data, reader);
                readRole0ConfigurationDouble(data, reader);
                readRole1ConfigurationDouble(data, reader);
                readPulseOutData(data, reader);
                readPulseInData(data, reader);
                readSayacAnlikSinyaller(data, reader);
            }
        }

        protected override long calculateOffset(int index)
        {
            // Example: index 2 starts at 2 * 507 + 50 = 1064.
            return (index * 507) + 50;
        }

        public override int getRecordCount()
        {
            // Integer division drops a trailing partial record: a 1100-byte file gives (1100 - 50)
            // / 507 = 2.
            return (int)((getFile().Length - 50L) / 507L);
        }
    }
}
