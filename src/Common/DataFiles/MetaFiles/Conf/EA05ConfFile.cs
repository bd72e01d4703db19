/*
 * Reads configuration records from an EA05 conf file by extending EA04ConfFile. Records are fixed
 * 489-byte blocks after a 50-byte leading region; calculateOffset locates them and getRecordCount
 * counts them. readEntry wraps readData, which picks one of two field layouts from the header's
 * file system version. An entry cut short by end of file comes back with only the fields read
 * before the stream ran out.
 */
using SDCardProjectLibrary.Common.Utils;
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    class EA05ConfFile : EA04ConfFile
    {
        public EA05ConfFile(string path) : base(path)
        {
        }

        protected override ConfData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading ea05 file entry. Invalid reader.");
            }

            ConfData result = new ConfData();

            try
            {
                // Hitting end of stream partway through a record is swallowed, so a truncated last
                // record still yields a ConfData.
                readData(result, reader);
            }
            catch (System.IO.EndOfStreamException)
            {
            }
            catch (Exception e)
            {
                Logging.informUser(e);
                // Any other error is reported to the user and then rethrown unchanged.
                throw;
            }

            return result;
        }

        private void readData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading ea05 file data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception("Failed reading ea05 file data. Invalid reader.");
            }

            // Version 0x100 uses the non-Double role readers and ends by skipping 128 bytes; any
            // other version uses the Double readers with no trailing skip.
            if (Header.fileSystemVersion == 0x100)
            {
                readBaseData(data, reader);

                readRole0Configuration(data, reader);
                readRole1Configuration(data, reader);

                readPulseInData(data, reader);

                readSayacAnlikSinyaller(data, reader);

                skipBytes(reader, 128);
            }
            else
            {
                readBaseData(data, reader);

                readRole0ConfigurationDouble(data, reader);
                readRole1ConfigurationDouble(data, reader);

                readPulseInData(data, reader);

                readSayacAnlikSinyaller(data, reader);
            }
        }

        protected override long calculateOffset(int index)
        {
            // Index 2 gives 2 * 489 + 50 = 1028.
            return index * 489 + 50;
        }

        public override int getRecordCount()
        {
            // Integer division drops a trailing partial record: a length of 1028 gives (1028 - 50)
            // / 489 = 2.
            return (int)((getFile().Length - 50) / 489);
        }
    }
}
