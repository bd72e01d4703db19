/*
 * Handles ea41 config files with the same 50-byte header and 34-byte record layout as ea01,
 * reusing its offset and record-count logic.
 */
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    class EA41ConfFile : EA01ConfFile
    {
        public EA41ConfFile(string path)
            : base(path)
        {
        }

        protected override ConfData readEntry(BinaryReader reader)
        {
            if (reader == null)
            { throw new Exception("Failed reading ea41 config file entry. Invalid reader."); }
            // After its own null check it delegates, so running out of data still yields a partial
            // entry as in the ea01 reader.
            return base.readEntry(reader);
        }

        private void readData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            { throw new Exception("Failed reading ea41 config file data. Invalid data."); }
            if (reader == null)
            { throw new Exception("Failed reading ea41 config file data. Invalid reader."); }

            readBaseData(data, reader);
        }
    }
}
