/*
 * Builds a LastDemandFile for the ld file inside a given folder, chosen by a device type name. A
 * null type or path throws, and only the exact string "EA05" is accepted. Any other DeviceType
 * name or string also throws. Valid input passes to a private overload that forms the file path.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand{

    public class LastDemandFileFactory{
        public enum DeviceType{EA01, EA02, EA03, EA04, EA05, EA41};
        
        public static LastDemandFile readLastDemandFile(string type, string path){
            if(type == null){
                throw new Exception("Failed creating LD file. Invalid type.");
            }
            
            if(path == null){
                throw new Exception("Failed creating LD file. Invalid path.");
            }
            
            if(type == DeviceType.EA05.ToString()){
                return readLastDemandFile(path);
            }
            
            throw new Exception("Failed retrieving ld.dat file. Unsupported device type!");            
        }
        
        private static LastDemandFile readLastDemandFile(string path){
            if(path == null){
                throw new Exception("Failed creating LD file. Invalid path.");
            }
            // The name is ld with no extension, joined with a backslash, so folder C:\x gives
            // C:\x\ld.
            string fileName = string.Format("{0}\\ld", path);
            return new LastDemandFile(fileName); 
        }
        
    }
}
