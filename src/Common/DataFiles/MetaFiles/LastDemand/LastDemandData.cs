/*
 * LastDemandData is one record of a last-demand file: six byte-sized time parts, then 38 float
 * demand values. Those are nine for each of three phases and eleven shared ones.
 * LastDemandFile.readData fills the properties in a fixed sequence, so the layout on disk is set
 * there and not by the order of the declarations below.
 */
namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand
{
    public class LastDemandData
    {

        /// <summary>
        /// Each time part is kept as the raw stored byte; no conversion happens here, for example
        /// to a full year.
        /// </summary>
        public byte Yıl { get; set; }
        public byte Ay { get; set; }
        public byte Gun { get; set; }
        public byte Saat { get; set; }
        public byte Dakika { get; set; }
        public byte Saniye { get; set; }
        /// <summary>
        /// If readFloat takes four bytes per value, 6 bytes plus 38 × 4 = 152 bytes gives the
        /// 158-byte record size that LastDemandFile uses for offsets and for the record count.
        /// </summary>
        public float PH1_lastDemands_VoltageDemandCol { get; set; }
        public float PH1_lastDemands_CurrentDemandCol { get; set; }
        public float PH1_lastDemands_pActivePowerDemandCol { get; set; }
        public float PH1_lastDemands_nActivePowerDemandCol { get; set; }
        public float PH1_lastDemands_pReActivePowerDemandCol { get; set; }
        public float PH1_lastDemands_nReActivePowerDemandCol { get; set; }
        public float PH1_lastDemands_AppearedPowerDemandCol { get; set; }
        public float PH1_lastDemands_vTHDdemandCol { get; set; }
        public float PH1_lastDemands_cTHDdemandCol { get; set; }
        public float PH2_lastDemands_VoltageDemandCol { get; set; }
        public float PH2_lastDemands_CurrentDemandCol { get; set; }
        public float PH2_lastDemands_pActivePowerDemandCol { get; set; }
        public float PH2_lastDemands_nActivePowerDemandCol { get; set; }
        public float PH2_lastDemands_pReActivePowerDemandCol { get; set; }
        public float PH2_lastDemands_nReActivePowerDemandCol { get; set; }
        public float PH2_lastDemands_AppearedPowerDemandCol { get; set; }
        public float PH2_lastDemands_vTHDdemandCol { get; set; }
        public float PH2_lastDemands_cTHDdemandCol { get; set; }
        public float PH3_lastDemands_VoltageDemandCol { get; set; }
        public float PH3_lastDemands_CurrentDemandCol { get; set; }
        public float PH3_lastDemands_pActivePowerDemandCol { get; set; }
        public float PH3_lastDemands_nActivePowerDemandCol { get; set; }
        public float PH3_lastDemands_pReActivePowerDemandCol { get; set; }
        public float PH3_lastDemands_nReActivePowerDemandCol { get; set; }
        public float PH3_lastDemands_AppearedPowerDemandCol { get; set; }
        public float PH3_lastDemands_vTHDdemandCol { get; set; }
        public float PH3_lastDemands_cTHDdemandCol { get; set; }
        /// <summary>
        /// The eleven shared values come after all three phase blocks in the record.
        /// </summary>
        public float PublicDemand_lastDemands_VoltageL1L2DemandCol { get; set; }
        public float PublicDemand_lastDemands_VoltageL2L3DemandCol { get; set; }
        public float PublicDemand_lastDemands_VoltageL3L1DemandCol { get; set; }
        public float PublicDemand_lastDemands_NotrCurrentDemandCol { get; set; }
        public float PublicDemand_lastDemands_totalpActivePowerDemandCol { get; set; }
        public float PublicDemand_lastDemands_totalnActivePowerDemandCol { get; set; }
        public float PublicDemand_lastDemands_totalPReactivePowerDemandCol { get; set; }
        public float PublicDemand_lastDemands_totalNReactivePowerDemandCol { get; set; }
        public float PublicDemand_lastDemands_pSumReActivePowerDemandCol { get; set; }
        public float PublicDemand_lastDemands_nSumReActivePowerDemandCol { get; set; }
        public float PublicDemand_lastDemands_SumAppearedPowerDemandCol { get; set; }


        /// <summary>
        /// All properties start at zero. When readEntry stops at end of stream, every value not yet
        /// read keeps this zero, so a short last record comes back with a tail of zeros.
        /// </summary>
        public LastDemandData() { }
    }
}
