/*
 * Reads and writes fixed-length records of a T1 data file, mapping each record field by field onto
 * a TimedData object. Records start 50 bytes into the file and are 406 bytes apart, so
 * calculateOffset turns a record index into a file position through getSize. readEntry creates a
 * TimedData for this file and fills it through readData, while getBytes serialises the same fields
 * back in the same order, so those two methods must stay in step. EA02T1File and EA03T1File extend
 * this layout by appending their own fields after the ones handled here.
 */
using SDCardProjectLibrary.Common.DataFiles;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    /// <summary>
    /// Base layout of the EA record family: the derived file classes run this class's readEntry and
    /// getBytes first and then handle their own trailing fields, so any change to the order or
    /// width of a field here shifts every field they read or write.
    /// </summary>
    public class EA01T1File : T1File
    {
        /// <summary>
        /// Hands the path and its T1IndexFile to T1File unchanged; this class keeps no fields of
        /// its own, so all file state lives in the base class.
        /// </summary>
        public EA01T1File(string path, T1IndexFile indexFile)
            : base(path, indexFile)
        {
        }

        /// <summary>
        /// Maps a record index to a byte position in the file: index 0 maps to 50, and each later
        /// record follows the previous one directly with no gap.
        /// </summary>
        protected override long calculateOffset(int index)
        {
            // getSize is virtual, so when this runs for a derived instance it uses that class's
            // record size; here index 3 gives 3 * 406 + 50 = 1268. Because getSize returns long,
            // the product is computed in long and large indexes do not overflow int.
            return index * getSize() + 50L;
        }

        /// <summary>
        /// Length in bytes of one record in this layout; the derived classes return larger values
        /// because their records carry extra fields after these.
        /// </summary>
        protected override long getSize()
        {
            return 406L;
        }

        /// <summary>
        /// Builds one TimedData from the reader's current position; this method does not seek, so
        /// the caller must have placed the reader at the start of a record.
        /// </summary>
        protected override TimedData readEntry(BinaryReader reader)
        {
            // The reader is checked before any object is created, so a null reader throws and
            // nothing is returned.
            if(reader == null)
            {
                throw new Exception("Failed reading ea01 t1 file entry. Invalid reader.");
            }

            // this is passed rather than a fixed type, so when a derived class calls into this
            // method the new object is created for the derived instance.
            TimedData data = TimedData.createTimedData(this);

            // readData here binds to this class's public method even on a derived instance,
            // because the derived readData methods are private and do not override it.
            try{
                // A record cut short by the end of the stream is not treated as an error: the
                // EndOfStreamException is swallowed and the partly filled object is returned, with
                // unread fields left as createTimedData set them.
                readData(data, reader);
            }catch(EndOfStreamException)
            {
                //  do nothing
            }catch(Exception err)
            {
                // Any other failure is reported to the user and then rethrown with throw;, which
                // keeps the original stack trace, so callers still receive the exception.
                Utils.Logging.informUser(err);
                throw;
            }

            // Returned even when the stream ended partway through the record.
            return data;
        }

        /// <summary>
        /// Reads this layout's fields into data in file order, starting at the reader's current
        /// position. It is public and can be called on its own, which is why it repeats the null
        /// checks. Each read helper must consume exactly the width stored in the file; one wrong
        /// width shifts every field after it.
        /// </summary>
        public void readData(TimedData data, BinaryReader reader)
        {
            if(data == null)
            {
                throw new Exception("Failed reading ea01 t1 file data. Invalid data.");
            }

            if(reader == null)
            {
                throw new Exception("Failed reading ea01 t1 file data. Invalid reader.");
            }

            // The timestamp is stored as month, year, hour, day, second, minute rather than in
            // calendar order; getBytes writes it in this same order.
            data.Month = readByte(reader);
            data.Year = readByte(reader);
            data.Hour = readByte(reader);
            data.Day = readByte(reader);
            data.Second = readByte(reader);
            data.Minute = readByte(reader);
            // VTRF uses readFloat while CTRF right after it uses readUInt16, so the value type
            // changes from field to field and each helper call is part of the record format.
            data.VTRF = readFloat(reader);
            data.CTRF = readUInt16(reader);
            data.Frekans = readFloat(reader);
            data.SistemFazlarAkimlar = readUInt16(reader);
            data.Faz1DisplayGerilim = readFloat(reader);
            data.Faz2DisplayGerilim = readFloat(reader);
            data.Faz3DisplayGerilim = readFloat(reader);
            data.DisplayPPVoltage1 = readFloat(reader);
            data.DisplayPPVoltage2 = readFloat(reader);
            data.DisplayPPVoltage3 = readFloat(reader);
            data.VoltajDengesizligi = readFloat(reader);
            data.Faz1DisplayAkim = readFloat(reader);
            data.Faz2DisplayAkim = readFloat(reader);
            data.Faz3DisplayAkim = readFloat(reader);
            data.DisplayPPCurrent1 = readFloat(reader);
            data.DisplayPPCurrent2 = readFloat(reader);
            data.DisplayPPCurrent3 = readFloat(reader);
            data.CurrentUnbalanceDisplayValue = readFloat(reader);
            data.NotrCurrentSum = readFloat(reader);
            data.CihazCalismaBilgisi = readUInt16(reader);
            data.DisplayAktifGuc1 = readFloat(reader);
            data.DisplayAktifGuc2 = readFloat(reader);
            data.DisplayAktifGuc3 = readFloat(reader);
            data.DisplayReaktifguc1 = readFloat(reader);
            data.DisplayReaktifguc2 = readFloat(reader);
            data.DisplayReaktifguc3 = readFloat(reader);
            data.DisGorunenGuc1 = readFloat(reader);
            data.DisGorunenGuc2 = readFloat(reader);
            data.DisGorunenGuc3 = readFloat(reader);
            data.Faz1cosfi = readFloat(reader);
            data.Faz2cosfi = readFloat(reader);
            data.Faz3cosfi = readFloat(reader);
            data.BileskeCosfiValue = readFloat(reader);
            data.DisplayPowerFactor1 = readFloat(reader);
            data.DisplayPowerFactor2 = readFloat(reader);
            data.DisplayPowerFactor3 = readFloat(reader);
            data.BileskePowerFactor = readFloat(reader);
            data.TotalActivePower = readFloat(reader);
            data.TotalPReactivePower = readFloat(reader);
            data.TotalNReactivePower = readFloat(reader);
            data.BileskeReactivePower = readFloat(reader);
            data.BileskeAppearedPower = readFloat(reader);
            // After this single readUInt32 value, every remaining field of the base record is read
            // with readUInt64.
            data.EnerjiAaymaSuresi = readUInt32(reader);
            data.ToplamPozitifAktifEnergy = readUInt64(reader);
            data.ToplamPozitifReaktifInduktifEnergy = readUInt64(reader);
            data.ToplamPozitifReaktifKapasitifEnergy = readUInt64(reader);
            data.Faz1PozitifAktifEnergy = readUInt64(reader);
            data.Faz2PozitifAktifEnergy = readUInt64(reader);
            data.Faz3PozitifAktifEnergy = readUInt64(reader);
            data.Faz1PozitifReaktifInduktifEnergy = readUInt64(reader);
            data.Faz2PozitifReaktifInduktifEnergy = readUInt64(reader);
            data.Faz3PozitifReaktifInduktifEnergy = readUInt64(reader);
            data.Faz1PozitifReaktifKapasitifEnergy = readUInt64(reader);
            data.Faz2PozitifReaktifKapasitifEnergy = readUInt64(reader);
            data.Faz3PozitifReaktifKapasitifEnergy = readUInt64(reader);
            data.TotalPozitiveActiveEnergy = readUInt64(reader);
            data.TotalPozitifReaktifInduktifEnergy = readUInt64(reader);
            data.TotalPozitifReaktifKapasitifEnergy = readUInt64(reader);
            data.ToplamNegatifAktifEnergy = readUInt64(reader);
            data.ToplamNegatifReaktifIndüktifEnergy = readUInt64(reader);
            data.ToplamNegatifReaktifKapasitifEnergy = readUInt64(reader);
            data.NegatifAktifEnergyFaz1 = readUInt64(reader);
            data.NegatifAktifEnergyFaz2 = readUInt64(reader);
            data.NegatifAktifEnergyFaz3 = readUInt64(reader);
            data.Faz1NegatifReaktifInduktifEnergy = readUInt64(reader);
            data.Faz2NegatifReaktifInduktifEnergy = readUInt64(reader);
            data.Faz3NegatifReaktifInduktifEnergy = readUInt64(reader);
            data.Faz1NegatifReaktifKapasitifEnergy = readUInt64(reader);
            data.Faz2NegatifReaktifKapasitifEnergy = readUInt64(reader);
            data.Faz3NegatifReaktifKapasitifEnergy = readUInt64(reader);
            data.WattSntoplamNegatifAktifEnergy = readUInt64(reader);
            data.WattSntoplamNegatifReaktifInduktifEnergy = readUInt64(reader);
            data.WattSntoplamNegatifReaktifKapasitifEnergy = readUInt64(reader);
            data.TotalVASecAppearedEnerji = readUInt64(reader);
            data.ReaktifGorunenEnergyFaz1 = readUInt64(reader);
            data.ReaktifGorunenEnergyFaz2 = readUInt64(reader);
            data.ReaktifGorunenEnergyFaz3 = readUInt64(reader);
            data.UnlockedImpActifEnergy = readUInt64(reader);
            data.UnlockedExpActifEnergy = readUInt64(reader);
            data.UnlockedqReaktifEnergy = readUInt64(reader);
            data.UnlockedeksiqReaktifEnergy = readUInt64(reader);
            // Last field of the base record; in EA02T1File the relay fields are read straight
            // after this one from the same stream position.
            data.UnlockedbileskeGorunenEnergy = readUInt64(reader);
        }

        /// <summary>
        /// Writes the fields in exactly the order readData reads them, so a record produced here
        /// can be read back by readData. Derived classes call this first and append their own
        /// bytes, producing the longer records their getSize describes.
        /// </summary>
        public override byte[] getBytes(TimedData data)
        {
            // A null object throws before any bytes are produced, so no partial array is ever
            // returned.
            if(data == null)
            {
                throw new Exception("Failed getting bytes from ea01. Invalid timed data object.");
            }

            // The result grows as each field's bytes are appended and is copied to an array only
            // once all fields have been added.
            List<byte> result = new List<byte>();
            // Same month, year, hour, day, second, minute order as readData.
            result.AddRange(toBytes(data.Month));
            result.AddRange(toBytes(data.Year));
            result.AddRange(toBytes(data.Hour));
            result.AddRange(toBytes(data.Day));
            result.AddRange(toBytes(data.Second));
            result.AddRange(toBytes(data.Minute));
            result.AddRange(toBytes(data.VTRF));
            result.AddRange(toBytes(data.CTRF));
            result.AddRange(toBytes(data.Frekans));
            result.AddRange(toBytes(data.SistemFazlarAkimlar));
            result.AddRange(toBytes(data.Faz1DisplayGerilim));
            result.AddRange(toBytes(data.Faz2DisplayGerilim));
            result.AddRange(toBytes(data.Faz3DisplayGerilim));
            result.AddRange(toBytes(data.DisplayPPVoltage1));
            result.AddRange(toBytes(data.DisplayPPVoltage2));
            result.AddRange(toBytes(data.DisplayPPVoltage3));
            result.AddRange(toBytes(data.VoltajDengesizligi));
            result.AddRange(toBytes(data.Faz1DisplayAkim));
            result.AddRange(toBytes(data.Faz2DisplayAkim));
            result.AddRange(toBytes(data.Faz3DisplayAkim));
            result.AddRange(toBytes(data.DisplayPPCurrent1));
            result.AddRange(toBytes(data.DisplayPPCurrent2));
            result.AddRange(toBytes(data.DisplayPPCurrent3));
            result.AddRange(toBytes(data.CurrentUnbalanceDisplayValue));
            result.AddRange(toBytes(data.NotrCurrentSum));
            result.AddRange(toBytes(data.CihazCalismaBilgisi));
            result.AddRange(toBytes(data.DisplayAktifGuc1));
            result.AddRange(toBytes(data.DisplayAktifGuc2));
            result.AddRange(toBytes(data.DisplayAktifGuc3));
            result.AddRange(toBytes(data.DisplayReaktifguc1));
            result.AddRange(toBytes(data.DisplayReaktifguc2));
            result.AddRange(toBytes(data.DisplayReaktifguc3));
            result.AddRange(toBytes(data.DisGorunenGuc1));
            result.AddRange(toBytes(data.DisGorunenGuc2));
            result.AddRange(toBytes(data.DisGorunenGuc3));
            result.AddRange(toBytes(data.Faz1cosfi));
            result.AddRange(toBytes(data.Faz2cosfi));
            result.AddRange(toBytes(data.Faz3cosfi));
            result.AddRange(toBytes(data.BileskeCosfiValue));
            result.AddRange(toBytes(data.DisplayPowerFactor1));
            result.AddRange(toBytes(data.DisplayPowerFactor2));
            result.AddRange(toBytes(data.DisplayPowerFactor3));
            result.AddRange(toBytes(data.BileskePowerFactor));
            result.AddRange(toBytes(data.TotalActivePower));
            result.AddRange(toBytes(data.TotalPReactivePower));
            result.AddRange(toBytes(data.TotalNReactivePower));
            result.AddRange(toBytes(data.BileskeReactivePower));
            result.AddRange(toBytes(data.BileskeAppearedPower));
            result.AddRange(toBytes(data.EnerjiAaymaSuresi));
            result.AddRange(toBytes(data.ToplamPozitifAktifEnergy));
            result.AddRange(toBytes(data.ToplamPozitifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.ToplamPozitifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.Faz1PozitifAktifEnergy));
            result.AddRange(toBytes(data.Faz2PozitifAktifEnergy));
            result.AddRange(toBytes(data.Faz3PozitifAktifEnergy));
            result.AddRange(toBytes(data.Faz1PozitifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.Faz2PozitifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.Faz3PozitifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.Faz1PozitifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.Faz2PozitifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.Faz3PozitifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.TotalPozitiveActiveEnergy));
            result.AddRange(toBytes(data.TotalPozitifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.TotalPozitifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.ToplamNegatifAktifEnergy));
            result.AddRange(toBytes(data.ToplamNegatifReaktifIndüktifEnergy));
            result.AddRange(toBytes(data.ToplamNegatifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.NegatifAktifEnergyFaz1));
            result.AddRange(toBytes(data.NegatifAktifEnergyFaz2));
            result.AddRange(toBytes(data.NegatifAktifEnergyFaz3));
            result.AddRange(toBytes(data.Faz1NegatifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.Faz2NegatifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.Faz3NegatifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.Faz1NegatifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.Faz2NegatifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.Faz3NegatifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.WattSntoplamNegatifAktifEnergy));
            result.AddRange(toBytes(data.WattSntoplamNegatifReaktifInduktifEnergy));
            result.AddRange(toBytes(data.WattSntoplamNegatifReaktifKapasitifEnergy));
            result.AddRange(toBytes(data.TotalVASecAppearedEnerji));
            result.AddRange(toBytes(data.ReaktifGorunenEnergyFaz1));
            result.AddRange(toBytes(data.ReaktifGorunenEnergyFaz2));
            result.AddRange(toBytes(data.ReaktifGorunenEnergyFaz3));
            result.AddRange(toBytes(data.UnlockedImpActifEnergy));
            result.AddRange(toBytes(data.UnlockedExpActifEnergy));
            result.AddRange(toBytes(data.UnlockedqReaktifEnergy));
            result.AddRange(toBytes(data.UnlockedeksiqReaktifEnergy));
            result.AddRange(toBytes(data.UnlockedbileskeGorunenEnergy));

            // Fields are written one after another with no separator, just as readData reads them
            // back.
            return result.ToArray();
        }
    }
}
