/*
 * Builds a view of one card's NORVAVAN folder and answers data queries about it by handing each
 * one to the DeviceDir objects made from that folder's subfolders. The constructor stores the
 * DriveData parent, then initialize sets the folder name, builds the path from the parent and
 * fills the list of device folders. After that, every query loops over the same list and either
 * collects each folder's results into one new list or stops at the first folder that reports a
 * match. Range queries reject a start later than the end before any folder is asked.
 */
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Devices.CollectedData;


namespace SDCardProjectLibrary.RemovableDrives.CollectedData
{
    /// <summary>
    /// Wraps the NORVAVAN folder of one card and holds one DeviceDir per subfolder found when it is
    /// built. Each query asks every DeviceDir in list order. List results are concatenated device
    /// by device, not merged or sorted by time. The folder is scanned only once, so folders added
    /// later on the card are not seen.
    /// </summary>
    class NorvavanDir
    {
        /*
         * Properties
         * */
        #region 
        private DriveData parent;
        /// <summary>
        /// Filled once during construction and never changed afterwards. If no subfolder is found
        /// it stays empty, so list queries return empty lists and point lookups find nothing.
        /// </summary>
        private List<DeviceDir> deviceDirs;
        /// <summary>
        /// Always "NORVAVAN" after construction, and read only by getPath.
        /// </summary>
        private string name;
        #endregion

        /*
         * Constructors
         * */
        #region 
        public NorvavanDir(DriveData parent)
        {
           // This check runs before initialize because getPath reads the parent, so a null parent
           // would otherwise fail while the path is being built.
           if (parent == null)
              throw new System.Exception("Failed creating norvavan directory. Invalid parent.");
           else
           {
              this.parent = parent;
              // The parent must be assigned before this call, since initialize reaches the card
              // path through getPath and the parent.
              initialize();
           }
        }
        /// <summary>
        /// Same as the first constructor, but only subfolders matching deviceType are kept.
        /// </summary>
        public NorvavanDir(DriveData parent, string deviceType)
        {
           if (parent == null)
              throw new System.Exception("Failed creating norvavan directory. Invalid parent.");

           else if (deviceType == null)
              throw new System.Exception("Failed creating norvavan directory. Invalid parent.");

           else
           {
              this.parent = parent;
              // The deviceType argument is used as a GetDirectories search pattern, so wildcards
              // in it widen the match.
              initialize(deviceType);
           }
        }
        /// <summary>
        /// The name is set before getPath is called. If it were still null, string.Format would put
        /// an empty string in its place, giving "E:\" for a parent path of "E:", and the card root
        /// would be scanned instead.
        /// </summary>
        private void initialize()
        {
           this.name = "NORVAVAN";
           this.deviceDirs = new List<DeviceDir>();

           // If NORVAVAN does not exist under the card path, GetDirectories throws
           // DirectoryNotFoundException and construction fails.
           DirectoryInfo currentPath = getPath();
           foreach (DirectoryInfo current in currentPath.GetDirectories())
              deviceDirs.Add(new DeviceDir(this, current.Name));
        }
        /// <summary>
        /// The null check here repeats the constructor's check, so this method also refuses a null
        /// type when it is called on its own.
        /// </summary>
        private void initialize(string deviceType)
        {
           if (deviceType == null)
              throw new System.Exception("Failed initializing norvavan directory. Invalid device type.");
           else
           {
              this.name = "NORVAVAN";
              this.deviceDirs = new List<DeviceDir>();

              DirectoryInfo currentPath = getPath();
              // GetDirectories with a search pattern keeps only the subfolders whose names match
              // it. For example, a pattern such as "A*" keeps only folders whose names start with
              // A. If nothing matches, the list stays empty and construction still succeeds. Each
              // DeviceDir receives this object and the bare subfolder name, not the full path.
              foreach (DirectoryInfo current in currentPath.GetDirectories(deviceType))
                 this.deviceDirs.Add(new DeviceDir(this, current.Name));
           }
        }
        #endregion

        /*
         * Methods
         * */
        #region 

        /*
         * Internal
         * */
        #region
        internal DirectoryInfo getPath()
        {
           // The path is the parent's path and the folder name joined with a backslash. If the
           // parent path is "E:", the result is "E:\NORVAVAN".
           return new DirectoryInfo(string.Format("{0}\\{1}",
              this.parent.getPath(), this.name));
        }
        /// <summary>
        /// The null check happens before the loop, so a null argument throws even when there are no
        /// device folders. Each folder's missing files are appended in list order.
        /// </summary>
        internal List<DataFile> findMissingFiles(DeviceData deviceData)
        {
           if (deviceData == null)
              throw new System.Exception("Failed finding missing files. Invalid device data.");

           // A new list is built on each call, so callers can change the result without touching
           // this object.
           List<DataFile> missingFiles = new List<DataFile>();
           foreach (DeviceDir current in this.deviceDirs)
              missingFiles.AddRange(current.findMissingFiles(deviceData));
           return missingFiles;
        }

        /// <summary>
        /// The ID comes from the parent drive, not from the folder, so every NorvavanDir on the
        /// same drive reports the same ID.
        /// </summary>
        internal string getID()
        {
           return parent.getID();
        }

        /// <summary>
        /// The search stops at the first device folder that reports an entry. With no folders the
        /// result is false.
        /// </summary>
        internal bool hasEntryAt(System.DateTime dt)
        {
           foreach (DeviceDir currentDir in deviceDirs)
              if (currentDir.hasEntryAt(dt))
                 return true;

           return false;
        }

        /// <summary>
        /// Only the first folder that has an entry at dt supplies the result. Entries for the same
        /// time in later folders are ignored, and hasEntryAt is called once per folder up to the
        /// match.
        /// </summary>
        internal TimedData getT1Entries(System.DateTime dt)
        {
           foreach (DeviceDir currentDir in deviceDirs)
              if (currentDir.hasEntryAt(dt))
                  return currentDir.getT1Entries(dt);

           // This is reached when no folder has an entry at dt, including when the list is empty.
           // Calling hasEntryAt first avoids this exception.
           throw new System.Exception(string.Format("Failed getting entry at {0}", dt));
        }

        /// <summary>
        /// A begin equal to end passes the check, because only a begin strictly later than end
        /// throws.
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries(System.DateTime begin, System.DateTime end)
        {
           if (begin > end)
              throw new System.Exception("Failed getting t1 entries. begin > end.");
           else
           {
              // Results are grouped by folder. For folders X then Y, all of X's matching entries
              // come before any of Y's, whatever their times.
              List<TimedData> cmEntries = new List<TimedData>();
              foreach (DeviceDir currentDir in deviceDirs)
                 cmEntries.AddRange(currentDir.getT1Entries(begin, end));
              return cmEntries;
           }
        }

        /// <summary>
        /// Returns every T1 entry from every folder, with no time filter and no check on the
        /// arguments.
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries()
        {
           List<TimedData> entries = new List<TimedData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
                entries.AddRange(currentDir.getT1Entries());
           return entries;
        }

        /// <summary>
        /// Combines the configuration entries of all device folders in list order.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries()
        {
           List<ConfData> entries = new List<ConfData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              entries.AddRange(currentDir.getConfEntries());
           return entries;
        }
        
        /// <summary>
        /// The single-time overload has no argument check and passes dt unchanged to each folder,
        /// so its matching rule is decided by DeviceDir.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(System.DateTime dt)
        {
           List<ConfData> entries = new List<ConfData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              entries.AddRange(currentDir.getConfEntries(dt));
           return entries;
        }
        
        /// <summary>
        /// Like the T1 range overload, this accepts start equal to end and throws only when start
        /// is later.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting conf entries. start > end.");
           else
           {
              List<ConfData> entries = new List<ConfData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 entries.AddRange(currentDir.getConfEntries(start, end));
              return entries;
           }
        }

        /// <summary>
        /// The A01 configuration queries follow the same three-overload pattern as the general
        /// configuration queries: all entries, entries at a time, and entries in a range.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
           List<ConfA01Data> entries = new List<ConfA01Data>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              entries.AddRange(currentDir.getConfA01Entries());
           return entries;
        }
        
        internal IEnumerable<ConfA01Data> getConfA01Entries(System.DateTime dt)
        {
           List<ConfA01Data> entries = new List<ConfA01Data>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              entries.AddRange(currentDir.getConfA01Entries(dt));
           return entries;
        }

        /// <summary>
        /// The range is checked once here, before any folder is asked, so no partial results are
        /// collected from an invalid range.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting confa01 entries. start > end.");
           else
           {
              List<ConfA01Data> entries = new List<ConfA01Data>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 entries.AddRange(currentDir.getConfA01Entries(start, end));
              return entries;
           }
        }

        /// <summary>
        /// The A02 configuration queries repeat the A01 pattern with their own data type.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
           List<ConfA02Data> entries = new List<ConfA02Data>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              entries.AddRange(currentDir.getConfA02Entries());
           return entries;
        }
        
        internal IEnumerable<ConfA02Data> getConfA02Entries(System.DateTime dt)
        {
           List<ConfA02Data> entries = new List<ConfA02Data>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              entries.AddRange(currentDir.getConfA02Entries(dt));
           return entries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting confa02 entries. start > end.");
           else
           {
              List<ConfA02Data> entries = new List<ConfA02Data>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 entries.AddRange(currentDir.getConfA02Entries(start, end));
              return entries;
           }
        }
        /// <summary>
        /// The last-demand queries collect LastDemandData from each folder. The all-entries and
        /// single-time overloads have no argument checks.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
           List<LastDemandData> lastDemandEntries = new List<LastDemandData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              lastDemandEntries.AddRange(currentDir.getLastDemandEntries());
           return lastDemandEntries;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(System.DateTime dt)
        {
           List<LastDemandData> lastDemandEntries = new List<LastDemandData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              lastDemandEntries.AddRange(currentDir.getLastDemandEntries(dt));
           return lastDemandEntries;
        }

        /// <summary>
        /// An inverted range throws here, while an equal start and end is passed on to each folder.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting ld entries. start > end.");
           else
           {
              List<LastDemandData> lastDemandEntries = new List<LastDemandData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 lastDemandEntries.AddRange(currentDir.getLastDemandEntries(start, end));
              return lastDemandEntries;
           }
        }
        
        /// <summary>
        /// The demand-peak queries gather DemandPeakData per folder in list order. Duplicate
        /// entries from different folders are all kept.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
           List<DemandPeakData> demandPeakEntries = new List<DemandPeakData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              demandPeakEntries.AddRange(currentDir.getDemandPeakEntries());
           return demandPeakEntries;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(System.DateTime dt)
        {
           List<DemandPeakData> demandPeakEntries = new List<DemandPeakData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              demandPeakEntries.AddRange(currentDir.getDemandPeakEntries(dt));
           return demandPeakEntries;
        }

        /// <summary>
        /// The range check runs before the result list is created, so an invalid range creates no
        /// list.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting dp entries. start > end.");
           else
           {
              List<DemandPeakData> demandPeakEntries = new List<DemandPeakData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 demandPeakEntries.AddRange(currentDir.getDemandPeakEntries(start, end));
              return demandPeakEntries;
           }
        }
        /// <summary>
        /// The alarm queries collect AlarmData in folder order. The lists are not merged or sorted,
        /// so callers that need time order must sort the result themselves.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries()
        {
           List<AlarmData> alarmEntries = new List<AlarmData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              alarmEntries.AddRange(currentDir.getAlarmEntries());
           return alarmEntries;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(System.DateTime dt)
        {
           List<AlarmData> alarmEntries = new List<AlarmData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              alarmEntries.AddRange(currentDir.getAlarmEntries(dt));
           return alarmEntries;
        }

        /// <summary>
        /// The range is checked only for order. A range that covers no data gives an empty list,
        /// not an exception.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting alarm entries. start > end.");
           else
           {
              List<AlarmData> alarmEntries = new List<AlarmData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 alarmEntries.AddRange(currentDir.getAlarmEntries(start, end));
              return alarmEntries;
           }
        }

        /// <summary>
        /// True only when exactly one device folder was found. Zero or two or more folders give
        /// false.
        /// </summary>
        internal bool hasOneDeviceType()
        {
           if (deviceDirs == null || deviceDirs.Count != 1)
              return false;
           else
              return true;
        }
        internal string getDeviceType()
        {
           // Indexing element 0 is only reached when the count is exactly one. Zero folders or
           // several folders throw instead of returning a type.
           if (hasOneDeviceType() == true)
              return deviceDirs[0].getDeviceType();
           else
              throw new System.Exception("Tek bir cihaz'a ait kayit yoktur.");
        }
        /// <summary>
        /// The name selects which graphic data each folder returns. A null name throws before any
        /// folder is asked.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name)
        {
           if (name == null)
              throw new System.Exception("Failed getting graphic file entries. Invalid name object.");
           else
           {
              List<GraphicData> graphicEntries = new List<GraphicData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 graphicEntries.AddRange(currentDir.getGraphicEntries(name));
              return graphicEntries;
           }
        }
        
        internal IEnumerable<GraphicData> getGraphicEntries(string name, System.DateTime dt)
        {
           if (name == null)
              throw new System.Exception("Failed getting graphic file entries. Invalid name object.");
           else
           {
              List<GraphicData> graphicEntries = new List<GraphicData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 graphicEntries.AddRange(currentDir.getGraphicEntries(name, dt));
              return graphicEntries;
           }
        }

        /// <summary>
        /// The name is checked before the range, so a null name and an inverted range together
        /// raise the name error.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name,  System.DateTime start, System.DateTime end)
        {
           if (name == null)
              throw new System.Exception("Failed getting graphic file entries. Invalid name object.");
           else if (start > end)
              throw new System.Exception("Failed getting graphic entries. start > end.");
           else
           {
              List<GraphicData> graphicEntries = new List<GraphicData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 graphicEntries.AddRange(currentDir.getGraphicEntries(name, start, end));
              return graphicEntries;
           }
        }

        /// <summary>
        /// The pulse queries gather PulseData from each folder into one new list in folder order.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries()
        {
           List<PulseData> plsEntries = new List<PulseData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              plsEntries.AddRange(currentDir.getPlsEntries());
           return plsEntries;
        }

        internal IEnumerable<PulseData> getPlsEntries(System.DateTime dt)
        {
           List<PulseData> plsEntries = new List<PulseData>();
           foreach (DeviceDir currentDir in this.deviceDirs)
              plsEntries.AddRange(currentDir.getPlsEntries(dt));
           return plsEntries;
        }

        /// <summary>
        /// This is the last range query, and it keeps the same rule as the others: throw when start
        /// is later than end, and otherwise concatenate each folder's results.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(System.DateTime start, System.DateTime end)
        {
           if (start > end)
              throw new System.Exception("Failed getting pulse entries. start > end.");
           else
           {
              List<PulseData> plsEntries = new List<PulseData>();
              foreach (DeviceDir currentDir in this.deviceDirs)
                 plsEntries.AddRange(currentDir.getPlsEntries(start, end));
              return plsEntries;
           }
        }
        #endregion
        #endregion
    }
}
