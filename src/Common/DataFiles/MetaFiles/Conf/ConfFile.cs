/*
 * Reads fixed-layout binary configuration records from one file and returns them as ConfData
 * objects. A concrete subclass supplies the record count, the absolute byte offset of each record
 * and the routine that decodes one record. This class opens the file, calls readHeader on a stream
 * of its own, positions a BinaryReader and hands each decode to readEntry. The protected read*
 * helpers each fill one block of ConfData fields in strict sequence, so a readEntry implementation
 * builds a record by calling them in the order the blocks sit in the file. Both public reading
 * methods open the file again on every call, and no decoded record is kept between calls.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    /// <summary>
    /// Abstract base joining the reading helpers inherited from BaseDataFile to the IConfFile
    /// contract. Its only state is the file location, so each read on an instance works with
    /// streams of its own.
    /// </summary>
    public abstract class ConfFile : BaseDataFile, IConfFile
    {
        /// <summary>
        /// Set only by the constructor and never reassigned in this class. FileInfo just records
        /// the path, so a missing or unreadable file shows up only when OpenRead runs in
        /// getAllEntries or getEntryAt, not at construction.
        /// </summary>
        private FileInfo file;

        /// <summary>
        /// Decodes one record, starting at the reader's current position. Callers have already
        /// placed the reader at the record's first byte, through readEntryAtOffset or
        /// openBinaryReaderAtOffset, so an implementation reads forward from there. The read*
        /// helpers below each consume one block with no seek of their own, so the order in which an
        /// implementation calls them must match the block order on disk.
        /// </summary>
        protected abstract ConfData readEntry(BinaryReader reader);
        /// <summary>
        /// Maps a zero-based record index to a byte position counted from the start of the file,
        /// because readEntryAtOffset seeks with SeekOrigin.Begin. getEntryAt passes its index
        /// through without any check, so an implementation receives whatever the caller gave,
        /// including negative or too-large values.
        /// </summary>
        protected abstract long calculateOffset(int index);

        /// <summary>
        /// Record count. getAllEntries uses it as its loop bound and evaluates it again before
        /// every iteration. hasEntryAt uses it as the exclusive upper limit for valid indices.
        /// </summary>
        public abstract int getRecordCount();

        /// <summary>
        /// Only a null path is rejected here, and it raises a plain Exception. Any other string is
        /// stored as given and is checked only when the file is first opened by one of the read
        /// methods.
        /// </summary>
        public ConfFile(String path)
        {
            if (path == null)
            {
                throw new Exception($"Failed reading conf file. Invalid path.");
            }

            // Building a FileInfo does not require the file to exist, so no disk access happens at
            // this point.
            this.file = new FileInfo(path);
        }

        /// <summary>
        /// Gives subclasses the same FileInfo instance that the public read methods open, so a
        /// subclass reading the file itself works against the same location.
        /// </summary>
        protected FileInfo getFile()
        {
            return this.file;
        }

        /// <summary>
        /// Positions the reader at an absolute offset and decodes one record there. getAllEntries
        /// reuses one reader for all records, so each record starts from an explicit seek rather
        /// than from wherever the previous readEntry left the stream.
        /// </summary>
        private ConfData readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null)
            {
                throw new Exception($"Failed reading entry at offset. Invalid reader.");
            }

            // Seeking is the only way this method positions the stream, so a non-seekable base
            // stream is refused here, before Seek would throw NotSupportedException.
            if (!reader.BaseStream.CanSeek)
            {
                throw new Exception($"Failed reading entry at offset. Stream not seekable.");
            }

            // Because the seek is absolute, a readEntry that consumes more or fewer bytes than its
            // slot does not move the start of the next record. For example, with offsets 100 and
            // 300, the second read starts at 300 however far the first one got.
            reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            // The decoded record is returned as readEntry built it. An exception from readEntry
            // passes straight out, and closing the reader is left to the caller's finally block.
            return this.readEntry(reader);
        }

        /// <summary>
        /// Decodes every record eagerly into a list, so the whole file is read before the method
        /// returns. A failure on any record throws away the records already decoded, and no partial
        /// result is returned.
        /// </summary>
        public IEnumerable<ConfData> getAllEntries()
        {
            // Filled in index order, so position i of the returned sequence holds record i.
            List<ConfData> datas = new List<ConfData>();

            // readHeader gets a stream of its own, separate from the reader opened next. It runs
            // before getRecordCount or calculateOffset is called in this method, so anything it
            // stores on this object is in place when they run.
            readHeader(this.file.OpenRead());

            // A single reader serves all records, and readEntryAtOffset seeks it to each record in
            // turn.
            BinaryReader reader = openBinaryReader(this.file.OpenRead());
            try
            {
                // The count is re-read before each iteration. With a count of 0 the body never
                // runs and an empty list comes back, even though the file has been opened twice.
                // With a count of 3, indices 0, 1 and 2 are decoded in that order.
                for (int index = 0; index < getRecordCount(); index++)
                {
                    // Offsets come only from the subclass. Nothing here checks that they increase
                    // or lie inside the file, so an offset past the end fails inside readEntry
                    // with whatever the read helpers raise.
                    long offset = this.calculateOffset(index);
                    ConfData data = this.readEntryAtOffset(reader, offset);
                    datas.Add(data);
                }
            }
            finally
            {
                // Runs on success and on failure alike, so the reader opened above is closed even
                // when a record fails to decode.
                reader.Close();
            }

            // The concrete List is returned as IEnumerable<ConfData>, so callers receive data that
            // is already decoded, not a deferred query.
            return datas;
        }

        #region IConfFile Implementation

        /// <summary>
        /// Decodes only the record at index, without touching the others. The index is not
        /// range-checked here, and an out-of-range value reaches calculateOffset unchanged, so
        /// callers that need a check call hasEntryAt first.
        /// </summary>
        public ConfData getEntryAt(Int32 index)
        {
            // As in getAllEntries, readHeader runs on a separate stream before the offset is
            // computed, which keeps the same header-then-offset order for single-record reads.
            readHeader(this.file.OpenRead());

            long offset = this.calculateOffset(index);
            // Unlike getAllEntries, this path leaves positioning to openBinaryReaderAtOffset, so
            // the CanSeek check in readEntryAtOffset does not run here.
            BinaryReader reader = openBinaryReaderAtOffset(this.file.OpenRead(), offset);
            try
            {
                // readEntry is called directly because the reader already sits at the record's
                // start.
                ConfData data = this.readEntry(reader);
                return data;
            }
            finally
            {
                // Closes the reader whether readEntry returns or throws. The value returned inside
                // try is handed back only after this close has run.
                reader.Close();
            }
        }

        /// <summary>
        /// A pure range test against getRecordCount that opens no file and does not call
        /// readHeader. With a count of 5, indices 0 through 4 give true, while -1 and 5 give false.
        /// </summary>
        public Boolean hasEntryAt(Int32 index)
        {
            return (index >= 0 && index < this.getRecordCount());
        }

        #region Helper Methods

        /// <summary>
        /// Fills the leading common block of a record: timestamp bytes, device numbers, Modbus and
        /// global parameters, then the Modbus security values. Fields are read strictly in this
        /// order with no seek, so the reader must sit at the block's first byte and finishes just
        /// past it. Both null checks run before any byte is consumed, so a failed check leaves the
        /// stream position unchanged.
        /// </summary>
        protected void readBaseData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading conf file base data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading conf file base data. Invalid reader.");
            }

            // The six timestamp bytes are assigned in the order month, year, hour, day, second,
            // minute, not in calendar order. Reordering these lines would send each byte to a
            // different field.
            data.Month = readByte(reader);
            data.Year = readByte(reader);
            data.Hour = readByte(reader);
            data.Day = readByte(reader);
            data.Second = readByte(reader);
            data.Minute = readByte(reader);
            // Each of these three 16-bit values is stored as read, and nothing here splits one
            // into its two named parts.
            data.LastRealTimeforConfigFile_yearMonth = readUInt16(reader);
            data.LastRealTimeforConfigFile_dayHour = readUInt16(reader);
            data.LastRealTimeforConfigFile_minuteSecond = readUInt16(reader);
            // The device number is kept as two separate 16-bit fields, the H field read first and
            // then the L field, and nothing here combines them.
            data.UserDefineDeviceNumberH = readUInt16(reader);
            data.UserDefineDeviceNumberL = readUInt16(reader);
            // This is the only 32-bit integer in the block. If readByte, readUInt16 and readUInt32
            // consume 1, 2 and 4 bytes, the block spans 34 bytes: 6 + 5×2 + 4 + 2×2 + 4 + 2 + 2×2.
            data.Modbus_mbConfig = readUInt32(reader);
            data.GlobalParameters_vtrfU16 = readUInt16(reader);
            data.GlobalParameters_ctrf = readUInt16(reader);
            // This byte is stored in the field spelled LobalParameters_ConnectionType on ConfData,
            // and a search for the GlobalParameters prefix will not find it.
            data.LobalParameters_ConnectionType = readByte(reader);
            data.GlobalParameters_verikayitzamani = readByte(reader);
            data.GlobalParameters_demandTimeInterval = readByte(reader);
            data.GlobalParameters_demandTimeSubInterval = readByte(reader);
            // Both protect flags come first as single bytes, and the two 16-bit codes follow them,
            // so flags and codes are not interleaved.
            data.ModbusmbSecurity_writeProtect = readByte(reader);
            data.ModbusmbSecurity_readProtect = readByte(reader);
            data.ModbusmbSecurity_writeCode = readUInt16(reader);
            data.ModbusmbSecurity_readCode = readUInt16(reader);
        }

        /// <summary>
        /// Fills relay 0's block: two header bytes, then sixteen alarm groups, each read as value,
        /// delay time, return time, hysteresis byte and enable byte. The first nine groups use
        /// Phase field names and the last seven use Public names. If readFloat consumes 4 bytes,
        /// each group is 4+2+2+1+1 = 10 bytes, so the block is 2 + 16×10 = 162 bytes.
        /// </summary>
        protected void readRole0Configuration(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading relay 0 configuration. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading relay 0 configuration. Invalid reader.");
            }

            // Position and access status come before every alarm group.
            // readRole0ConfigurationDouble writes the same two fields, so whichever of the two
            // runs last decides their values.
            data.GlobalParametersrelaysConfig0_Position = readByte(reader);
            data.GlobalParametersrelaysConfig0_AccessStatus = readByte(reader);
            // Every group follows this five-field pattern. A group's reads must stay together and
            // in this order, because only the sequence of reads decides which bytes each field
            // receives.
            data.GP_RC0_alrConfig_Phase_overVoltageBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_relayEnable = readByte(reader);
            // underVoltage follows overVoltage directly, with no padding or separator read between
            // them, so the groups sit back to back.
            data.GP_RC0_alrConfig_Phase_underVoltageBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_relayEnable = readByte(reader);
            // First of the seven Public groups. It starts right after the last Phase group's
            // enable byte.
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_perHysterysz = readByte(reader);
            // The enable byte of the uFreqAlarmBit group is stored in
            // GP_RC0_alrConfig_uPublic_FreqAlarmBit_relayEnable, whose name breaks the group's
            // pattern, so a search for uFreqAlarmBit_relayEnable will not find it.
            data.GP_RC0_alrConfig_uPublic_FreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_delaytime = readUInt16(reader);
            // The return time of the phaseOrderErrorBit group goes to a field spelled
            // phaseOrderErrorBitt_returntime, with a doubled t.
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBitt_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_relayEnable = readByte(reader);
            // This is the sixteenth and last group, and after its enable byte the reader sits just
            // past relay 0's block.
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_value = readFloat(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable = readByte(reader);
        }

        /// <summary>
        /// Same layout as readRole0Configuration, except that each threshold is read with
        /// readDouble into the matching _value_double field. Position, access status, times,
        /// hysteresis and enable bytes go to the same fields as in the single-precision variant, so
        /// either method overwrites them, while the float value fields are left untouched here. If
        /// readDouble consumes 8 bytes, each group is 14 bytes and the block is 2 + 16×14 = 226
        /// bytes, 64 more than the float layout.
        /// </summary>
        protected void readRole0ConfigurationDouble(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading relay 0 configuration (double). Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading relay 0 configuration (double). Invalid reader.");
            }

            data.GlobalParametersrelaysConfig0_Position = readByte(reader);
            data.GlobalParametersrelaysConfig0_AccessStatus = readByte(reader);
            // Only the threshold reads differ between the two variants. Using the variant that
            // does not match a file shifts every later read in the record, because the threshold
            // widths differ.
            data.GP_RC0_alrConfig_Phase_overVoltageBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overVoltageBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underVoltageBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overCurrentBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_underCurrentBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDVBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDVBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overTHDCBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_overHDCBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Phase_missingPhaseBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_vUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_cUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_overNotrCurrent_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_oFreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_uFreqAlarmBit_perHysterysz = readByte(reader);
            // The same irregular field name as in the float variant receives this enable byte.
            data.GP_RC0_alrConfig_uPublic_FreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_delaytime = readUInt16(reader);
            // As in the float variant, the return time is stored in the field spelled with a
            // doubled t.
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBitt_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseOrderErrorBit_relayEnable = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_value_double = readDouble(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_delaytime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_returntime = readUInt16(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_perHysterysz = readByte(reader);
            data.GP_RC0_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable = readByte(reader);
        }

        /// <summary>
        /// Relay 1 counterpart of readRole0Configuration, with the same read sequence and widths
        /// but writing the GlobalParametersrelaysConfig1 and GP_RC1 fields. The relay 0 and relay 1
        /// field sets do not overlap, so calling both from one reader fills both blocks, and their
        /// call order matters only for matching the file layout.
        /// </summary>
        protected void readRole1Configuration(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading relay 1 configuration. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading relay 1 configuration. Invalid reader.");
            }

            // These header fields belong to relay 1 alone and are shared only with
            // readRole1ConfigurationDouble.
            data.GlobalParametersrelaysConfig1_Position = readByte(reader);
            data.GlobalParametersrelaysConfig1_AccessStatus = readByte(reader);
            // The single-precision threshold; readRole1ConfigurationDouble fills the matching
            // _value_double field instead and leaves this one as it was.
            data.GP_RC1_alrConfig_Phase_overVoltageBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_perHysterysz = readByte(reader);
            // As for relay 0, this group's enable byte lands in the field named
            // uPublic_FreqAlarmBit_relayEnable.
            data.GP_RC1_alrConfig_uPublic_FreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_delaytime = readUInt16(reader);
            // The return time again goes to the field spelled phaseOrderErrorBitt_returntime.
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBitt_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_value = readFloat(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable = readByte(reader);
        }

        /// <summary>
        /// Relay 1 counterpart of readRole0ConfigurationDouble, with 8-byte-style thresholds in the
        /// _value_double fields and the shared relay 1 header, time, hysteresis and enable fields.
        /// On the widths assumed above, the block is 226 bytes, the same as relay 0's
        /// double-precision block.
        /// </summary>
        protected void readRole1ConfigurationDouble(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading relay 1 configuration (double). Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading relay 1 configuration (double). Invalid reader.");
            }

            data.GlobalParametersrelaysConfig1_Position = readByte(reader);
            data.GlobalParametersrelaysConfig1_AccessStatus = readByte(reader);
            // Only this and the other fifteen threshold reads differ from readRole1Configuration,
            // and every other read in the sequence is identical.
            data.GP_RC1_alrConfig_Phase_overVoltageBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overVoltageBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underVoltageBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overCurrentBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_underCurrentBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDVBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDVBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overTHDCBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_overHDCBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Phase_missingPhaseBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_vUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_cUnbalanceAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_overNotrCurrent_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_oFreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_uFreqAlarmBit_perHysterysz = readByte(reader);
            // The irregular field name carries over to the double-precision relay 1 variant as
            // well.
            data.GP_RC1_alrConfig_uPublic_FreqAlarmBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBitt_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseOrderErrorBit_relayEnable = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_value_double = readDouble(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_delaytime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_returntime = readUInt16(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_perHysterysz = readByte(reader);
            data.GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable = readByte(reader);
        }

        /// <summary>
        /// Reads two pulse outputs, each with three energy kinds (active, reactive, apparent) and
        /// three single-byte settings per kind. That makes 2 × 3 × 3 = 18 reads, or 18 bytes if
        /// readByte consumes one.
        /// </summary>
        protected void readPulseOutData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading pulse out data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading pulse out data. Invalid reader.");
            }

            // Within each energy kind the order is pulse rate, pulse period, pulse width. All
            // three of output 0's kinds come before any of output 1's.
            data.GP_Pulse_Out0_ActiveEnergy_forFile_type_pulserate = readByte(reader);
            data.GP_Pulse_Out0_ActiveEnergy_par_pulseperiod = readByte(reader);
            data.GP_Pulse_Out0_ActiveEnergy_par_pulsewidth = readByte(reader);
            data.GP_Pulse_Out0_ReactiveEnergy_forFile_type_pulserate = readByte(reader);
            data.GP_Pulse_Out0_ReactiveEnergy_par_pulseperiod = readByte(reader);
            data.GP_Pulse_Out0_ReactiveEnergy_par_pulsewidth = readByte(reader);
            data.GP_Pulse_Out0_ApparentEnergy_forFile_type_pulserate = readByte(reader);
            data.GP_Pulse_Out0_ApparentEnergy_par_pulseperiod = readByte(reader);
            data.GP_Pulse_Out0_ApparentEnergy_par_pulsewidth = readByte(reader);
            // Output 1 starts here and repeats output 0's nine-byte sequence field for field.
            data.GP_Pulse_Out1_ActiveEnergy_forFile_type_pulserate = readByte(reader);
            data.GP_Pulse_Out1_ActiveEnergy_par_pulseperiod = readByte(reader);
            data.GP_Pulse_Out1_ActiveEnergy_par_pulsewidth = readByte(reader);
            data.GP_Pulse_Out1_ReactiveEnergy_forFile_type_pulserate = readByte(reader);
            data.GP_Pulse_Out1_ReactiveEnergy_par_pulseperiod = readByte(reader);
            data.GP_Pulse_Out1_ReactiveEnergy_par_pulsewidth = readByte(reader);
            data.GP_Pulse_Out1_ApparentEnergy_forFile_type_pulserate = readByte(reader);
            data.GP_Pulse_Out1_ApparentEnergy_par_pulseperiod = readByte(reader);
            data.GP_Pulse_Out1_ApparentEnergy_par_pulsewidth = readByte(reader);
        }

        /// <summary>
        /// The smallest block: one byte stored whole in GP_forDisk_Conf_Pulse_In_Bits. Nothing here
        /// extracts individual bits from it.
        /// </summary>
        protected void readPulseInData(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading pulse in data. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading pulse in data. Invalid reader.");
            }

            data.GP_forDisk_Conf_Pulse_In_Bits = readByte(reader);
        }

        /// <summary>
        /// Reads two enable bytes, counter 0's first and then counter 1's. Both are stored as raw
        /// bytes with no conversion to bool.
        /// </summary>
        protected void readSayacAnlikSinyaller(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading r/t counter signals. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading r/t counter signals. Invalid reader.");
            }

            data.SayacAnlikSinyaller0_counterEnable = readByte(reader);
            data.SayacAnlikSinyaller1_counterEnable = readByte(reader);
        }

        /// <summary>
        /// Reads a single 16-bit word into DummyWordModbus. Its read must stay in its place within
        /// a subclass's sequence, because dropping it would shift every field read after it by the
        /// word's width.
        /// </summary>
        protected void readDummyModbusWord(ConfData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception($"Failed reading dummy modbus word. Invalid data.");
            }

            if (reader == null)
            {
                throw new Exception($"Failed reading dummy modbus word. Invalid reader.");
            }

            data.DummyWordModbus = readUInt16(reader);
        }

        #endregion
        #endregion
    }
}
