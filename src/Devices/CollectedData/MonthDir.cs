/*
 * Represents one month folder of a year directory and fans every query out to the day folders
 * beneath it. The day list is built once in the constructor from the subdirectories present then,
 * so folders added later are not seen. The folder name is parsed as the month number on each call
 * that needs it. Single-time queries first compare that month with the given time's month, while
 * range and unfiltered queries ask every day. Results are concatenated in the order GetDirectories
 * returned the day folders.
 */
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;

namespace SDCardProjectLibrary.Devices.CollectedData
{
    class MonthDir
    {
        /// <summary>
        /// Must parse as an integer: int.Parse runs on it for every month comparison and getDate,
        /// and a non-numeric name throws FormatException there.
        /// </summary>
        String name;

        /// <summary>
        /// Owning year directory; supplies the base path, the year used by getDate and the device
        /// type.
        /// </summary>
        YearDir parent;

        /// <summary>
        /// Filled once by initialize with one DayDir per subdirectory.
        /// </summary>
        List<DayDir> days;

        public MonthDir(YearDir yearDir, String name)
        {
            if (yearDir == null)
            {
                throw new Exception("Failed creating month directory. Invalid year directory.");
            }

            if (name == null)
            {
                throw new Exception("Failed creating month directory. Invalid name.");
            }

            this.name = name;
            this.parent = yearDir;
            // Runs after both fields are set because initialize builds the folder path from parent
            // and name.
            initialize();
        }

        private void initialize()
        {
            days = new List<DayDir>();
            // GetDirectories throws if the month folder is absent on disk, so construction fails
            // for a missing folder.
            DirectoryInfo dir = getPath();
            foreach (DirectoryInfo childDir in dir.GetDirectories())
            {
                // Each day gets this month as its parent along with the subfolder's name.
                days.Add(new DayDir(this, childDir.Name));
            }
        }

        internal DirectoryInfo getPath()
        {
            // Joins the parent path and the name with a literal backslash; a new DirectoryInfo is
            // created on every call.
            return new DirectoryInfo(string.Format("{0}\\{1}", parent.getPath(), name));
        }

        internal bool exists(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new Exception("Failed checking if month directory exists. Invalid data file.");
            }

            // Only a month equal to the parsed name is searched, and the first day reporting a
            // match ends the search with true.
            if (dataFile.monthMatches(int.Parse(name)))
            {
                foreach (DayDir day in days)
                {
                    if (day.exists(dataFile))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal bool sizeMatches(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new Exception("Failed checking if month directory sizes match. Invalid data file.");
            }

            // Same shape as exists, but asks each day's sizeMatches; false when the month differs
            // or no day matches.
            if (dataFile.monthMatches(int.Parse(name)))
            {
                foreach (DayDir day in days)
                {
                    if (day.sizeMatches(dataFile))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal bool hasEntryAt(DateTime dt)
        {
            // Only the month is compared at this level, not the year; the first day with an entry
            // returns true.
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    if (day.hasEntryAt(dt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    if (day.hasEntryAt(dt))
                    {
                        // Reads from the first day that reports an entry, so later days are not
                        // consulted.
                        return day.getT1Entries(dt);
                    }
                }
            }

            // Reached when the month differs or no day has an entry at dt.
            throw new Exception(string.Format("Failed getting entry at {0}", dt));
        }

        internal string getDeviceType()
        {
            // The device type comes from the year directory, not from this folder.
            return parent.getDeviceType();
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // Rejects begin after end, while equal values pass; no month filter is applied, so
            // every day is asked.
            if (begin > end)
            {
                throw new Exception("Failed getting t1 entries. begin > end.");
            }
            List<TimedData> result = new List<TimedData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getT1Entries(begin, end));
            }

            return result;
        }

        internal DateTime getDate()
        {
            // Day 1 of the parsed month in the parent's year: a name of "7" gives the first of
            // month 7. A value outside 1 to 12 makes the DateTime constructor throw.
            return new DateTime(parent.getDate().Year, int.Parse(name), 1);
        }

        internal IEnumerable<ConfData> getConfEntries()
        {
            // Unfiltered: concatenates every day's conf entries.
            List<ConfData> result = new List<ConfData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getConfEntries());
            }

            return result;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            List<ConfData> result = new List<ConfData>();
            // A month mismatch returns an empty list rather than throwing, unlike
            // getT1Entries(DateTime).
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getConfEntries(dt));
                }
            }

            return result;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting conf entries. begin > end.");
            }

            List<ConfData> result = new List<ConfData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getConfEntries(begin, end));
            }

            return result;
        }

        /// <summary>
        /// The ConfA01, ConfA02, last demand, demand peak, alarm, graphic and pulse queries follow
        /// the same three shapes as the conf ones: all entries, one time with a month check, and a
        /// checked range sent to every day.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            List<ConfA01Data> result = new List<ConfA01Data>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getConfA01Entries());
            }

            return result;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> result = new List<ConfA01Data>();
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getConfA01Entries(dt));
                }
            }

            return result;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting confa01 entries. begin > end.");
            }
            List<ConfA01Data> result = new List<ConfA01Data>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getConfA01Entries(begin, end));
            }

            return result;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            List<ConfA02Data> result = new List<ConfA02Data>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getConfA02Entries());
            }

            return result;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> result = new List<ConfA02Data>();
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getConfA02Entries(dt));
                }
            }

            return result;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting confa02 entries. begin > end.");
            }
            List<ConfA02Data> result = new List<ConfA02Data>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getConfA02Entries(begin, end));
            }

            return result;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            List<LastDemandData> result = new List<LastDemandData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getLastDemandEntries());
            }
            return result;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> result = new List<LastDemandData>();
            // Empty when dt falls in another month.
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getLastDemandEntries(dt));
                }
            }
            return result;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting ld entries. begin > end.");
            }

            List<LastDemandData> result = new List<LastDemandData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getLastDemandEntries(begin, end));
            }
            return result;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            List<DemandPeakData> result = new List<DemandPeakData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getDemandPeakEntries());
            }
            return result;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> result = new List<DemandPeakData>();
            // A month mismatch skips every day and gives an empty list.
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getDemandPeakEntries(dt));
                }
            }
            return result;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting dp entries. begin > end.");
            }

            List<DemandPeakData> result = new List<DemandPeakData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getDemandPeakEntries(begin, end));
            }
            return result;
        }

        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            List<AlarmData> result = new List<AlarmData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getAlarmEntries());
            }
            return result;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> result = new List<AlarmData>();
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getAlarmEntries(dt));
                }
            }

            return result;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting alarm entries. begin > end.");
            }
            List<AlarmData> result = new List<AlarmData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getAlarmEntries(begin, end));
            }

            return result;
        }

        /// <summary>
        /// The name is passed unchanged to each day to select graphic data and must not be null.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            List<GraphicData> result = new List<GraphicData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getGraphicEntries(name));
            }

            return result;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            List<GraphicData> result = new List<GraphicData>();
            // The parameter shadows the field, so this.name is required to reach the folder name
            // for the month check.
            if (dt.Month == int.Parse(this.name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getGraphicEntries(name, dt));
                }
            }

            return result;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime begin, DateTime end)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            // The name and range checks both run before any day is visited.
            if (begin > end)
            {
                throw new Exception("Failed getting graphic file entries. begin > end.");
            }

            List<GraphicData> result = new List<GraphicData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getGraphicEntries(name, begin, end));
            }

            return result;
        }

        /// <summary>
        /// Concatenates the pulse entries of all days with no month or time filter.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries()
        {
            List<PulseData> result = new List<PulseData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getPlsEntries());
            }
            return result;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            List<PulseData> result = new List<PulseData>();
            // A month mismatch gives an empty list.
            if (dt.Month == int.Parse(name))
            {
                foreach (DayDir day in days)
                {
                    result.AddRange(day.getPlsEntries(dt));
                }
            }
            return result;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            // A start equal to end passes this check.
            if (start > end)
            {
                throw new Exception("Failed getting pulse file entries. begin > end.");
            }

            List<PulseData> result = new List<PulseData>();
            foreach (DayDir day in days)
            {
                result.AddRange(day.getPlsEntries(start, end));
            }
            return result;
        }
    }
}
