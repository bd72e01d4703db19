/*
 * Writes single data files with Card.writeFile into fresh folders and reads them through their
 * factories. This covers each sample and configuration layout per device type and header version,
 * the A01 and A02, last demand and graphic files, and the codes decoded in demand peak, alarm and
 * pulse records. Theories name the field to check and read it by reflection, so one method covers
 * every layout. The expected values are computed independently from the raw bytes by littleEndian.
 */
using System;
using System.IO;
using System.Linq;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using Xunit;

namespace SDCardProjectLibrary.Tests
{
    /// <summary>
    /// Single files read through their factories.
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// Builds the value from the highest byte down to the lowest. For example, bytes 0x34 and
        /// 0x12 with width 2 give 0x1234.
        /// </summary>
        static long littleEndian(byte[] bytes, int offset, int width)
        {
            long value = 0;
            for (int i = width - 1; i >= 0; i--)
                value = (value << 8) | bytes[offset + i];
            return value;
        }

        /// <summary>
        /// The columns are record size, the offset and width of the last field, and the property
        /// name. EA01 and EA41 share a layout, as do EA04 and EA05.
        /// </summary>
        [Theory]
        [InlineData("EA01", 406, 400, 6, "UnlockedbileskeGorunenEnergy")]
        [InlineData("EA41", 406, 400, 6, "UnlockedbileskeGorunenEnergy")]
        [InlineData("EA02", 434, 432, 2, "RelayAlarms1_publicAlarm2_alarmBits")]
        [InlineData("EA03", 436, 435, 1, "Pin_OR_GinControl_alarmInputs")]
        [InlineData("EA04", 492, 488, 4, "SayacAnlikSinyaller1_low2HighCounter")]
        [InlineData("EA05", 492, 488, 4, "SayacAnlikSinyaller1_low2HighCounter")]
        public void everySampleLayoutReadsItsLastFieldAndWritesTheSameBytes(string type, int size, int offset, int width, string field)
        {
            string dir = Card.newFolder();
            byte[] second = new byte[size];
            for (int i = 0; i < size; i++)
                second[i] = (byte)(i % 64 + 1);
            Card.writeFile(Path.Combine(dir, "t1.dat"), 0x100, new byte[size], second);
            // Each index record holds a second and then a minute, so {30, 0} points the lookup at
            // 00:30 to the second sample record.
            Card.writeFile(Path.Combine(dir, "i_t1.dat"), 0x100, new byte[] { 0, 0 }, new byte[] { 30, 0 });

            IT1File file = T1FileFactory.createT1File(type, dir);
            TimedData entry = file.getEntryAt(0, 30);

            // Convert.ToInt64 lets the comparison work whatever integer type the property is
            // declared with.
            Assert.Equal(littleEndian(second, offset, width), Convert.ToInt64(typeof(TimedData).GetProperty(field).GetValue(entry)));
            // getBytes must return exactly the bytes that were read.
            Assert.Equal(second, entry.getBytes());
            Assert.Equal(new byte[size], file.getAllEntries().First().getBytes());
        }

        /// <summary>
        /// For EA02 to EA05, header version 0x200 moves the field, for example EA05 from 360 to
        /// 488. EA01 and EA41 keep offset 32.
        /// </summary>
        [Theory]
        [InlineData("EA01", 0x100, 34, 32, "ModbusmbSecurity_readCode")]
        [InlineData("EA41", 0x100, 34, 32, "ModbusmbSecurity_readCode")]
        [InlineData("EA02", 0x100, 486, 357, "GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable")]
        [InlineData("EA02", 0x200, 486, 485, "GP_RC1_alrConfig_Public_phaseVoltageConnectionErrorBit_relayEnable")]
        [InlineData("EA03", 0x100, 505, 376, "GP_forDisk_Conf_Pulse_In_Bits")]
        [InlineData("EA03", 0x200, 505, 504, "GP_forDisk_Conf_Pulse_In_Bits")]
        [InlineData("EA04", 0x100, 507, 378, "SayacAnlikSinyaller1_counterEnable")]
        [InlineData("EA04", 0x200, 507, 506, "SayacAnlikSinyaller1_counterEnable")]
        [InlineData("EA05", 0x100, 489, 360, "SayacAnlikSinyaller1_counterEnable")]
        [InlineData("EA05", 0x200, 489, 488, "SayacAnlikSinyaller1_counterEnable")]
        public void confFilesReadTheLayoutOfTheirTypeAndHeaderVersion(string type, int version, int size, int offset, string field)
        {
            string dir = Card.newFolder();
            byte[] second = Card.record(size, offset, 7);
            if (size > 34)
                (version == 0x100 ? BitConverter.GetBytes(1.5f) : BitConverter.GetBytes(1.5)).CopyTo(second, 36);
            Card.writeFile(Path.Combine(dir, "conf.dat"), (ushort)version, new byte[size], second);

            IConfFile file = ConfFileFactory.readConfFile(type, dir);

            Assert.Equal(2, file.getRecordCount());
            Assert.True(file.hasEntryAt(1));
            // Index 2 is one past the two records, so it reports false.
            Assert.False(file.hasEntryAt(2));
            ConfData entry = file.getEntryAt(1);
            Assert.Equal(7, Convert.ToInt32(typeof(ConfData).GetProperty(field).GetValue(entry)));
            Assert.Equal(7, Convert.ToInt32(typeof(ConfData).GetProperty(field).GetValue(file.getAllEntries().Last())));
            if (size > 34)
                Assert.Equal(1.5, version == 0x100 ? entry.GP_RC0_alrConfig_Phase_overVoltageBit_value : entry.GP_RC0_alrConfig_Phase_overVoltageBit_value_double);
            // every read has closed the file again
            File.Open(Path.Combine(dir, "conf.dat"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Fact]
        public void confA01AndConfA02ReadTheirLastPhase()
        {
            string dir = Card.newFolder();
            // Offset 308 is the last four bytes of a 312-byte record, and the value 9 reads back
            // as a uint.
            Card.writeFile(Path.Combine(dir, "confa01.dat"), 0x100, Card.record(312, 308, 9));
            Card.writeFile(Path.Combine(dir, "confa02.dat"), 0x100, Card.record(312, 308, 8), new byte[312]);

            ConfA01File a01 = ConfFileFactory.readConfA01File("EA05", dir);
            ConfA02File a02 = ConfFileFactory.readConfA02File("EA05", dir);

            Assert.Equal(9u, a01.getAllEntries().Single().GP_analogNo0_analogConfigPhase37_Undervalue);
            Assert.Equal(2, a02.getRecordCount());
            // The value 8 sits in the first A02 record. The second record is all zero.
            Assert.Equal(8u, a02.getEntryAt(0).GP_analogNo1_analogConfigPhase37_Undervalue);
        }

        [Fact]
        public void everyFactoryRefusesAnUnsupportedType()
        {
            string dir = Card.newFolder();

            Assert.Throws<Exception>(() => ConfFileFactory.readConfFile("EA99", dir));
            // EA02 has no A01, A02 or last demand file reader.
            Assert.Throws<Exception>(() => ConfFileFactory.readConfA01File("EA02", dir));
            Assert.Throws<Exception>(() => ConfFileFactory.readConfA02File("EA02", dir));
            Assert.Throws<Exception>(() => LastDemandFileFactory.readLastDemandFile("EA02", dir));
            // The lower-case type is refused, so types are matched case by case.
            Assert.Throws<Exception>(() => T1FileFactory.createT1File("ea05", dir));
        }

        [Fact]
        public void lastDemandAndGraphicFilesAreRead()
        {
            string dir = Card.newFolder();
            // Offset 154 is the last four bytes of a 158-byte record.
            Card.writeFile(Path.Combine(dir, "ld"), 0x100, Card.record(158, 154, BitConverter.GetBytes(12.5f)));
            Card.writeFile(Path.Combine(dir, "gr"), 0x100, new byte[] { 4, 1, 9 });

            LastDemandData demand = LastDemandFileFactory.readLastDemandFile("EA05", dir).getAllEntries().Single();
            GraphicFile graphic = GraphicFileFactory.readGraphicFile(dir, "gr");

            Assert.Equal(12.5f, demand.PublicDemand_lastDemands_SumAppearedPowerDemandCol);
            Assert.Equal(1, graphic.getRecordCount());
            // The first two bytes, 4 and 1, read little-endian give 0x0104, which is 260. The
            // leftover byte 9 does not make a second record.
            Assert.Equal(260, graphic.getEntryAt(0).GraphicsPointData);
        }

        [Fact]
        public void recordNamesAreDecodedForThePublicAndThePhaseCodes()
        {
            string dir = Card.newFolder();
            // A single code byte, at offset 10 of each demand peak record and offset 14 of each
            // alarm record, yields several of the decoded strings at once.
            Card.writeFile(Path.Combine(dir, "dp"), 0x100, Card.record(11, 10, 0x24), Card.record(11, 10, 0x8B));
            Card.writeFile(Path.Combine(dir, "alr"), 0x100, Card.record(16, 14, 0x24), Card.record(16, 14, 0x9B));
            Card.writeFile(Path.Combine(dir, "pls"), 0x100, Card.record(7, 6, 0xC3), Card.record(7, 6, 0x01));

            DemandPeakData[] peaks = DemandPeakFactory.readDemandPeakFile(dir).getAllEntries().ToArray();
            Assert.Equal(new[] { "Voltage L3L1 Demand Peak", "public alarm", "min deger" },
                new[] { peaks[0].FazDemandName, peaks[0].FazSirasi, peaks[0].DataTip });
            Assert.Equal(new[] { "cTHD Demand Peak", "faz 3", "peak deger" },
                new[] { peaks[1].FazDemandName, peaks[1].FazSirasi, peaks[1].DataTip });

            AlarmData[] alarms = AlarmFileFactory.readAlarmFile(dir).getAllEntries().ToArray();
            Assert.Equal(new[] { "Over Notr Current", "public alarm", "float", "alarm onceden olusmustur" },
                new[] { alarms[0].AlarmName, alarms[0].FazSirasi, alarms[0].DataTip, alarms[0].AlarmInOut });
            Assert.Equal(new[] { "Phase Alarm Number", "faz 3 alarm", "byte", "alarm yeni olusmustur" },
                new[] { alarms[1].AlarmName, alarms[1].FazSirasi, alarms[1].DataTip, alarms[1].AlarmInOut });

            PulseFile pulses = PulseFileFactory.readPulseFile(dir);
            // The single byte at offset 6 of each pulse record carries the pulse type, the in/out
            // status and the input order together.
            PulseData evnt = pulses.getEntryAt(0), generator = pulses.getEntryAt(1);
            Assert.Equal(PulseData.PulseType.EVENT, evnt.getPulseType());
            Assert.Equal(PulseData.InOutStatus.ALARM_GENERATOR_IN, evnt.getInOutStatus());
            Assert.Equal(3, evnt.getInputOrder());
            Assert.Equal(PulseData.PulseType.GENERATOR, generator.getPulseType());
            Assert.Equal(PulseData.InOutStatus.ALARM_GENERATOR_OUT, generator.getInOutStatus());
        }
    }
}
