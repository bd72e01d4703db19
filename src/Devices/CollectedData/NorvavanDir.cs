using System;
using System.Collections.Generic;
using System.Linq;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;

namespace SDCardProjectLibrary.Devices.CollectedData
{
    /// <summary>
    /// NORVAVAN directory
    /// </summary>
    class NorvavanDir
    {
        /// <summary>
        /// Owning device data; the constructor rejects null, so this is set for the life of the
        /// object.
        /// </summary>
        private DeviceData parent;
        /// <summary>
        /// One entry per matching folder under the NORVAVAN directory, filled once in initialize and
        /// never rescanned, so folders added on disk later are not seen.
        /// </summary>
        private List<DeviceDir> deviceDirs;
        /// <summary>
        /// Root device location; the folder actually scanned is its NORVAVAN subfolder (see getPath).
        /// </summary>
        private System.IO.DirectoryInfo location;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="data">device data</param>
        /// <param name="location">device location</param>
        /// <param name="deviceType">norvavan directory type</param>
        /// <param name="id">norvavan directory id</param>
        public NorvavanDir(DeviceData data, System.IO.DirectoryInfo location, string deviceType, string id)
        {
            if (data == null)
            {
                throw new System.Exception("Failed creating norvavan directory. Invalid device data.");
            }

            if (location == null)
            {
                throw new System.Exception("Failed creating norvavan directory. Invalid location.");
            }

            if (deviceType == null)
            {
                throw new System.Exception("Failed creating norvavan directory. Invalid device type.");
            }

            if (id == null)
            {
                throw new System.Exception("Failed creating norvavan directory. Invalid id.");
            }

            // Both fields must be assigned before initialize runs, because getPath reads
            // this.location to build the folder to scan.
            this.parent = data;
            this.location = location;

            initialize(deviceType, id);
        }

        /// <summary>
        /// Initializes private members
        /// </summary>
        /// <param name="deviceType">norvavan directory type</param>
        /// <param name="id">norvavan directory id</param>
        private void initialize(string deviceType, string id)
        {
            // Repeats the constructor's checks so initialize keeps its own precondition if it is
            // ever called from elsewhere.
            if (deviceType == null)
            {
                throw new System.Exception("Failed initializing norvavan directory. Invalid device type.");
            }
            if (id == null)
            {
                throw new System.Exception("Failed initializing norvavan directory. Invalid id.");
            }

            this.deviceDirs = new List<DeviceDir>();

            // If the NORVAVAN folder does not exist, GetDirectories throws DirectoryNotFoundException
            // and construction fails.
            System.IO.DirectoryInfo path = getPath();
            // deviceType is used as a search pattern, so wildcards such as '*' or '?' can match
            // several folders. Only direct children of NORVAVAN are matched, and the order of the
            // results is not guaranteed, so the order of deviceDirs and of every concatenated
            // result follows the file system.
            foreach (System.IO.DirectoryInfo deviceDir in path.GetDirectories(deviceType))
            {
                // Each device folder receives this object and only its folder name, plus the same
                // id for every folder.
                this.deviceDirs.Add(new DeviceDir(this, deviceDir.Name, id));
            }
        }


        /// <summary>
        /// Gets directory path
        /// </summary>
        /// <returns>directory path</returns>
        internal System.IO.DirectoryInfo getPath()
        {
            // The scanned folder is always "<location>\NORVAVAN", for example C:\card\NORVAVAN when
            // location is C:\card.
            return new System.IO.DirectoryInfo(string.Format("{0}\\NORVAVAN", this.location.FullName));
        }

        /// <summary>
        /// checks if data file exists
        /// </summary>
        /// <param name="dataFile">data file</param>
        /// <returns>true if data file exists</returns>
        internal bool exists(DataFile dataFile)
        {
            // A null data file is rejected here rather than being passed on to each device folder.
            if (dataFile == null)
            {
                throw new System.Exception("Failed checking if norvavan directory exists. Invalid data file.");
            }

            // Returns true as soon as any device folder has the file; with no device folders the
            // result is false.
            foreach(DeviceDir deviceDir in this.deviceDirs)
            {
                if (deviceDir.exists(dataFile))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// checks if size of data file matches the size of the local file
        /// </summary>
        /// <param name="dataFile">data file</param>
        /// <returns>true if size of data file matches the size of the local file</returns>
        internal bool sizeMatches(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new System.Exception("Failed checking if norvavan directory sizes match. Invalid data file.");
            }

            // Matches if any one device folder has a same-sized copy, not all of them; with no
            // device folders the result is false.
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                if (deviceDir.sizeMatches(dataFile))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// checks if t1 file has an entry with the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>true if t1 file has entry with given datetime</returns>
        internal bool hasEntryAt(DateTime dt)
        {
            // Unlike the other lookups, a null check is not needed because DateTime is a value
            // type. The result is true if any folder has an entry at dt and false when there are
            // no folders.
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                if (deviceDir.hasEntryAt(dt))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// gets all t1 file data of the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all t1 file data for the given datetime</returns>
        internal TimedData getT1Entries(DateTime dt)
        {
            // Only the first device folder that has an entry at dt is read, so entries for the
            // same moment in later folders are ignored. Each matching folder is asked twice: once
            // through hasEntryAt and once through getT1Entries.
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                if (deviceDir.hasEntryAt(dt))
                {
                    return deviceDir.getT1Entries(dt);
                }
            }

            // Unlike the other single-moment getters, which return an empty list, this throws when
            // no folder has the entry. Call hasEntryAt first to avoid the exception.
            throw new System.Exception(string.Format("Failed getting entry at {0}", dt));
        }


        /// <summary>
        /// Gets t1 file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>all relevant t1 file entries that are between or at the important given datetimes (for p1 to p2)</returns>
        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // An equal begin and end is allowed and requests a single moment; only a reversed
            // range is rejected.
            if (begin > end)
            {
                throw new System.Exception("Failed getting t1 entries. begin > end.");
            }

            // Results from all folders are appended in deviceDirs order, with no sorting and no
            // removal of duplicates, so the same moment can appear once per folder.
            List<TimedData> timedDatas = new List<TimedData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                timedDatas.AddRange(deviceDir.getT1Entries(begin, end));
            }

            // The list is fully built before returning, so all files are read during this call
            // rather than when the caller enumerates.
            return timedDatas;
        }

        /// <summary>
        /// Gets all data from conf file entries
        /// </summary>
        /// <returns>all data from conf file entries</returns>
        internal IEnumerable<ConfData> getConfEntries()
        {
            // Concatenates every folder's entries in folder order. The result is empty, never
            // null, when there are no folders.
            List<ConfData> confData = new List<ConfData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfEntries());
            }

            return confData;
        }

        /// <summary>
        /// Gets all data from conf file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from conf file entries for the given datetime</returns>
        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            // No entry at dt is not an error here; folders with nothing at that moment add nothing
            // to the list.
            List<ConfData> confData = new List<ConfData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfEntries(dt));
            }

            return confData;
        }

        /// <summary>
        /// Gets data from conf file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from conf file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<ConfData> getConfEntries(DateTime begin, DateTime end)
        {
            // The same reversed-range rule as the other range getters; begin equal to end is
            // accepted.
            if (begin > end)
            {
                throw new System.Exception("Failed getting conf entries. begin > end.");
            }

            List<ConfData> confData = new List<ConfData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfEntries(begin, end));
            }
            
            return confData;
        }


        /// <summary>
        /// Gets all data from confa01 file entries
        /// </summary>
        /// <returns>all data from confa01 file entries</returns>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            // Folder results are appended unsorted and without removing duplicates.
            List<ConfA01Data> confData = new List<ConfA01Data>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfA01Entries());
            }

            return confData;
        }

        /// <summary>
        /// Gets data from confa01 file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from confa01 file entries for the given datetime</returns>
        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            // Returns an empty list rather than throwing when no folder has an entry at dt.
            List<ConfA01Data> confData = new List<ConfA01Data>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfA01Entries(dt));
            }

            return confData;
        }

        /// <summary>
        /// Gets data from confa01 file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from confa01 file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime begin, DateTime end)
        {
            // A reversed range throws before any folder is read.
            if (begin > end)
            {
                throw new System.Exception("Failed getting confa01 entries. begin > end.");
            }

            List<ConfA01Data> confData = new List<ConfA01Data>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfA01Entries(begin, end));
            }

            return confData;
        }


        /// <summary>
        /// Gets all data from confa02 file entries
        /// </summary>
        /// <returns>all data from confa02 file entries</returns>
        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            // The list is built eagerly; any exception from one folder aborts the whole call, and
            // results already gathered are discarded.
            List<ConfA02Data> confData = new List<ConfA02Data>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfA02Entries());
            }

            return confData;
        }

        /// <summary>
        /// Gets data from confa02 file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from confa02 file entries for the given datetime</returns>
        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            // Returns an empty list rather than throwing when no folder has an entry at dt.
            List<ConfA02Data> confData = new List<ConfA02Data>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfA02Entries(dt));
            }

            return confData;
        }

        /// <summary>
        /// Gets data from confa02 file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from confa02 file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime begin, DateTime end)
        {
            // A reversed range throws before any folder is read.
            if (begin > end)
            {
                throw new System.Exception("Failed getting confa02 entries. begin > end.");
            }

            List<ConfA02Data> confData = new List<ConfA02Data>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                confData.AddRange(deviceDir.getConfA02Entries(begin, end));
            }

            return confData;
        }


        /// <summary>
        /// Gets all data from ld file entries
        /// </summary>
        /// <returns>all data from ld file entries</returns>
        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            // Concatenated in deviceDirs order; entries from different folders are not merged or
            // reordered by time.
            List<LastDemandData> lastDemandData = new List<LastDemandData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                lastDemandData.AddRange(deviceDir.getLastDemandEntries());
            }

            return lastDemandData;
        }

        /// <summary>
        /// Gets data from ld file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from ld file entries for the given datetime</returns>
        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            // Returns an empty list rather than throwing when no folder has an entry at dt.
            List<LastDemandData> lastDemandData = new List<LastDemandData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                lastDemandData.AddRange(deviceDir.getLastDemandEntries(dt));
            }

            return lastDemandData;
        }

        /// <summary>
        /// Gets data from ld file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from ld file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime begin, DateTime end)
        {
            // A reversed range throws before any folder is read.
            if (begin > end)
            {
                throw new System.Exception("Failed getting ld entries. begin > end.");
            }

            List<LastDemandData> lastDemandData = new List<LastDemandData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                lastDemandData.AddRange(deviceDir.getLastDemandEntries(begin, end));
            }

            return lastDemandData;
        }


        /// <summary>
        /// Gets all data from dp file entries
        /// </summary>
        /// <returns>all data from dp file entries</returns>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            // Concatenated in deviceDirs order without sorting or duplicate removal.
            List<DemandPeakData> demandPeakData = new List<DemandPeakData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                demandPeakData.AddRange(deviceDir.getDemandPeakEntries());
            }

            return demandPeakData;
        }

        /// <summary>
        /// Gets data from dp file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from dp file entries for the given datetime</returns>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            // Returns an empty list rather than throwing when no folder has an entry at dt.
            List<DemandPeakData> demandPeakData = new List<DemandPeakData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                demandPeakData.AddRange(deviceDir.getDemandPeakEntries(dt));
            }

            return demandPeakData;
        }

        /// <summary>
        /// Gets data from dp file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from dp file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end)
        {
            // A reversed range throws before any folder is read.
            if (begin > end)
            {
                throw new System.Exception("Failed getting dp entries. begin > end.");
            }

            List<DemandPeakData> demandPeakData = new List<DemandPeakData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                demandPeakData.AddRange(deviceDir.getDemandPeakEntries(begin, end));
            }

            return demandPeakData;
        }


        /// <summary>
        /// Gets all data from alarmlog file entries
        /// </summary>
        /// <returns>all data from alarmlog file entries</returns>
        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            // Alarms from all folders are appended folder by folder, so the result is not in time
            // order across folders.
            List<AlarmData> alarmData = new List<AlarmData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                alarmData.AddRange(deviceDir.getAlarmEntries());
            }

            return alarmData;
        }

        /// <summary>
        /// Gets data from alarmlog file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from alarmlog file entries for the given datetime</returns>
        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            // Returns an empty list rather than throwing when no folder has an entry at dt.
            List<AlarmData> alarmData = new List<AlarmData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                alarmData.AddRange(deviceDir.getAlarmEntries(dt));
            }

            return alarmData;
        }

        /// <summary>
        /// Gets data from alarmlog file entries for the given datetimes
        /// </summary>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from alarmlog file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<AlarmData> getAlarmEntries(DateTime begin, DateTime end)
        {
            // A reversed range throws before any folder is read.
            if (begin > end)
            {
                throw new System.Exception("Failed getting alarm entries. begin > end.");
            }

            List<AlarmData> alarmData = new List<AlarmData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                alarmData.AddRange(deviceDir.getAlarmEntries(begin, end));
            }

            return alarmData;
        }


        /// <summary>
        /// Gets all data from graphic file entries
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>all data from graphic file entries</returns>
        internal IEnumerable<GraphicData> getGraphicEntries(string name)
        {
            // The same name is passed unchanged to every device folder, so null is rejected once
            // here before any folder is read.
            if (name == null)
            {
                throw new System.Exception("Failed getting graphic file entries. Invalid name object.");
            }

            List<GraphicData> graphicData = new List<GraphicData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                graphicData.AddRange(deviceDir.getGraphicEntries(name));
            }

            return graphicData;
        }

        /// <summary>
        /// Gets data from graphic file entries for the given datetime
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="dt">datetime</param>
        /// <returns>all data from graphic file entries for the given datetime and name</returns>
        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt)
        {
            // The name check comes first, so a null name throws even when there are no device
            // folders.
            if (name == null)
            {
                throw new System.Exception("Failed getting graphic file entries. Invalid name object.");
            }

            List<GraphicData> graphicData = new List<GraphicData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                graphicData.AddRange(deviceDir.getGraphicEntries(name, dt));
            }

            return graphicData;
        }

        /// <summary>
        /// Gets data from graphic file entries for the given datetimes
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="begin">begin datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>all data from graphic file entries for the given name and that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime begin, DateTime end)
        {
            // The name is checked before the range, so a null name with a reversed range reports
            // the name error.
            if (name == null)
            {
                throw new System.Exception("Failed getting graphic file entries. Invalid name object.");
            }
            // begin equal to end is accepted and asks for a single moment.
            if (begin > end)
            {
                throw new System.Exception("Failed getting graphic file entries. begin > end.");
            }

            List<GraphicData> graphicData = new List<GraphicData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                graphicData.AddRange(deviceDir.getGraphicEntries(name, begin, end));
            }

            return graphicData;
        }


        /// <summary>
        /// Gets all data from pls file entries
        /// </summary>
        /// <returns>all data from pls file entries</returns>
        internal IEnumerable<PulseData> getPlsEntries()
        {
            // Concatenated in deviceDirs order; the result is empty, never null, when there are no
            // folders.
            List<PulseData> plsData = new List<PulseData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                plsData.AddRange(deviceDir.getPlsEntries());
            }

            return plsData;
        }

        /// <summary>
        /// Gets data from pls file entries for the given datetime
        /// </summary>
        /// <param name="dt">datetime</param>
        /// <returns>all data from pls file entries for the given datetime</returns>
        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            // Returns an empty list rather than throwing when no folder has an entry at dt.
            List<PulseData> plsData = new List<PulseData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                plsData.AddRange(deviceDir.getPlsEntries(dt));
            }

            return plsData;
        }

        /// <summary>
        /// Gets data from pls file entries for the given datetimes
        /// </summary>
        /// <param name="start">start datetime</param>
        /// <param name="end">end datetime</param>
        /// <returns>data from pls file entries that are between or at the given datetimes (for p1 to p2)</returns>
        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            // The range bound here is named start but follows the same rule: start equal to end is
            // accepted, and only start after end throws.
            if (start > end)
            {
                throw new System.Exception("Failed getting graphic file entries. begin > end.");
            }

            List<PulseData> plsData = new List<PulseData>();
            foreach (DeviceDir deviceDir in this.deviceDirs)
            {
                plsData.AddRange(deviceDir.getPlsEntries(start, end));
            }

            return plsData;
        }
    }
}
