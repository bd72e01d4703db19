/*
 * Represents one month folder under a YearDir and passes every query down to the DayDir objects
 * built from its subfolders. The folder name is the month number. It is used both to build the
 * month's date and to skip point-in-time queries aimed at other months. Day folders are listed
 * once at construction, so the tree is a snapshot. Each query builds a new list, appending each
 * day's results in directory-listing order. Each entry kind has three forms: every entry, entries
 * at one moment, and entries between two moments.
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
    class MonthDir 
    {              
        /// <summary>
        /// The parent supplies the base path, the year, the id and the device type; this class adds
        /// only the month name.
        /// </summary>
        private YearDir parent;
        /// <summary>
        /// Filled once by initialize and not changed afterwards; every query iterates over it.
        /// </summary>
        private List<DayDir> days;
        private string name;

        public MonthDir(YearDir year, string name)
        {
            if (year == null)
            {
                throw new Exception("Failed creating month directory. Invalid year.");
            }
            if (name == null)
            {
                throw new Exception("Failed creating month directory. Invalid name.");
            }

            this.parent = year;
            this.name = name;
            // initialize must run after parent and name are set, because getPath reads both.
            this.initialize();
        }

        private void initialize()
        {
            DirectoryInfo dir = getPath();
            this.days = new List<DayDir>();
            // Every subdirectory becomes a DayDir whatever its name, and directories created later
            // are not picked up.
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                this.days.Add(new DayDir(this, subDir.Name));
            }
        }

        internal DirectoryInfo getPath()
        {
            // Joins the parent's path and this folder name with a backslash; a name of "07" under
            // parent path P gives P\07.
            return new DirectoryInfo(String.Format("{0}\\{1}", this.parent.getPath(), this.name));
        }

        internal List<DataFile> findMissingFiles(DeviceData deviceData)
        {
            if (deviceData == null)
            {
                throw new Exception("Failed findign missing files. Invalid device data.");
            }
            List<DataFile> files = new List<DataFile>();
            foreach (DayDir day in days)
            {
                // The missing-file lists of all days are appended one after another.
                files.AddRange(day.findMissingFiles(deviceData));
            }
            return files;
        }

        internal DateTime getDate()
        {
            // The day is fixed at 1, so a name of "07" gives the first of July in the parent's
            // year. int.Parse throws for a non-numeric name, and a number outside 1 to 12 makes
            // the DateTime constructor throw.
            return new DateTime(this.parent.getDate().Year, int.Parse(this.name), 1);
        }

        internal String getID()
        {
            return parent.getID();
        }

        internal String getDeviceType()
        {
            return parent.getDeviceType();
        }

        internal bool hasEntryAt(DateTime dt)
        {
            // Only the month is compared, not the year, and the name is parsed again on every
            // call. Days are then asked in list order, and the first hit returns true.
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    if (dir.hasEntryAt(dt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            // Returns the entries of the first day, in list order, that reports an entry at dt. If
            // the month differs or no day matches, this throws rather than returning empty.
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    if (dir.hasEntryAt(dt))
                    {
                        return dir.getT1Entries(dt);
                    }
                }
            }
            throw new Exception(String.Format("Failed getting entry at {0}", dt));
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // A reversed range throws, while equal bounds pass. There is no month filter at this
            // level: each DayDir receives the full range and decides what falls inside it.
            if (begin > end)
            {
                throw new Exception("Failed getting t1 entires. begin > end.");
            }
            List<TimedData> t1Entries = new List<TimedData>();
            foreach (DayDir dir in days)
            {
                t1Entries.AddRange(dir.getT1Entries(begin, end));
            }
            return t1Entries;
        }

        /// <summary>
        /// Gathers every T1 entry of every day, in day order.
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries()
        {
            List<TimedData> t1Entries = new List<TimedData>();
            foreach (DayDir dir in days)
            {
                t1Entries.AddRange(dir.getT1Entries());
            }
            return t1Entries;
        }

        internal IEnumerable<ConfData>getConfEntries()
        {
            List<ConfData> confEntries = new List<ConfData>();
            foreach (DayDir dayDir in days)
            {
                confEntries.AddRange(dayDir.getConfEntries());
            }
            return confEntries;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            List<ConfData> confEntries = new List<ConfData>();
            // Uses the same month guard as hasEntryAt, but a different month yields an empty list
            // rather than an exception, unlike getT1Entries(dt).
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    confEntries.AddRange(dir.getConfEntries(dt));
                }
            }
            return confEntries;
        }

        /// <summary>
        /// The range is handed to each day as given, with no order check at this level.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(DateTime start, DateTime end)
        {
            List<ConfData> confEntries = new List<ConfData>();
            foreach (DayDir dir in days)
            {
                confEntries.AddRange(dir.getConfEntries(start, end));
            }
            return confEntries;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            List<ConfA01Data> confEntries = new List<ConfA01Data>();
            foreach (DayDir dayDir in days)
            {
                confEntries.AddRange(dayDir.getConfA01Entries());
            }
            return confEntries;
        }

        /// <summary>
        /// For a dt in another month no day is consulted and the list comes back empty.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> confEntries = new List<ConfA01Data>();
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    confEntries.AddRange(dir.getConfA01Entries(dt));
                }
            }
            return confEntries;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime start, DateTime end)
        {
            // Rejects a reversed range before any day is asked; equal start and end pass.
            if (start > end)
            {
                throw new Exception("Failed getting confa01 entries. start > end.");
            }
            List<ConfA01Data> confEntries = new List<ConfA01Data>();
            foreach (DayDir dir in days)
            {
                confEntries.AddRange(dir.getConfA01Entries(start,end));
            }
            return confEntries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            List<ConfA02Data> confEntries = new List<ConfA02Data>();
            foreach (DayDir dayDir in days)
            {
                confEntries.AddRange(dayDir.getConfA02Entries());
            }
            return confEntries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> confEntries = new List<ConfA02Data>();
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    confEntries.AddRange(dir.getConfA02Entries(dt));
                }

            }
            return confEntries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting confa02 entries. start > end.");
            }
            List<ConfA02Data> confEntries = new List<ConfA02Data>();
            foreach (DayDir dir in days)
            {
                confEntries.AddRange(dir.getConfA02Entries(start,end));
            }
            return confEntries;
        }

        /// <summary>
        /// Each call builds a new list, so callers can change it without affecting this month; the
        /// entries themselves are whatever the days return.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            List<LastDemandData> ldEntries = new List<LastDemandData>();
            foreach (DayDir dayDir in days)
            {
                ldEntries.AddRange(dayDir.getLastDemandEntries());
            }
            return ldEntries;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> ldEntries = new List<LastDemandData>();
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    ldEntries.AddRange(dir.getLastDemandEntries(dt));
                }
            }
            return ldEntries;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting ld entries. start > end.");
            }
            List<LastDemandData> ldEntries = new List<LastDemandData>();
            foreach (DayDir dir in days)
            {
                ldEntries.AddRange(dir.getLastDemandEntries(start, end));
            }
            return ldEntries;
        }

        /// <summary>
        /// With no day folders the result is an empty list rather than null.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            List<DemandPeakData> dpEntries = new List<DemandPeakData>();
            foreach (DayDir day in days)
            {
                dpEntries.AddRange(day.getDemandPeakEntries());
            }
            return dpEntries;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> dpEntries = new List<DemandPeakData>();
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    dpEntries.AddRange(dir.getDemandPeakEntries(dt));
                }
            }
            return dpEntries;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting dp entries. start > end.");
            }
            List<DemandPeakData> dpEntries = new List<DemandPeakData>();
            foreach (DayDir dir in days)
            {
                dpEntries.AddRange(dir.getDemandPeakEntries(start,end));
            }
            return dpEntries;
        }

        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            List<AlarmData> alarmEntries = new List<AlarmData>();
            foreach (DayDir dayDir in days)
            {
                alarmEntries.AddRange(dayDir.getAlarmEntries());
            }
            return alarmEntries;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> alarmEntries = new List<AlarmData>();
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    alarmEntries.AddRange(dir.getAlarmEntries(dt));
                }
            }
            return alarmEntries;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting alarm entries. start > end.");
            }
            List<AlarmData> alarmEntries = new List<AlarmData>();
            foreach (DayDir dir in days)
            {
                alarmEntries.AddRange(dir.getAlarmEntries(start, end));
            }
            return alarmEntries;
        }                  

        /// <summary>
        /// The name is passed unchanged to each day; a null name is rejected here before any day is
        /// asked.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            List<GraphicData> graphicEntries = new List<GraphicData>();
            foreach (DayDir day in days)
            {
                graphicEntries.AddRange(day.getGraphicEntries(name));
            }
            return graphicEntries;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            List<GraphicData> graphicEntries = new List<GraphicData>();
            // The month guard comes after the name check, so a null name throws even when dt falls
            // in another month.
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in this.days)
                {
                    graphicEntries.AddRange(dir.getGraphicEntries(name,dt));
                }
            }
            return graphicEntries;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime start, DateTime end)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            if (start > end)
            {
                throw new Exception("Failed getting graphic entries. start > end.");
            }
            List<GraphicData> graphicEntries = new List<GraphicData>();
            foreach (DayDir dir in days)
            {
                // Both the name and the range pass through unchanged, and each day applies them
                // itself.
                graphicEntries.AddRange(dir.getGraphicEntries(name, start, end));
            }
            return graphicEntries;
        }

        /// <summary>
        /// Pulse entries follow the same three forms: all entries, entries at one moment behind the
        /// month guard, and a checked range.
        /// </summary>
        internal IEnumerable<PulseData>getPlsEntries()
        {
            List<PulseData> plsEntries = new List<PulseData>();
            foreach (DayDir day in days)
            {
                plsEntries.AddRange(day.getPlsEntries());
            }
            return plsEntries;
        }

        internal IEnumerable<PulseData>getPlsEntries(DateTime dt)
        {
            List<PulseData> plsEntries = new List<PulseData>();
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir dir in days)
                {
                    plsEntries.AddRange(dir.getPlsEntries(dt));
                }
            }
            return plsEntries;

        }

        /// <summary>
        /// A reversed range throws; otherwise each day applies the range itself, and the results
        /// are appended in day-list order.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting pulse entries. start > end.");
            }
            List<PulseData> plsEntries = new List<PulseData>();
            foreach (DayDir dir in days)
            {
                plsEntries.AddRange(dir.getPlsEntries(start, end));
            }
            return plsEntries;
        }
    }
}
