/*
 * Represents one year folder under a device's id directory and passes every query on to the month
 * folders found inside it. The constructor records the parent and the folder name, then reads the
 * disk once to create a MonthDir for each subdirectory; that list is the only state the queries
 * walk. The folder name is read as a year offset from 2000, which lets single-date queries skip a
 * folder whose year differs. Results from the months are concatenated into new lists, and the
 * device type comes from the parent id directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;

namespace SDCardProjectLibrary.Devices.CollectedData
{
    internal class YearDir
    {
        #region Attributes
        /// <summary>
        /// Folder name only, not a full path. getYear and getDate read it as the year minus 2000.
        /// </summary>
        private string name;
        /// <summary>
        /// Owning id directory; it supplies both the base path in getPath and the device type.
        /// </summary>
        private IDDir parent;
        /// <summary>
        /// Filled once by initialize, so month folders added to disk afterwards are not seen by
        /// this instance.
        /// </summary>
        private List<MonthDir> months;
        #endregion

        #region Constructor
        public YearDir(IDDir idDir, string name)
        {
            if (idDir == null) { throw new Exception("Failed creating year directory. Invalid id directory."); }
            if (name == null) { throw new Exception("Failed creating year directory. Invalid name."); }
            
            this.parent = idDir;
            this.name = name;
            // initialize calls getPath, which needs parent and name, so both must be assigned
            // before this call.
            this.initialize();
        }

        private void initialize()
        {
            this.months = new List<MonthDir>();
            DirectoryInfo yearDir = this.getPath();
            // Every subdirectory becomes a MonthDir, whatever its name. The list keeps the order
            // GetDirectories returned, which is not sorted here, and that order carries into every
            // concatenated result. A missing year folder makes GetDirectories throw.
            foreach (DirectoryInfo monthDirInfo in yearDir.GetDirectories())
            {
                this.months.Add(new MonthDir(this,monthDirInfo.Name));
            }
        }
        #endregion

        #region File/Folder Methods
        internal DirectoryInfo getPath()
        {
            // Rebuilt on each call from the parent's path and the name joined by a backslash. For
            // example, a parent path of root\dev and a name of 17 give root\dev\17.
            return new DirectoryInfo(string.Format("{0}\\{1}", parent.getPath(), name));
        }

        internal bool exists(DataFile dataFile)
        {
            if (dataFile == null) { throw new Exception("Failed checking if year directory exists. Invalid data file."); }
            
            // Checks the year first so months of another year are never asked. Returns true as
            // soon as one month reports the file, otherwise false.
            if (dataFile.yearMatches(this.getYear()))
            {
                foreach (MonthDir month in this.months)
                {
                    if (month.exists(dataFile))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private int getYear()
        {
            // Parses the folder name as an offset, so "17" becomes 2017. A non-numeric name makes
            // int.Parse throw, so every query that filters by year fails for such a folder.
            return (2000+int.Parse(this.name));
        }

        internal bool sizeMatches(DataFile dataFile)
        {
            if (dataFile == null) { throw new Exception("Failed checking if year directory sizes match. Invalid data file."); }
            
            // Same year filter and first-match search as exists, but each month answers through
            // MonthDir.sizeMatches.
            if (dataFile.yearMatches(this.getYear()))
            {
                foreach (MonthDir month in this.months)
                {
                    if (month.sizeMatches(dataFile))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region T1
        internal bool hasEntryAt(DateTime dt)
        {
            // A different year returns false without touching the months; otherwise it returns
            // true if any month reports an entry at dt.
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    if (month.hasEntryAt(dt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    // Uses hasEntryAt to find the first month holding dt and reads only from that
                    // month. If dt is in another year or no month has it, the exception below is
                    // thrown rather than null being returned.
                    if (month.hasEntryAt(dt))
                    {
                        return month.getT1Entries(dt);
                    }
                }
            }
            throw new Exception(string.Format("Failed getting entry at {0}", dt));
        }

        internal string getDeviceType()
        {
            return this.parent.getDeviceType();
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // Unlike the single-date methods, there is no year check: every month is asked and
            // applies the range itself. begin equal to end passes the guard; begin after end
            // throws.
            if (begin > end) { throw new Exception("Failed getting t1 entries. begin > end."); }
            
            List<TimedData> t1Entries = new List<TimedData>();
            foreach (MonthDir month in this.months)
            {
                t1Entries.AddRange(month.getT1Entries(begin, end));
            }
            return t1Entries;
        }

        #endregion

        #region Conf
        internal DateTime getDate()
        {
            // January 1 of the folder's year, parsed the same way as getYear, so a non-numeric
            // name throws here too.
            return new DateTime(2000+int.Parse(this.name),1,1);
        }
        /// <summary>
        /// No filter at all: concatenates every month's conf entries in month-list order.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries()
        {
            List<ConfData> entries = new List<ConfData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getConfEntries());
            }
            return entries;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            List<ConfData> entries = new List<ConfData>();
            // Returns an empty list, not an exception, when dt is in another year. Otherwise each
            // month contributes its own matches for dt.
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getConfEntries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime begin, DateTime end)
        {
            // Same pattern as the T1 range query: a guard on the order of the dates, no year
            // filter, and every month consulted.
            if (begin > end) { throw new Exception("Failed getting conf entries. begin > end."); }
            
            List<ConfData> entries = new List<ConfData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getConfEntries(begin, end));
            }
            return entries;
        }

        /// <summary>
        /// The A01 and A02 variants below repeat the three conf shapes: all entries, one date with
        /// the year filter, and a checked range.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            List<ConfA01Data> entries = new List<ConfA01Data>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getConfA01Entries());
            }
            return entries;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> entries = new List<ConfA01Data>();
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getConfA01Entries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime begin, DateTime end)
        {
            if (begin > end) { throw new Exception("Failed getting confa01 entries. begin > end."); }
            
            List<ConfA01Data> entries = new List<ConfA01Data>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getConfA01Entries(begin, end));
            }
            return entries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            List<ConfA02Data> entries = new List<ConfA02Data>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getConfA02Entries());
            }
            return entries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> entries = new List<ConfA02Data>();
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getConfA02Entries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime begin, DateTime end)
        {
            if (begin > end) { throw new Exception("Failed getting confa02 entries. begin > end."); }
            
            List<ConfA02Data> entries = new List<ConfA02Data>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getConfA02Entries(begin, end));
            }
            return entries;
        }


        #endregion

        #region Last Demand
        /// <summary>
        /// Last demand queries use the same three shapes. A new list is built on every call, so
        /// adding to or removing from the result leaves the month list unchanged.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            List<LastDemandData> entries = new List<LastDemandData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getLastDemandEntries());
            }
            return entries;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> entries = new List<LastDemandData>();
            // Another year yields an empty list here, while the range overload below has no year
            // filter.
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getLastDemandEntries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime begin, DateTime end)
        {
            if (begin > end) { throw new Exception("Failed getting ld entries. begin > end."); }
            
            List<LastDemandData> entries = new List<LastDemandData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getLastDemandEntries(begin, end));
            }
            return entries;
        }

        #endregion

        #region Demand Peak
        /// <summary>
        /// Demand peak queries follow the same pattern. Single-date calls outside this year return
        /// an empty list.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            List<DemandPeakData> entries = new List<DemandPeakData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getDemandPeakEntries());
            }
            return entries;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> entries = new List<DemandPeakData>();
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getDemandPeakEntries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end)
        {
            if (begin > end) { throw new Exception("Failed getting dp entries. begin > end."); }
            
            List<DemandPeakData> entries = new List<DemandPeakData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getDemandPeakEntries(begin, end));
            }
            return entries;
        }

        #endregion

        #region Alarm
        /// <summary>
        /// Alarm queries aggregate the same way. Results follow the month-list order, then each
        /// month's own order.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            List<AlarmData> entries = new List<AlarmData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getAlarmEntries());
            }
            return entries;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> entries = new List<AlarmData>();
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getAlarmEntries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime begin, DateTime end)
        {
            if (begin > end) { throw new Exception("Failed getting alarm entries. begin > end."); }
            
            List<AlarmData> entries = new List<AlarmData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getAlarmEntries(begin, end));
            }
            return entries;
        }
        #endregion


        #region Graphic
        /// <summary>
        /// The graphic queries take a name that is passed unchanged to every month. A null name
        /// throws before any month is read, and only the dated overload applies the year filter.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name)
        {
            if(name == null){throw new Exception("Failed getting graphic file entries. Invalid name object.");}
            
            List<GraphicData> entries = new List<GraphicData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getGraphicEntries(name));
            }
            return entries;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt)
        {
            if(name == null){throw new Exception("Failed getting graphic file entries. Invalid name object.");}
            
            List<GraphicData> entries = new List<GraphicData>();
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getGraphicEntries(name, dt));
                }
            }
            return entries;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime begin, DateTime end)
        {
            if(name == null){throw new Exception("Failed getting graphic file entries. Invalid name object.");}
            // The name is validated before the range order, so a null name with reversed dates
            // reports the name error.
            if (begin > end) { throw new Exception("Failed getting graphic file entries. begin > end."); }
            
            List<GraphicData> entries = new List<GraphicData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getGraphicEntries(name, begin, end));
            }
            return entries;
        }

        #endregion

        #region PLS

        /// <summary>
        /// Pulse queries mirror the others: all months, a single dt with the year filter, or a
        /// start-to-end range.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries()
        {
            List<PulseData> entries = new List<PulseData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getPlsEntries());
            }
            return entries;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            List<PulseData> entries = new List<PulseData>();
            if (dt.Year == this.getYear())
            {
                foreach (MonthDir month in this.months)
                {
                    entries.AddRange(month.getPlsEntries(dt));
                }
            }
            return entries;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            // start equal to end is allowed; start after end throws before any month is read.
            if (start > end) { throw new Exception("Failed getting graphic file entries. begin > end."); }
            
            List<PulseData> entries = new List<PulseData>();
            foreach (MonthDir month in this.months)
            {
                entries.AddRange(month.getPlsEntries(start,end));
            }
            return entries;
        }

        #endregion

    }
}
