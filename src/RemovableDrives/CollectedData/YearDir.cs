/*
 * Represents one year folder of a device's collected data and answers queries about it by passing
 * them to its month folders. The constructor lists the subdirectories once and wraps each as a
 * MonthDir. Every query then walks that list and concatenates what each month returns into a new
 * list. Single-date queries first check that the date falls in this folder's year and otherwise
 * return empty, except getT1Entries(dt), which throws. Range queries pass the range to every month
 * and leave filtering to MonthDir. The folder name is read as a number of years after 2000.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Devices.CollectedData;

namespace SDCardProjectLibrary.RemovableDrives.CollectedData
{
    internal class YearDir
    {
        /// <summary>
        /// Supplies the base path, the device ID and the device type; this class stores none of
        /// those itself.
        /// </summary>
        private DeviceDir parent;
        /// <summary>
        /// Filled once by initialize, so month folders added on disk later are not picked up by
        /// this instance.
        /// </summary>
        private List<MonthDir> months;
        
        /// <summary>
        /// Folder name as it appears on disk, parsed on demand as years after 2000, so "23" means
        /// 2023.
        /// </summary>
        private string name;

        public YearDir(DeviceDir deviceDir, string name)
        {
            // Both arguments are required; null for either one fails before any disk access.
            if (deviceDir == null) throw new Exception("Failed creating year directory. Invalid device directory.");
            if (name == null) throw new Exception("Failed creating year directory. Invalid name.");

            parent = deviceDir;
            this.name = name;

            // initialize runs last because getPath needs both parent and name already set.
            initialize();
        }

        private void initialize()
        {
            DirectoryInfo yearDir = getPath();
            months = new List<MonthDir>();

            // Every subdirectory becomes a MonthDir whatever its name, in the order GetDirectories
            // returns, which is not guaranteed to be sorted. A missing year folder makes
            // GetDirectories throw.
            foreach (DirectoryInfo month in yearDir.GetDirectories())
            {
                months.Add(new MonthDir(this, month.Name));
            }
        }

        internal DirectoryInfo getPath()
        {
            // Rebuilt on each call by joining the parent's path and this name with a backslash.
            return new DirectoryInfo(String.Format("{0}\\{1}", parent.getPath(), name));
        }

        internal List<DataFile> findMissingFiles(DeviceData deviceData)
        {
            if (deviceData == null) throw new Exception("Failed findign missing files. Invalid device data.");
            
            List<DataFile> missingFiles = new List<DataFile>();
            foreach (MonthDir mDir in months)
            {
                // Each month's missing files are appended in list order; duplicates across months
                // are not removed.
                missingFiles.AddRange(mDir.findMissingFiles(deviceData));
            }
            return missingFiles;
        }

        internal DateTime getDate()
        {
            // Returns 1 January of the folder's year, so name "7" gives 2007-01-01; a non-numeric
            // name makes int.Parse throw FormatException.
            return new DateTime(2000 + int.Parse(name), 1, 1);
        }

        internal string getID()
        {
            // The ID and the device type come straight from the parent device folder.
            return parent.getID();
        }

        internal string getDeviceType()
        {
            return parent.getDeviceType();
        }

        internal bool hasEntryAt(DateTime dt)
        {

            // A date from another year is rejected before any month is asked. Inside the year, the
            // first month reporting an entry ends the search.
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    if (m.hasEntryAt(dt))
                        return true;
                }

            }
            return false;
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    // The first month in the list that has an entry supplies the result, so if two
                    // months both answer true, the earlier one wins.
                    if (m.hasEntryAt(dt))
                        return m.getT1Entries(dt);
                }
            }

            // Unlike the other single-date lookups, a miss here throws rather than returning
            // empty; checking hasEntryAt first avoids the exception.
            throw new Exception(String.Format("Failed getting entry at {0}", dt));
        }

        private int getYear()
        {
            // Parsed again on every call rather than stored, by the same rule as getDate.
            return 2000 + int.Parse(name);
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // A begin equal to end is allowed. No year filter is applied, so each month decides
            // which of its entries fall in the range.
            if (begin > end) throw new Exception("Failed getting t1 entries. begin > end.");

            List<TimedData> list = new List<TimedData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getT1Entries(begin, end));
            }
            return list;
        }

        internal IEnumerable<TimedData> getT1Entries()
        {
            // Unfiltered: every T1 entry of every month, gathered into one list.
            List<TimedData> list = new List<TimedData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getT1Entries());
            }
            return list;
        }

        internal IEnumerable<ConfData> getConfEntries()
        {
            List<ConfData> list = new List<ConfData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getConfEntries());
            }
            return list;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            List<ConfData> list = new List<ConfData>();
            // A date in another year yields an empty list, not an exception.
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    // Each month filters by the date itself; this level only checks the year.
                    list.AddRange(m.getConfEntries(dt));
                }
            }
            return list;
        }
        internal IEnumerable<ConfData> getConfEntries(DateTime start, DateTime end)
        {
            // No start/end order check is made here; the range goes to each month as given.
            List<ConfData> list = new List<ConfData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getConfEntries(start, end));
            }
            return list;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            // The A01 and A02 methods follow the same three shapes as the configuration ones: all
            // entries, one date behind a year check, and an order-checked range.
            List<ConfA01Data> list = new List<ConfA01Data>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getConfA01Entries());
            }
            return list;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> list = new List<ConfA01Data>();
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getConfA01Entries(dt));
                }
            }
            return list;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime start, DateTime end)
        {
            if (start > end) throw new Exception("Failed getting confa01 entries. start > end.");

            List<ConfA01Data> list = new List<ConfA01Data>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getConfA01Entries(start, end));
            }
            return list;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            List<ConfA02Data> list = new List<ConfA02Data>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getConfA02Entries());
            }
            return list;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> list = new List<ConfA02Data>();
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getConfA02Entries(dt));
                }
            }
            return list;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime start, DateTime end)
        {
            if (start > end) throw new Exception("Failed getting confa02 entries. start > end.");

            List<ConfA02Data> list = new List<ConfA02Data>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getConfA02Entries(start,end));
            }
            return list;
        }

        /// <summary>
        /// Lists are built eagerly, so each call asks every month before returning, and nothing is
        /// kept between calls.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            List<LastDemandData> list = new List<LastDemandData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getLastDemandEntries());
            }
            return list;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> list = new List<LastDemandData>();
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getLastDemandEntries(dt));
                }
            }
            return list;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime start, DateTime end)
        {
            // A reversed range throws before any month is read.
            if (start > end) throw new Exception("Failed getting ld entries. start > end.");

            List<LastDemandData> list = new List<LastDemandData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getLastDemandEntries(start, end));
            }
            return list;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            List<DemandPeakData> list = new List<DemandPeakData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getDemandPeakEntries());
            }
            return list;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> list = new List<DemandPeakData>();
            // After the year matches, all months are still asked; each MonthDir picks out the
            // entries for the date itself.
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getDemandPeakEntries(dt));
                }
            }
            return list;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime start, DateTime end)
        {
            if (start > end) throw new Exception("Failed getting dp entries. Start > end.");

            List<DemandPeakData> list = new List<DemandPeakData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getDemandPeakEntries(start, end));
            }
            return list;
        }


        /// <summary>
        /// Alarm queries repeat the all, single-date and range shapes used above.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            List<AlarmData> list = new List<AlarmData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getAlarmEntries());
            }
            return list;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> list = new List<AlarmData>();
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getAlarmEntries(dt));
                }
            }
            return list;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime start, DateTime end)
        {
            if (start > end) throw new Exception("Failed getting alarm entries. start > end.");

            List<AlarmData> list = new List<AlarmData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getAlarmEntries(start, end));
            }
            return list;
        }

        /// <summary>
        /// Inside these graphic methods the parameter name hides the field name. getYear still
        /// parses the field, since it is a separate method.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(String name)
        {
            if (name == null) throw new Exception("Failed getting graphic file entries. Invalid name object.");

            List<GraphicData> list = new List<GraphicData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getGraphicEntries(name));
            }
            return list;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(String name, DateTime dt)
        {
            if (name == null) throw new Exception("Failed getting graphic file entries. Invalid name object.");

            List<GraphicData> list = new List<GraphicData>();
            // The year test uses the folder name, not the graphic name passed in.
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getGraphicEntries(name, dt));
                }
            }
            return list;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(String name, DateTime start, DateTime end)
        {
            if (name == null) throw new Exception("Failed getting graphic file entries. Invalid name object.");
            // Both checks run before any month is asked, so a null name with a reversed range
            // reports the null name.
            if (start > end) throw new Exception("Failed getting graphic entries. start > end.");

            List<GraphicData> list = new List<GraphicData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getGraphicEntries(name,start,end));
            }
            return list;
        }


        /// <summary>
        /// Pulse entries are gathered the same way; with no month folders, each of these methods
        /// returns an empty list.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries()
        {
            List<PulseData> list = new List<PulseData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getPlsEntries());
            }
            return list;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            List<PulseData> list = new List<PulseData>();
            if (dt.Year == getYear())
            {
                foreach (MonthDir m in months)
                {
                    list.AddRange(m.getPlsEntries(dt));
                }
            }
            return list;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            // A start equal to end passes and is handed to every month unchanged.
            if (start > end) throw new Exception("Failed getting pulse entries. start > end.");

            List<PulseData> list = new List<PulseData>();
            foreach (MonthDir m in months)
            {
                list.AddRange(m.getPlsEntries(start, end));
            }
            return list;
        }
    }
}
