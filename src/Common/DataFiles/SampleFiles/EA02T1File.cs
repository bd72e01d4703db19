/*
 * Extends the EA01 record with a block of relay and alarm fields stored after the base fields,
 * giving a 434-byte record. readEntry first runs the inherited readEntry, which fills the EA01
 * fields, then reads this layout's fields into the same object. getBytes mirrors this by writing
 * the base bytes first and appending the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public class EA02T1File : EA01T1File
    {
        /// <summary>
        /// Adds no state; the path and index file go straight through EA01T1File to T1File.
        /// </summary>
        public EA02T1File(
            string path,
            T1IndexFile indexFile)
            : base(path, indexFile)
        {
        }

        /// <summary>
        /// Same formula as EA01T1File, evaluated with this class's record size: index 3 gives 3 *
        /// 434 + 50 = 1352.
        /// </summary>
        protected override long calculateOffset(int index)
        {
            return index * getSize() + 50L;
        }

        /// <summary>
        /// 434 is 28 bytes more than EA01T1File's 406; those bytes follow the base fields in each
        /// record.
        /// </summary>
        protected override long getSize()
        {
            return 434L;
        }


        /// <summary>
        /// Reads one full record: the EA01 part through the base method, then this layout's
        /// trailing fields.
        /// </summary>
        protected override TimedData readEntry(BinaryReader reader)
        {

            if(reader == null)
            {
                throw new Exception("Failed reading ea02 t1 file entry. Invalid reader.");
            }

            // Runs EA01T1File.readEntry, which creates the object and reads the base fields.
            // Failures other than end-of-stream are logged there and pass through here without a
            // second log, because this call sits outside the try block.
            TimedData data = base.readEntry(reader);

            try
            {
                // If the base part already reached the end of the stream, this read hits it too
                // and the exception is swallowed, so a truncated record still returns an object.
                readData(data, reader);

            }catch(EndOfStreamException)
            {
                
            }catch(Exception err)
            {
                // Only failures from this class's own fields get here; they are reported and
                // rethrown with their stack trace kept.
                Utils.Logging.informUser(err);
                throw;
            }

            return data;
        }

        /// <summary>
        /// Private, so it does not override EA01T1File.readData; each class's readEntry calls its
        /// own version.
        /// </summary>
        private void readData(TimedData data, BinaryReader reader)
        {
            if(data == null)
            {
                throw new Exception("Failed reading a02 t1 file data. Invalid data.");
            }

            if(reader == null)
            {
                throw new Exception("Failed reading a02 t1 file data. Invalid reader.");
            }

            // Four readByte relay values come first, then twelve readUInt16 values; getBytes must
            // keep this order.
            data.RelayPozition = readByte(reader);
            data.RelayAccesses = readByte(reader);
            data.RelayAlarms = readByte(reader);
            data.RelayRealTimePositions = readByte(reader);
            data.PublicAlarmsalarmRelayEnableBits = readUInt16(reader);
            data.PhaseAlarmsalarmRelayEnableBits = readUInt16(reader);
            data.PublicAlarmsAlarmBits = readUInt16(reader);
            data.FazAlarms0_alarmBits = readUInt16(reader);
            data.FazAlarms1_alarmBits = readUInt16(reader);
            data.FazAlarms2_alarmBits = readUInt16(reader);
            data.RelayAlarms1_publicAlarms_alarmRelayEnableBit = readUInt16(reader);
            data.RelayAlarms1_publicAlarms0_alarmRelayEnableBit = readUInt16(reader);
            data.RelayAlarms1_publicAlarms_alarmBits = readUInt16(reader);
            data.RelayAlarms1_publicAlarm0_alarmBits = readUInt16(reader);
            data.RelayAlarms1_publicAlarm1_alarmBits = readUInt16(reader);
            data.RelayAlarms1_publicAlarm2_alarmBits = readUInt16(reader);
        }

        public override byte[] getBytes(TimedData data)
        {
            if(data == null)
            {
                throw new Exception("Failed getting bytes from ea02. Invalid timed data object.");
            }

            List<byte> result = new List<byte>();
            // Base bytes come first, matching the order in which readEntry reads the record.
            result.AddRange(base.getBytes(data));
            result.AddRange(toBytes(data.RelayPozition));
            result.AddRange(toBytes(data.RelayAccesses));
            result.AddRange(toBytes(data.RelayAlarms));
            result.AddRange(toBytes(data.RelayRealTimePositions));
            result.AddRange(toBytes(data.PublicAlarmsalarmRelayEnableBits));
            result.AddRange(toBytes(data.PhaseAlarmsalarmRelayEnableBits));
            result.AddRange(toBytes(data.PublicAlarmsAlarmBits));
            result.AddRange(toBytes(data.FazAlarms0_alarmBits));
            result.AddRange(toBytes(data.FazAlarms1_alarmBits));
            result.AddRange(toBytes(data.FazAlarms2_alarmBits));
            result.AddRange(toBytes(data.RelayAlarms1_publicAlarms_alarmRelayEnableBit));
            result.AddRange(toBytes(data.RelayAlarms1_publicAlarms0_alarmRelayEnableBit));
            result.AddRange(toBytes(data.RelayAlarms1_publicAlarms_alarmBits));
            result.AddRange(toBytes(data.RelayAlarms1_publicAlarm0_alarmBits));
            result.AddRange(toBytes(data.RelayAlarms1_publicAlarm1_alarmBits));
            result.AddRange(toBytes(data.RelayAlarms1_publicAlarm2_alarmBits));

            return result.ToArray();
        }
    }
}
