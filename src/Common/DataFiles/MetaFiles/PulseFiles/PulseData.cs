/*
 * Holds one pulse record as six date and time bytes plus an Info byte whose bit fields are decoded
 * on each call. Bit 7 selects generator or event, bit 6 selects the alarm generator in or out
 * state, and the low four bits give an input order. Bits 4 and 5 are not read here.
 */
namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles{
    public class PulseData{
        public enum InOutStatus{ALARM_GENERATOR_OUT, ALARM_GENERATOR_IN};
        public enum PulseType{GENERATOR, EVENT};

        public byte Yil{get; set;}
        public byte Ay{get; set;}
        public byte Gun{get; set;}
        public byte Saat{get; set;}
        public byte Dakika{get; set;}
        public byte Saniye{get; set;}
        public byte Info{get; set;}
        
        public PulseType getPulseType(){
            int pulseTypeBit = (Info >> 7) & 1;
            if(pulseTypeBit == 0){
                return PulseType.GENERATOR;
            }
            
            return PulseType.EVENT;
        }
        
        public InOutStatus getInOutStatus(){
            int inOutBit = (Info >> 6) & 1;
            if(inOutBit == 0){
                return InOutStatus.ALARM_GENERATOR_OUT;
            } 
            
            return InOutStatus.ALARM_GENERATOR_IN;
        }
        
        public int getInputOrder(){
            // The mask keeps bits 0 to 3, so the result is always 0 to 15. For example, Info 0xC5
            // gives EVENT, ALARM_GENERATOR_IN and input order 5.
            int inputOrder = Info & 0x0F;
            return inputOrder;
        }
    }
}
