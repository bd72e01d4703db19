/*
 * Finds which of a device's target paths hold its archive folder and answers data queries by
 * asking one NorvavanDir per such folder. It also copies the files a DriveData reports as missing
 * into a target path's NORVAVAN tree, and tells an observer after each copy. The folder list is
 * built once in the constructor. Folders that appear later, including ones created by update, are
 * not queried until a new DeviceData is made. DriveData's missing-file search receives this
 * object, and the internal exists and sizeMatches checks answer per file across all known folders.
 */
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.RemovableDrives.CollectedData;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Devices.CollectedData{
    /// <summary>
    /// Holds one device's archive folders: every target path that contains NORVAVAN\&lt;device
    /// type&gt;\&lt;device ID&gt;. Each query concatenates the results from those folders in
    /// target-path order, with no sorting and no removal of duplicates.
    /// </summary>
    public class DeviceData{
        /// <summary>
        /// Set once in the constructor and never null afterwards; it supplies the target paths, the
        /// device type and the ID used in folder names.
        /// </summary>
        private Device device;
        /// <summary>
        /// Filled only by initialize. If no target path qualifies it stays empty, so every list
        /// query returns an empty list and the single-time getT1Entries throws.
        /// </summary>
        private List<NorvavanDir> norvavanDirs;
        
        /// <summary>
        /// The null check must come before initialize, which reads target paths, type and ID from
        /// device.
        /// </summary>
        public DeviceData(Device device){
            if(device == null){
                throw new Exception("Failed creating device data. Invalid device object.");
            }
            
            this.device = device;
            // Scans the file system right away, so a missing drive or folder only shrinks
            // norvavanDirs and is not reported as an error.
            initialize();
        }
        
        private void initialize(){
            norvavanDirs = new List<NorvavanDir>();
            DirectoryInfo directory;
            foreach(string name in device.getTargetPaths()){
                // Creating a DirectoryInfo does not touch the disk; the checks below do.
                directory = new DirectoryInfo(name);
                // The && means the NORVAVAN lookup runs first, so the deeper device-folder lookup
                // only runs on paths that have NORVAVAN. A path without both folders is dropped
                // silently and causes no error.
                if(hasNorvavanDirectory(directory) && hasDeviceBasedDirectory(directory)){
                    // Each NorvavanDir gets this object together with the same type and ID used in
                    // the folder checks, so queries and checks point at the same subfolder.
                    norvavanDirs.Add(new NorvavanDir(this, directory, device.getDeviceType(), device.getID()));
                }
            }
        }
        
        private bool hasDeviceBasedDirectory(DirectoryInfo directory){
            if(directory == null){
                throw new Exception("Failed checking if device based directory exists. Invalid directory.");
            }
            // Relative to the given directory, e.g. NORVAVAN\EA05\12 for type EA05 and ID 12.
            string deviceFolder = string.Format("NORVAVAN\\{0}\\{1}", device.getDeviceType(), device.getID());
            // Looks for the type folder first and, through the &&, only looks for the ID folder
            // when the type folder was found.
            return directory.GetDirectories(string.Format("NORVAVAN\\{0}", device.getDeviceType())).Length > 0
                && directory.GetDirectories(deviceFolder).Length > 0;
        }
        
        private bool hasNorvavanDirectory(DirectoryInfo directory){
            if(directory == null){
                throw new Exception("Failed checking if device has norvavan directory. Invalid directory.");
            }
            // Exists is checked first because GetDirectories on a path that does not exist throws
            // instead of returning an empty array.
            return directory.Exists && directory.GetDirectories("NORVAVAN").Length > 0;
        }
        
        /// <summary>
        /// Copies into targetPath only those files the drive data reports as missing for this
        /// device. All three arguments must be non-null. targetPath is used as given and need not
        /// be one of the device's own target paths.
        /// </summary>
        public void update(DriveData driveData, string targetPath, IDeviceDataCopyObserver observer){
            if(driveData == null){
                throw new Exception("Failed updating device data with the drive data. Invalid drive data object.");
            }
            
            if(targetPath == null){
                throw new Exception("Failed updating device data with the drive data. Invalid target path.");
            }
            
            if(observer == null){
                throw new Exception("Failed updating device data with the drive data. Invalid observer.");
            }
            
            // Passes this object so the missing-file search can compare drive files against the
            // folders found in initialize.
            List<DataFile> missingFiles = driveData.findMissingfiles(this);
            update(missingFiles, targetPath, observer);
        }
        
        private void printMissingFiles(List<DataFile> missingFiles){
            if(missingFiles == null){
                throw new Exception("Failed printing missing files. Invalid missing files list.");
            }
            Console.WriteLine(string.Format("Missing file count: {0}.", missingFiles.Count));
            foreach(DataFile dataFile in missingFiles){
                Console.WriteLine(string.Format("\t* {0}", dataFile.getFile().FullName));
            }
        }
        
        /// <summary>
        /// Copies the files in list order and notifies the observer after each copy. An empty list
        /// copies nothing and sends no notifications. If a copy throws, the loop stops, files
        /// already copied stay in place, and the observer hears nothing about the failed file.
        /// </summary>
        private void update(List<DataFile> missingFiles, string targetPath, IDeviceDataCopyObserver observer){
            if(missingFiles == null){
                throw new Exception("Failed updating device data form missing files. Invalid missing files list.");
            }
            
            if(targetPath == null){
                throw new Exception("Failed updating device data form missing files. Invalid target path.");
            }
            
            if(observer == null){
                throw new Exception("Failed updating device data form missing files. Invalid observer object.");
            }
            int completedCount = 0;
            foreach(DataFile dataFile in missingFiles){
                copyFileTo(dataFile, targetPath);
                // The pre-increment makes the count 1-based, so three files give calls with (3,
                // 1), (3, 2) and (3, 3). The last call always has both numbers equal.
                observer.fileCopied(dataFile.getFile(), missingFiles.Count, ++completedCount);
            }
        }
        
        private void copyFileTo(DataFile dataFile, string targetPath){
            if(dataFile == null){
                throw new Exception("Failed copying file to target. Invalid data file object.");
            }
            
            if(targetPath == null){
                throw new Exception("Failed copying file to target. Invalid target path.");
            }
            
            // The destination comes from the file's own type, ID and date, not from this object's
            // device.
            FileInfo fileInfo = new FileInfo(calculateDestinationFileName(dataFile, targetPath));
            // DirectoryInfo.Create also makes any missing parent folders, so a fresh target path
            // gets the whole NORVAVAN\type\ID\date chain in one call.
            if(!fileInfo.Directory.Exists){
                fileInfo.Directory.Create();
            }
            // Overwrite is on, so a file already at the destination, for example one with a
            // different size, is replaced rather than causing an exception.
            dataFile.getFile().CopyTo(fileInfo.FullName, true);                 
        }
        
        /// <summary>
        /// The layout is targetPath\NORVAVAN\type\ID\year\month\day, plus an hour folder for hour
        /// files, then the original file name. "00" pads each part to at least two digits. For
        /// example, year 14, month 3, day 9, hour 5, device EA05, ID 12 and file a.dat under D:\Arc
        /// give D:\Arc\NORVAVAN\EA05\12\14\03\09\05\a.dat.
        /// </summary>
        private string calculateDestinationFileName(DataFile dataFile, string targetPath){
            if(dataFile == null){
                throw new Exception("Failed calculating destination file name. Invalid data file object.");
            }
            
            if(targetPath == null){
                throw new Exception("Failed calculating destination file name. Invalid target path.");
            }
                        
            // Hour files get one folder level more than other files. Those are placed directly in
            // the day folder.
            if(dataFile.isHourFile()){
                return string.Format("{0}\\NORVAVAN\\{1}\\{2}\\{3:00}\\{4:00}\\{5:00}\\{6:00}\\{7}", 
                                     targetPath, 
                                     dataFile.getDeviceType(),
                                     dataFile.getID(),
                                     dataFile.getYear(),
                                     dataFile.getMonth(),
                                     dataFile.getDay(),
                                     dataFile.getHour(),
                                     dataFile.getFile().Name);
            }
            
            // With the values from the summary, a file that is not an hour file gives
            // D:\Arc\NORVAVAN\EA05\12\14\03\09\a.dat.
            return string.Format("{0}\\NORVAVAN\\{1}\\{2}\\{3:00}\\{4:00}\\{5:00}\\{6}", 
                                 targetPath, 
                                 dataFile.getDeviceType(),
                                 dataFile.getID(),
                                 dataFile.getYear(),
                                 dataFile.getMonth(),
                                 dataFile.getDay(),
                                 dataFile.getFile().Name);
        }
        
        /// <summary>
        /// Stops at the first folder that reports the file. With no folders the result is false, so
        /// every file counts as absent.
        /// </summary>
        internal bool exists(DataFile dataFile){
            if(dataFile == null){
                throw new Exception("Failed checking if file for date/time exists. Invalid data file object.");
            }
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                if(norvavanDirectory.exists(dataFile)){
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Checked separately from exists. A true result means some folder matched, which need not
        /// be the folder where exists found the file.
        /// </summary>
        internal bool sizeMatches(DataFile dataFile){
            if(dataFile == null){
                throw new Exception("Failed checking if file size for given date/time matches. Invalid data file object.");
            }
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                if(norvavanDirectory.sizeMatches(dataFile)){
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Only the first folder whose hasEntryAt is true is read, and later folders are ignored
        /// even if they also hold entries for dt. If no folder has an entry, including when there
        /// are no folders, this throws.
        /// </summary>
        public TimedData getT1Entries(DateTime dt){
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                if(norvavanDirectory.hasEntryAt(dt)){
                    return norvavanDirectory.getT1Entries(dt);
                }
            }
            throw new Exception(string.Format("Failed getting entry at {0}", dt));
        }
        
        /// <summary>
        /// begin equal to end passes the check. Unlike the single-time overload, this never throws
        /// when no folder has data; it returns an empty list.
        /// </summary>
        public IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting t1 entries. begin > end.");
            }
            
            List<TimedData> timedDatas = new List<TimedData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                timedDatas.AddRange(norvavanDirectory.getT1Entries(begin, end));
            }
            
            return timedDatas;
        }
        
        /// <summary>
        /// Rebuilds the whole configuration list for dt on every call and then indexes it. An index
        /// outside 0 to count minus 1 throws ArgumentOutOfRangeException. A loop up to
        /// getConfigEntryCount therefore reads every folder twice per item.
        /// </summary>
        public ConfData getConfigEntryAt(DateTime dt, int index){
            return getAllConfigEntries(dt)[index];
        }
        
        public List<ConfData> getAllConfigEntries(DateTime dt){
            // The copy gives the caller a list it can change without touching anything stored in
            // the folders.
            return new List<ConfData>(getConfEntries(dt));
        }
        
        /// <summary>
        /// Built from a fresh full read, so the count can change between calls if the folders
        /// change on disk.
        /// </summary>
        public int getConfigEntryCount(DateTime dt){
            return getAllConfigEntries(dt).Count;
        }
        
        /// <summary>
        /// Unfiltered: returns every configuration entry from every folder.
        /// </summary>
        public IEnumerable<ConfData> getConfEntries(){
            List<ConfData> confDatas = new List<ConfData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confDatas.AddRange(norvavanDirectory.getConfEntries());
            }
            
            return confDatas;
        }        
        
        /// <summary>
        /// The single-time overloads have no order check, since only one DateTime is given.
        /// </summary>
        public IEnumerable<ConfData> getConfEntries(DateTime dt){
            List<ConfData> confDatas = new List<ConfData>();
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confDatas.AddRange(norvavanDirectory.getConfEntries(dt));
            }
            return confDatas;            
        }
        
        /// <summary>
        /// Rejects a reversed range before any folder is read. Each folder applies the range
        /// itself.
        /// </summary>
        public IEnumerable<ConfData> getConfEntries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting conf entries. begin > end.");
            }
            List<ConfData> confDatas = new List<ConfData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confDatas.AddRange(norvavanDirectory.getConfEntries(begin, end));
            }
            
            return confDatas;
        }
        
        /// <summary>
        /// Same three-overload pattern as the configuration queries: all entries, entries for one
        /// time, and entries for a checked begin to end range.
        /// </summary>
        public IEnumerable<ConfA01Data> getConfA01Entries(){
            List<ConfA01Data> confA01Datas = new List<ConfA01Data>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confA01Datas.AddRange(norvavanDirectory.getConfA01Entries());
            }
            
            return confA01Datas;
        }
        
        public IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt){
            List<ConfA01Data> confA01Datas = new List<ConfA01Data>();
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confA01Datas.AddRange(norvavanDirectory.getConfA01Entries(dt));
            }
            return confA01Datas;            
        }
        
        /// <summary>
        /// The range check runs before the list is created, so a reversed range reads nothing.
        /// </summary>
        public IEnumerable<ConfA01Data> getConfA01Entries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting confa01 entries. begin > end.");
            }
            List<ConfA01Data> confA01Datas = new List<ConfA01Data>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confA01Datas.AddRange(norvavanDirectory.getConfA01Entries(begin, end));
            }
            
            return confA01Datas;
        }
        
        /// <summary>
        /// Follows the A01 pattern above for A02 configuration entries.
        /// </summary>
        public IEnumerable<ConfA02Data> getConfA02Entries(){
            List<ConfA02Data> confA02Datas = new List<ConfA02Data>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confA02Datas.AddRange(norvavanDirectory.getConfA02Entries());
            }
            
            return confA02Datas;
        }
        
        public IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt){
            List<ConfA02Data> confA02Datas = new List<ConfA02Data>();
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confA02Datas.AddRange(norvavanDirectory.getConfA02Entries(dt));
            }
            return confA02Datas;            
        }
        
        public IEnumerable<ConfA02Data> getConfA02Entries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting confa02 entries. begin > end.");
            }
            List<ConfA02Data> confA02Datas = new List<ConfA02Data>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                confA02Datas.AddRange(norvavanDirectory.getConfA02Entries(begin, end));
            }
            
            return confA02Datas;
        }
        
        /// <summary>
        /// Last demand entries are collected the same way from each folder's data; no device type
        /// check like the one in LastDemandFileFactory happens here.
        /// </summary>
        public IEnumerable<LastDemandData> getLastDemandEntries(){
            List<LastDemandData> lastDemandDatas = new List<LastDemandData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                lastDemandDatas.AddRange(norvavanDirectory.getLastDemandEntries());
            }
            
            return lastDemandDatas;
        }        
        
        public IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt){
            List<LastDemandData> lastDemandDatas = new List<LastDemandData>();
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                lastDemandDatas.AddRange(norvavanDirectory.getLastDemandEntries(dt));
            }
            return lastDemandDatas;            
        }
        
        /// <summary>
        /// A reversed range throws even when there are no folders to read.
        /// </summary>
        public IEnumerable<LastDemandData> getLastDemandEntries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting ld entries. begin > end.");
            }
            List<LastDemandData> lastDemandDatas = new List<LastDemandData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                lastDemandDatas.AddRange(norvavanDirectory.getLastDemandEntries(begin, end));
            }
            
            return lastDemandDatas;
        }
        
        /// <summary>
        /// Demand peak entries, with the same all, single-time and range forms.
        /// </summary>
        public IEnumerable<DemandPeakData> getDemandPeakEntries(){
            List<DemandPeakData> demandPeakDatas = new List<DemandPeakData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                demandPeakDatas.AddRange(norvavanDirectory.getDemandPeakEntries());
            }
            
            return demandPeakDatas;
        }        
        
        public IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt){
            List<DemandPeakData> demandPeakDatas = new List<DemandPeakData>();
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                demandPeakDatas.AddRange(norvavanDirectory.getDemandPeakEntries(dt));
            }
            return demandPeakDatas;            
        }
        
        public IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting dp entries. begin > end.");
            }
            List<DemandPeakData> demandPeakDatas = new List<DemandPeakData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                demandPeakDatas.AddRange(norvavanDirectory.getDemandPeakEntries(begin, end));
            }
            
            return demandPeakDatas;
        }
        
        /// <summary>
        /// Alarm entries, with the same all, single-time and range forms.
        /// </summary>
        public IEnumerable<AlarmData> getAlarmEntries(){
            List<AlarmData> alarmDatas = new List<AlarmData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                alarmDatas.AddRange(norvavanDirectory.getAlarmEntries());
            }
            
            return alarmDatas;
        }
        
        public IEnumerable<AlarmData> getAlarmEntries(DateTime dt){
            List<AlarmData> alarmDatas = new List<AlarmData>();
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                alarmDatas.AddRange(norvavanDirectory.getAlarmEntries(dt));
            }
            return alarmDatas;            
        }
        
        /// <summary>
        /// Only begin greater than end is rejected, so a zero-length range is passed on to each
        /// folder.
        /// </summary>
        public IEnumerable<AlarmData> getAlarmEntries(DateTime begin, DateTime end){
            if(begin > end){
                throw new Exception("Failed getting alarm entries. begin > end.");
            }
            List<AlarmData> alarmDatas = new List<AlarmData>();
            
            foreach(NorvavanDir norvavanDirectory in norvavanDirs){
                alarmDatas.AddRange(norvavanDirectory.getAlarmEntries(begin, end));
            }
            
            return alarmDatas;
        }
        
        
        /// <summary>
        /// The graphic queries take a name that each folder uses to pick its graphic entries. A
        /// null name throws before any folder is read.
        /// </summary>
        public IEnumerable<GraphicData> getGraphicEntries(string name){
            if(name == null){
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            
            List<GraphicData> datas = new List<GraphicData>();
            foreach(NorvavanDir norvavanDir in norvavanDirs){
                datas.AddRange(norvavanDir.getGraphicEntries(name));
            }            
            return datas;
        }
        
        public IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt){
            if(name == null){
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            List<GraphicData> datas = new List<GraphicData>();
            foreach(NorvavanDir norvavanDir in norvavanDirs){
                datas.AddRange(norvavanDir.getGraphicEntries(name, dt));
            }            
            return datas;
        }
        
        /// <summary>
        /// The name is checked before the range, so a null name with a reversed range reports the
        /// name error.
        /// </summary>
        public IEnumerable<GraphicData> getGraphicEntries(string name, DateTime start, DateTime end){
            if(name == null){
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            
            if(start > end){
                throw new Exception("Failed getting graphic file entries. begin > end.");
            }
            
            List<GraphicData> datas = new List<GraphicData>();
            foreach(NorvavanDir norvavanDir in norvavanDirs){
                datas.AddRange(norvavanDir.getGraphicEntries(name, start, end));
            }            
            return datas;
        }
        
        /// <summary>
        /// Pulse entries are returned as PulseData records, whose Info byte is decoded by that
        /// class.
        /// </summary>
        public IEnumerable<PulseData> getPlsEntries(){
            List<PulseData> datas = new List<PulseData>();
            foreach(NorvavanDir norvavanDir in norvavanDirs){
                datas.AddRange(norvavanDir.getPlsEntries());
            }            
            return datas;
        }
        
        public IEnumerable<PulseData> getPlsEntries(DateTime dt){
            List<PulseData> datas = new List<PulseData>();
            foreach(NorvavanDir norvavanDir in norvavanDirs){
                datas.AddRange(norvavanDir.getPlsEntries(dt));
            }            
            return datas;
        }
        
        /// <summary>
        /// As with the other range queries, the range is only checked for order here, and each
        /// folder does the filtering.
        /// </summary>
        public IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end){
            if(start > end){
                throw new Exception("Failed getting pulse file entries. begin > end.");
            }
            List<PulseData> datas = new List<PulseData>();
            foreach(NorvavanDir norvavanDir in norvavanDirs){
                datas.AddRange(norvavanDir.getPlsEntries(start, end));
            }            
            return datas;
        }

        
    }
}
