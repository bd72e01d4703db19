/*
 * Holds one timed measurement sample as a flat set of public properties: byte time fields, float
 * readings, ulong energy counters and ushort or byte status values. The T1File link carries
 * XmlIgnore, so XML serialization writes only the sample values. createTimedData ties a new
 * instance to its T1File, and getBytes hands the instance back to that T1File to be turned into
 * bytes.
 */
using System;
using SDCardProjectLibrary.Common.Utils;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    /// <summary>
    /// Serializable governs runtime binary serialization, which works on fields, so the T1File
    /// backing field is included there; XmlIgnore below affects only XmlSerializer.
    /// </summary>
    [Serializable()]
    public class TimedData
    {
        /// <summary>
        /// FileCreationTime and FileName are plain properties; nothing in this class sets them.
        /// </summary>
        public DateTime FileCreationTime { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// The date and time are split into single bytes, each limited to 0 to 255.
        /// </summary>
        public byte Month { get; set; }
        public byte Year { get; set; }
        public byte Hour { get; set; }
        public byte Day { get; set; }
        public byte Second { get; set; }
        public byte Minute { get; set; }

        /// <summary>
        /// Readings in this block are floats except CTRF and SistemFazlarAkimlar, which are ushort.
        /// </summary>
        public float VTRF { get; set; }
        public ushort CTRF { get; set; }
        public float Frekans { get; set; }
        public ushort SistemFazlarAkimlar { get; set; }

        /// <summary>
        /// Per-phase values come in sets numbered 1 to 3, several of them followed by one combined
        /// or total value.
        /// </summary>
        public float Faz1DisplayGerilim { get; set; }
        public float Faz2DisplayGerilim { get; set; }
        public float Faz3DisplayGerilim { get; set; }

        public float DisplayPPVoltage1 { get; set; }
        public float DisplayPPVoltage2 { get; set; }
        public float DisplayPPVoltage3 { get; set; }

        public float VoltajDengesizligi { get; set; }

        public float Faz1DisplayAkim { get; set; }
        public float Faz2DisplayAkim { get; set; }
        public float Faz3DisplayAkim { get; set; }

        public float DisplayPPCurrent1 { get; set; }
        public float DisplayPPCurrent2 { get; set; }
        public float DisplayPPCurrent3 { get; set; }

        public float CurrentUnbalanceDisplayValue { get; set; }
        public float NotrCurrentSum { get; set; }

        public ushort CihazCalismaBilgisi { get; set; }

        public float DisplayAktifGuc1 { get; set; }
        public float DisplayAktifGuc2 { get; set; }
        public float DisplayAktifGuc3 { get; set; }

        public float DisplayReaktifguc1 { get; set; }
        public float DisplayReaktifguc2 { get; set; }
        public float DisplayReaktifguc3 { get; set; }

        public float DisGorunenGuc1 { get; set; }
        public float DisGorunenGuc2 { get; set; }
        public float DisGorunenGuc3 { get; set; }

        public float Faz1cosfi { get; set; }
        public float Faz2cosfi { get; set; }
        public float Faz3cosfi { get; set; }

        public float BileskeCosfiValue { get; set; }

        public float DisplayPowerFactor1 { get; set; }
        public float DisplayPowerFactor2 { get; set; }
        public float DisplayPowerFactor3 { get; set; }

        public float BileskePowerFactor { get; set; }

        public float TotalActivePower { get; set; }

        public float TotalPReactivePower { get; set; }
        public float TotalNReactivePower { get; set; }

        public float BileskeReactivePower { get; set; }

        public float BileskeAppearedPower { get; set; }

        /// <summary>
        /// The energy values from here on are ulong counters; EnerjiAaymaSuresi is a uint.
        /// </summary>
        public uint EnerjiAaymaSuresi { get; set; }

        public ulong ToplamPozitifAktifEnergy { get; set; }
        public ulong ToplamPozitifReaktifInduktifEnergy { get; set; }
        public ulong ToplamPozitifReaktifKapasitifEnergy { get; set; }

        public ulong Faz1PozitifAktifEnergy { get; set; }
        public ulong Faz2PozitifAktifEnergy { get; set; }
        public ulong Faz3PozitifAktifEnergy { get; set; }

        public ulong Faz1PozitifReaktifInduktifEnergy { get; set; }
        public ulong Faz2PozitifReaktifInduktifEnergy { get; set; }
        public ulong Faz3PozitifReaktifInduktifEnergy { get; set; }

        public ulong Faz1PozitifReaktifKapasitifEnergy { get; set; }
        public ulong Faz2PozitifReaktifKapasitifEnergy { get; set; }
        public ulong Faz3PozitifReaktifKapasitifEnergy { get; set; }

        public ulong TotalPozitiveActiveEnergy { get; set; }
        public ulong TotalPozitifReaktifInduktifEnergy { get; set; }
        public ulong TotalPozitifReaktifKapasitifEnergy { get; set; }

        public ulong ToplamNegatifAktifEnergy { get; set; }
        public ulong ToplamNegatifReaktifIndüktifEnergy { get; set; }
        public ulong ToplamNegatifReaktifKapasitifEnergy { get; set; }

        public ulong NegatifAktifEnergyFaz1 { get; set; }
        public ulong NegatifAktifEnergyFaz2 { get; set; }
        public ulong NegatifAktifEnergyFaz3 { get; set; }

        public ulong Faz1NegatifReaktifInduktifEnergy { get; set; }
        public ulong Faz2NegatifReaktifInduktifEnergy { get; set; }
        public ulong Faz3NegatifReaktifInduktifEnergy { get; set; }

        public ulong Faz1NegatifReaktifKapasitifEnergy { get; set; }
        public ulong Faz2NegatifReaktifKapasitifEnergy { get; set; }
        public ulong Faz3NegatifReaktifKapasitifEnergy { get; set; }

        public ulong WattSntoplamNegatifAktifEnergy { get; set; }
        public ulong WattSntoplamNegatifReaktifInduktifEnergy { get; set; }
        public ulong WattSntoplamNegatifReaktifKapasitifEnergy { get; set; }

        public ulong TotalVASecAppearedEnerji { get; set; }

        public ulong ReaktifGorunenEnergyFaz1 { get; set; }
        public ulong ReaktifGorunenEnergyFaz2 { get; set; }
        public ulong ReaktifGorunenEnergyFaz3 { get; set; }

        public ulong UnlockedImpActifEnergy { get; set; }
        public ulong UnlockedExpActifEnergy { get; set; }
        public ulong UnlockedqReaktifEnergy { get; set; }
        public ulong UnlockedeksiqReaktifEnergy { get; set; }
        public ulong UnlockedbileskeGorunenEnergy { get; set; }

        /// <summary>
        /// The relay fields are single bytes and the alarm fields that follow are ushort, so each
        /// alarm field holds 16 bits.
        /// </summary>
        public byte RelayPozition { get; set; }
        public byte RelayAccesses { get; set; }
        public byte RelayAlarms { get; set; }
        public byte RelayRealTimePositions { get; set; }

        public ushort PublicAlarmsalarmRelayEnableBits { get; set; }
        public ushort PhaseAlarmsalarmRelayEnableBits { get; set; }
        public ushort PublicAlarmsAlarmBits { get; set; }
        public ushort FazAlarms0_alarmBits { get; set; }
        public ushort FazAlarms1_alarmBits { get; set; }
        public ushort FazAlarms2_alarmBits { get; set; }

        public ushort RelayAlarms1_publicAlarms_alarmRelayEnableBit { get; set; }
        public ushort RelayAlarms1_publicAlarms0_alarmRelayEnableBit { get; set; }
        public ushort RelayAlarms1_publicAlarms_alarmBits { get; set; }
        public ushort RelayAlarms1_publicAlarm0_alarmBits { get; set; }
        public ushort RelayAlarms1_publicAlarm1_alarmBits { get; set; }
        public ushort RelayAlarms1_publicAlarm2_alarmBits { get; set; }

        public byte Pin_OR_GinControl_genaratorInputs { get; set; }
        public byte Pin_OR_GinControl_alarmInputs { get; set; }

        /// <summary>
        /// The import and export values for T1, T2 and T3 and the two reactive totals are ulong
        /// like the energy counters above.
        /// </summary>
        public ulong ImportT1 { get; set; }
        public ulong ImportT2 { get; set; }
        public ulong ImportT3 { get; set; }

        public ulong ExportT1 { get; set; }
        public ulong ExportT2 { get; set; }
        public ulong ExportT3 { get; set; }

        public ulong PositiveReactiveT1T2T3total { get; set; }
        public ulong NegativeReactiveT1T2T3total { get; set; }

        /// <summary>
        /// The two counters close the sample and are uint, the same width as EnerjiAaymaSuresi.
        /// </summary>
        public uint SayacAnlikSinyaller0_low2HighCounter { get; set; }
        public uint SayacAnlikSinyaller1_low2HighCounter { get; set; }


        #region File Operations

        /// <summary>
        /// A TimedData read back from XML therefore has no T1File until one is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public T1File T1File { get; set; }

        /// <summary>
        /// An instance made with new instead of this method starts with T1File null.
        /// </summary>
        public static TimedData createTimedData(T1File t1File)
        {
            TimedData result = new TimedData();
            result.T1File = t1File;
            return result;
        }

        /// <summary>
        /// Conversion to bytes lives in T1File, not here; with T1File unset this call throws
        /// NullReferenceException.
        /// </summary>
        public byte[] getBytes()
        {
            return T1File.getBytes(this);
        }

        #endregion

    }
}
