/*
 * Extends the EA02 record with two input fields read after all EA01 and EA02 fields, giving a
 * 436-byte record. Reading and writing chain through EA02T1File and EA01T1File, so this class
 * handles only its two trailing fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public class EA03T1File : EA02T1File
    {
        public EA03T1File(string path, T1IndexFile indexFile) 
            : base(path, indexFile)
        {
        }

        /// <summary>
        /// Evaluated with this class's size: index 3 gives 3 * 436 + 50 = 1358.
        /// </summary>
        protected override long calculateOffset(int index)
        {
            return index * getSize() + 50L;
        }

        /// <summary>
        /// 2 bytes more than EA02T1File's 434, for the two fields read after the EA02 block.
        /// </summary>
        protected override long getSize()
        {
            return 436L;
        }

        protected override TimedData readEntry(BinaryReader reader)
        {
            if(reader == null)
            {
                throw new Exception("Failed reading ea03 t1 file entry. Invalid reader.");
            }

            // Runs EA02T1File.readEntry, which in turn runs EA01T1File.readEntry, so data arrives
            // with both earlier field blocks filled.
            TimedData data = base.readEntry(reader);

            try
            {
                // As in the parent classes, reaching the end of the stream here is swallowed and
                // the partly filled object is returned.
                readData(data, reader);
            }catch(EndOfStreamException)
            {
                //  do nothing
            }catch(Exception err)
            {
                Utils.Logging.informUser(err);
                throw;
            }

            return data;
        }

        /// <summary>
        /// Private, so it hides rather than overrides the parent versions; it reads only the two
        /// fields that come last in each record.
        /// </summary>
        private void readData(TimedData data, BinaryReader reader)
        {

            if(data == null)
            {
                throw new Exception("Failed reading ea03 t1 file data. Invalid datra.");
            }

            if(reader == null)
            {
                throw new Exception("Failed reading ea03 t1 file data. Invalid reader.");
            }

            data.Pin_OR_GinControl_genaratorInputs = readByte(reader);
            data.Pin_OR_GinControl_alarmInputs = readByte(reader);
        }

        public override byte[] getBytes(TimedData data)
        {
            if(data == null)
            {
                throw new Exception("Failed getting bytes from ea03. Invalid timed data object.");
            }

            List<byte> result = new List<byte>();
            // EA02T1File.getBytes already includes the EA01 bytes, so these two fields land at the
            // very end of the record.
            result.AddRange(base.getBytes(data));
            result.AddRange(toBytes(data.Pin_OR_GinControl_genaratorInputs));
            result.AddRange(toBytes(data.Pin_OR_GinControl_alarmInputs));

            return result.ToArray();
        }
    }
}
