/*
 * Reads fixed-size entries from a config file laid out as a 50-byte header followed by 34-byte
 * records. The base class uses calculateOffset and getRecordCount to locate records and readEntry
 * to parse each one.
 */
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    class EA01ConfFile : ConfFile
    {
        public EA01ConfFile(string path)
            : base(path)
        {
        }

        protected override ConfData readEntry(BinaryReader reader)
        {
            if (reader == null)
            { throw new Exception("Failed reading ea01 config file entry. Invalid reader."); }

            ConfData confData = new ConfData();

            // Running out of bytes partway through a record is not treated as an error, and the
            // partly filled ConfData is still returned. Any other failure is shown to the user and
            // then rethrown.
            try
            {
                readData(confData, reader);
            }
            catch (EndOfStreamException)
            { // bu imzaya sahip veri kalmadi. 
            }
            catch (Exception ex)
            {
                Utils.Logging.informUser(ex);
                throw;
            }

            return confData;
        }

        private void readData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            { throw new Exception("Failed reading ea01 config file data. Invalid data."); }
            if (reader == null)
            { throw new Exception("Failed reading ea01 config file data. Invalid reader."); }

            readBaseData(data, reader);
        }

        protected override long calculateOffset(int index)
        { return index * 34 + 50; }

        public override int getRecordCount()
        {
            // Integer division drops a trailing partial record. For example, a 118-byte file gives
            // (118 - 50) / 34 = 2 records.
            return (int)((this.getFile().Length - 50 ) / 34);
        }
    }
}
