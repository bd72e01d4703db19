/*
 * Decodes configuration records from a file with a 50-byte leading block and 505-byte records. It
 * reuses the base class for everything except how one record is read, located and counted.
 * readEntry builds a ConfData and fills it through readData, which picks one of two layouts from
 * the header's file system version.
 */
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    class EA03ConfFile : EA02ConfFile
    {
        public EA03ConfFile(string path): base(path)
        {
        }

        protected override ConfData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading ea03 config file entry. Invalid reader.");
            }

            ConfData data = new ConfData();

            try
            {
                readData(data, reader);
            }
            catch (EndOfStreamException)
            {

            }
            catch (Exception ex)
            {
                Utils.Logging.informUser(ex);
                throw;
            }

            return data;
        }

        private void readData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading ea03 config file data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception("Failed reading ea03 config file data. Invalid reader.");
            }

            // Version 256 selects the plain role readers plus a trailing 128-byte skip; any other
            // version uses the Double role readers and no skip. Offsets use 505 for both.
            if (Header.fileSystemVersion == 256) // new size
            {
                readBaseData(data, reader);

                readRole0Configuration(data, reader);

                readRole1Configuration(data, reader);

                readPulseOutData(data, reader);

                readPulseInData(data, reader);

                skipBytes(reader, 128);
            }
            else // old size
            { 
                readBaseData(data, reader);

                readRole0ConfigurationDouble(data, reader);

                readRole1ConfigurationDouble(data, reader);

                readPulseOutData(data, reader);

                readPulseInData(data, reader);
            }
        }

        protected override long calculateOffset(int index)
        {
            return index * 505 + 50;
        }

        public override int getRecordCount()
        {
            // Same truncation as in the base count: a 1060-byte file gives (1060 - 50) / 505 = 2.
            return (int)((getFile().Length - 50) / 505);
        }
    }
}
