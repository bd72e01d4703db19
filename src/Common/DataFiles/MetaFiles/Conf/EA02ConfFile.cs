/*
 * Reads fixed-size configuration records that follow a 50-byte header. The record layout is chosen
 * per entry from the header's file-system version. Only the per-entry decode, the offset and the
 * record count differ from EA01ConfFile.
 */
using System;
using System.IO;
using SDCardProjectLibrary.Common.Utils;
namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    class EA02ConfFile : EA01ConfFile
    {
        public EA02ConfFile(String path) : base(path)
        {
        }

        protected override ConfData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading ea02 config file entry. Invalid reader.");
            }
            ConfData data = new ConfData();
            // An EndOfStreamException partway through a record is swallowed, so a truncated last
            // record comes back partly filled. Any other error is reported to the user and
            // rethrown.
            try
            {
                this.readData(data, reader);                
            }
            catch (EndOfStreamException)
            {
            }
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
                throw new Exception("Failed reading ea02 config file data. Invalid data.");
            }
            if (reader == null)
            {
                throw new Exception("Failed reading ea02 config file data. Invalid reader.");
            }            
            // Version 256 uses the role readers without the Double suffix and then skips 128 bytes
            // to reach the end of the record. Every other version uses the Double readers and
            // skips nothing.
            if (this.Header.fileSystemVersion == 256)
            {
                readBaseData(data, reader);
                readRole0Configuration(data, reader);
                readRole1Configuration(data, reader);
                skipBytes(reader, 128);
            }
            else
            {
                readBaseData(data, reader);
                readRole0ConfigurationDouble(data, reader);
                readRole1ConfigurationDouble(data, reader);
                return;
            }
        }

        protected override long calculateOffset(int index)
        {
            // Records are 486 bytes wide, so index 2 starts at 2*486+50 = 1022.
            return index*486+50;
        }

        public override int getRecordCount()
        {
            // Integer division drops a partial trailing record: a 1200-byte file gives
            // (1200-50)/486 = 2.
            return (int)((getFile().Length-50)/ 486);
        }
    }
}
