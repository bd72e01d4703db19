/*
 * Decodes a binary file of 11-byte demand peak records that follow a 50-byte header. Each record
 * holds six date and time bytes, a float value and an info byte. The bit fields of the info byte
 * become text labels for the data type, the phase order and the demand quantity. getAllEntries
 * reads every record through one reader, seeking to each computed offset. getEntryAt opens a new
 * reader positioned at a single record. Both paths end in readEntry, which fills the record
 * through readData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.Utils;
namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak
{
    public class DemandPeakFile : BaseDataFile
    {                
        /// <summary>
        /// The file is kept as a FileInfo and reopened on every read, so the length and record
        /// count reflect the file as it is at call time.
        /// </summary>
        private FileInfo file;

        public DemandPeakFile(String path) 
        {
            if (path == null)
            {
                throw new Exception("Failed creating demand peak file. Invalid path.");
            }
            this.file = new FileInfo(path);
        }

        protected FileInfo getFile()
        {
            return this.file;
        }

        public IEnumerable<DemandPeakData> getAllEntries()
        {
            List<DemandPeakData> dpEntries = new List<DemandPeakData>();
            // One reader serves the whole loop, and the finally block closes it even if a record
            // fails. The loop condition recomputes the record count from the file length on each
            // pass.
            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                for (int i = 0; i < getRecordCount(); i++)
                {
                    long offset = calculateOffset(i);
                    // Each record seeks from the start of the file to its own offset, so a short
                    // read of one record cannot shift the position of the next.
                    DemandPeakData data = readEntryAtOffset(reader, offset);
                    dpEntries.Add(data);
                }
            }
            finally
            {
                reader.Close();
            }
            return dpEntries;
        }

        public DemandPeakData getEntryAt(int index)
        {
            long offset = calculateOffset(index);
            // The index is turned directly into an offset; hasEntryAt is the range check that
            // matches getRecordCount.
            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                DemandPeakData data = readEntry(reader);            
                return data;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            // True only for indexes from zero up to one less than the current record count.
            return index >= 0 && index < getRecordCount();
        }

        protected DemandPeakData readEntry(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading demand peak file entry. Invalid reader.");
            }
            DemandPeakData data = new DemandPeakData();
            // An EndOfStreamException is swallowed and the partly filled entry is returned. The
            // label fields are set only after DemandInfo is read, so a record cut short before
            // that point leaves them unset by this read. Other exceptions are reported to the user
            // and rethrown.
            try
            {
                readData(data,reader);                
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

        private DemandPeakData readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null)
            {
                throw new Exception("Failed reading entry at offset. Invalid reader.");
            }
            // Seeking from the beginning requires CanSeek; without it this throws instead of
            // reading from the wrong position.
            if (!reader.BaseStream.CanSeek)
            {
                throw new Exception("Failed reading entry at offset. Stream not seekable.");
            }
            reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            return readEntry(reader);
        }

        protected long calculateOffset(int index)
        {
            // Example: index 3 starts at 3*11+50 = 83.
            return index*11+50;
        }

        public int getRecordCount()
        {
            // Integer division drops a partial trailing record: a 100-byte file gives (100-50)/11
            // = 4. A file shorter than 50 bytes yields a count of zero or less, for example -3 for
            // 10 bytes. In that case getAllEntries returns an empty list and hasEntryAt is false
            // for every index.
            return (int)((this.getFile().Length-50)/11);
        }
 
        public void readData(DemandPeakData data, BinaryReader reader)
        {
            if (data == null)
            {
                throw new Exception("Failed reading demand peak file data. Invalid data.");
            }
            if (reader == null)
            {
                throw new Exception("Failed reading demand peak file data. Invalid reader.");
            }
            // The fields are read in on-disk order. The three label methods must run after
            // DemandInfo is read, because they decode it.
            data.Yıl = readByte(reader);            
            data.Ay = readByte(reader);            
            data.Gun = readByte(reader);            
            data.Saat = readByte(reader);            
            data.Dakika = readByte(reader);            
            data.Saniye = readByte(reader);            
            data.Floatvalue = readFloat(reader);            
            data.DemandInfo = readByte(reader);            
            data.FazDemandName = determineFazDemandName(data);
            data.FazSirasi = determineFazSirasiName(data);
            data.DataTip =determineDataTip(data);
        }

        private String determineDataTip(DemandPeakData data)
        {
            if (data == null)
            {
                throw new Exception("Failed reading demand peak file data type. Invalid data.");
            }
            byte demandInfo = data.DemandInfo;
            // Bits 2-3 of DemandInfo select the data type. For example, 0x25 (binary 0010 0101)
            // gives (0x25 & 12) >> 2 = 1, which is "min deger". Code 3 falls to the unknown label.
            int dataTipCode = (demandInfo & 12)>>2;
            String tip = "";
            switch (dataTipCode)
            {
                case 0:
                    tip = "max deger";
                    break;
                case 1:
                    tip = "min deger";
                    break;
                case 2:
                    tip = "peak deger";
                    break;
                default:
                    tip = "bilinmeyen data tip";
                    break;
            }
            return tip;
        }

        private String determineFazSirasiName(DemandPeakData data)
        {
            if (data == null)
            {
                throw new Exception("Failed reading demand peak file phase order name. Invalid data.");
            }
            byte demandInfo = data.DemandInfo;
            int fazSirasiKodu = getFazSirasiKodu(demandInfo);
            String fazSirasiAdi = "";
            switch (fazSirasiKodu)
            {
                case 0:
                    fazSirasiAdi = "public alarm";
                    break;
                case 1:
                    fazSirasiAdi = "faz 1";
                    break;
                case 2:
                    fazSirasiAdi = "faz 2";
                    break;
                case 3:
                    fazSirasiAdi = "faz 3";
                    break;
                default :
                    fazSirasiAdi = "bilinmeyen faz sirasi adi";
                    break;
            }
            return fazSirasiAdi;
        }

        private int getFazSirasiKodu(byte demandInfo)
        {
            // The low two bits form the phase order code, from 0 to 3; for 0x25 this is 1, which
            // gives "faz 1".
            return demandInfo & 3;
        }

        private string determineFazDemandName(DemandPeakData data)
        {
            if (data == null)
            {
                throw new Exception("Failed reading demand peak file phase demand name. Invalid data.");
            }
            byte demandInfo = data.DemandInfo;
            // The high nibble, from 0 to 15, is the demand code, and the table it is looked up in
            // depends on the phase order code. Code 0 selects the table of line-to-line, neutral
            // and total names, while codes 1 to 3 select the per-phase table. For 0x25 the nibble
            // is 2 and the phase code is 1, which gives "pActive Power Demand Peak".
            int fazDemandKodu = (demandInfo >> 4) & 15;
            int siraKodu = getFazSirasiKodu(demandInfo);
            if (siraKodu == 0)
            {
                return getFazDemandNameWhenFazSirasiZero(fazDemandKodu);                
            }
            else
            {
                return getFazDemandNameWhenFazSirasiNotZero(fazDemandKodu);
            }
        }

        private String getFazDemandNameWhenFazSirasiNotZero(int fazDemandKodu)
        {
            String fazDemandAdi = "";
            // Codes 9 to 15 have no per-phase name and get the unknown label.
            switch (fazDemandKodu)
            {
                case 0:
                    fazDemandAdi = "Voltage Demand Peak";
                    break;
                case 1:
                    fazDemandAdi = "Current Demand Peak";
                    break;
                case 2:
                    fazDemandAdi = "pActive Power Demand Peak";
                    break;
                case 3:
                    fazDemandAdi = "nActive Power Demand Peak";
                    break;
                case 4:
                    fazDemandAdi = "pReactive Power Demand Peak";
                    break;
                case 5:
                    fazDemandAdi = "nReactive Power Demand Peak";
                    break;
                case 6:
                    fazDemandAdi = "Appeared Power Demand Peak";
                    break;
                case 7:
                    fazDemandAdi = "vTHD Demand Peak";
                    break;
                case 8:
                    fazDemandAdi = "cTHD Demand Peak";
                    break;
                default:
                    fazDemandAdi = "bilinmeyen faz demand adi (faz demand kodu 0 degil)";
                    break;
            }
            return fazDemandAdi;
        }

        private String getFazDemandNameWhenFazSirasiZero(int fazDemandKodu)
        {
            String fazDemandAdi = "";
            // Codes 12 to 15 have no name in this table and get the unknown label.
            switch (fazDemandKodu)
            {
                case 0:
                    fazDemandAdi = "Voltage L1L2 Demand Peak";
                    break;
                case 1:
                    fazDemandAdi = "Voltage L2L3 Demand Peak";
                    break;
                case 2:
                    fazDemandAdi = "Voltage L3L1 Demand Peak";
                    break;
                case 3:
                    fazDemandAdi = "Notr Current Demand Peak";
                    break;
                case 4:
                    fazDemandAdi = "Total pActive Power Demand Peak";
                    break;
                case 5:
                    fazDemandAdi = "Total nActive Power Demand Peak";
                    break;
                case 6:
                    fazDemandAdi = "Total pReactive Power Demand Peak";
                    break;
                case 7:
                    fazDemandAdi = "Total nReactive Power Demand Peak";
                    break;
                case 8:
                    fazDemandAdi = "pSumReactive Power Demand Peak";
                    break;
                case 9:
                    fazDemandAdi = "nSumReactive Power Demand Peak";
                    break;
                case 10:
                    fazDemandAdi = "SumAppeared Power Demand Peak";
                    break;
                case 11:
                    fazDemandAdi = "Public Demand Number";
                    break;
                default:
                    fazDemandAdi = "bilinmeyen faz demand adi (faz demand kodu 0)";
                    break;
            }
            return fazDemandAdi;
        }
    }
}
