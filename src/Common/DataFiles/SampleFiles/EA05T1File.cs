using SDCardProjectLibrary.Common.Utils;
using System;
using System.IO;
namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public class EA05T1File : EA04T1File
    {
        public EA05T1File(string path, T1IndexFile indexFile) : base(path, indexFile)
        {
        }

        protected override long calculateOffset(int index)
        {
            // Records follow a 50-byte header; with the 492-byte record of EA04, index 2 starts at
            // 2*492+50 = 1034.
            return index * getSize() + 50;
        }

        protected override TimedData readEntry(BinaryReader reader)
        {
            if(reader == null)
            {
                throw new Exception("Failed reading ea05 t1 file entry. Invalid reader.");
            }

            TimedData result = base.readEntry(reader);

            try
            {
                readData(result, reader);
            }
            catch(EndOfStreamException)
            {
                // if we hit this we are waiting for new data to be written and can ignore it
            }
            catch (Exception e)
            {
                Logging.informUser(e);
                // A bare throw rethrows with the original stack trace after the user has been
                // informed.
                throw;
            }
            return result;
        }

        private void readData(TimedData data, BinaryReader reader)
        {
        }
    }
}
