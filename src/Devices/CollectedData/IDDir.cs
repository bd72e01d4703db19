/*
 * Represents one id directory beneath a device directory and answers queries about the data files
 * stored under it. The constructor checks its parent and name, then scans the directory on disk
 * once and builds one YearDir per subdirectory. Every later query uses only that list, so folders
 * added or removed afterwards are not seen. Each query fans out to the YearDir objects and either
 * stops at the first one that answers yes, or joins all their results into a new list in the order
 * the file system listed the year folders. Range queries reject a begin later than the end before
 * any year is consulted.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;

namespace SDCardProjectLibrary.Devices.CollectedData
{
    /// <summary>
    /// id dizinlerini temsil eder
    /// </summary>
    class IDDir
    {
        /// <summary>
        /// The id this directory stands for. It is the last segment of the path built by getPath,
        /// and data files are compared with it through idMatches.
        /// </summary>
        String name;
        /// <summary>
        /// The owning device directory, used both to build this directory's path and to answer
        /// getDeviceType.
        /// </summary>
        DeviceDir parent;
        /// <summary>
        /// Filled once by initialize, with one entry per subdirectory present at construction time.
        /// </summary>
        List<YearDir> years;

        /// <summary>
        /// Both arguments must be non-null; otherwise a plain Exception is thrown before any field
        /// is set.
        /// </summary>
        public IDDir(DeviceDir deviceDir, String name)
        {
            //1. if args are valid
            if (deviceDir == null) 
            { 
                throw new Exception("Failed creating id directory. Invalid device directory."); 
            }

            if (name == null) 
            { 
                throw new Exception("Failed creating id directory. Invalid name."); 
            }

            // The fields must be set before initialize runs, because initialize calls getPath,
            // which reads both parent and name.
            parent = deviceDir; this.name = name;

            //2. initialize
            initialize();
        }

        /// <summary>
        /// (bi) dizininden kendisine ait dizinlerini okuyarak initialize eder
        /// </summary>
        void initialize()
        {
            // A fresh list is created here, so running initialize again would replace the year
            // entries rather than add duplicates.
            years = new List<YearDir>();

            DirectoryInfo idPath = getPath();
            // GetDirectories throws if the path does not exist, so constructing an IDDir for a
            // missing folder fails at this point. Plain files lying directly in the id folder are
            // ignored.
            foreach (DirectoryInfo yearPath in idPath.GetDirectories())
            {
                // Each YearDir receives this object as its owner, but only the folder name, not
                // the full path.
                years.Add(new YearDir(this, yearPath.Name));
            }
        }

        internal DirectoryInfo getPath()
        {
            // The path is joined with a literal backslash rather than Path.Combine, with the
            // parent's getPath result formatted as text. For example, a parent path of C:\dev1 and
            // a name of 42 give C:\dev1\42.
            return new DirectoryInfo(string.Format("{0}\\{1}", parent.getPath(), name));
        }

        /// <summary>
        /// girilen dosyanın ismi, boyutu ile eşitse true döndürür. Yoksa false.
        /// </summary>
        internal bool exists(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new Exception("Failed checking if id directory exists. Invalid data file.");
            }

            // A data file whose id does not match this directory gets false without any year being
            // consulted. Otherwise the first year that reports the file ends the search with true.
            if (dataFile.idMatches(name))
            {
                foreach (YearDir year in years)
                {
                    if (year.exists(dataFile))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// girilen dosyanın isminin id ile başlaması ve boyutunun eşit olması halinde true; aksi halde false döndürür.
        /// </summary>
        internal bool sizeMatches(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new Exception("Failed checking if id directory sizes matches. Invalid data file.");
            }

            // Follows the same pattern as exists, but asks each year about sizeMatches. A true
            // result therefore needs both an id match and one year that confirms the size.
            if (dataFile.idMatches(name))
            {
                foreach (YearDir year in years)
                {
                    if (year.sizeMatches(dataFile))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Verilen tarihte kayıt olup olmadığını bulur.
        /// </summary>
        internal bool hasEntryAt(DateTime dt)
        {
            // No argument check is needed because DateTime is a value type. An id directory with
            // no year folders always answers false.
            foreach (YearDir year in years)
            {
                if (year.hasEntryAt(dt))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Verilen tarihteki kayıtları, TimedData nesnesi olarak dönderir.
        /// </summary>
        internal TimedData getT1Entries(DateTime dt)
        {
            // Scans the years in list order and hands the request to the first year that reports
            // an entry at dt. If two years both claimed that time, only the first would be used.
            foreach (YearDir year in years)
            {
                if (year.hasEntryAt(dt))
                {
                    return year.getT1Entries(dt);
                }
            }

            // Reached when no year has an entry, including when years is empty. Callers can avoid
            // this exception by checking hasEntryAt first.
            throw new Exception(string.Format("Failed getting entry at {0}", dt));
        }

        /// <summary>
        /// Delegates straight to the owning device directory; the id directory keeps no type of its
        /// own.
        /// </summary>
        internal string getDeviceType()
        {
            return parent.getDeviceType();
        }

        /// <summary>
        /// Begin-end arasındaki kayıtları dönderir.
        /// end tarihi dahil
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // A begin equal to end passes this check and gives a single-instant range; only a
            // reversed range throws.
            if (begin > end)
            { 
                throw new Exception("Failed getting t1 entries. begin > end.");
            }
            // Results are gathered year by year into a new list, so the caller gets its own
            // collection whose order follows the years list.
            List<TimedData> ret = new List<TimedData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getT1Entries(begin, end));
            }

            return ret;
        }

        /// <summary>
        /// The conf, A01, A02, last demand, demand peak, alarm and pulse queries below share three
        /// overloads. One has no filter, one takes a single time dt, and one takes a begin–end
        /// range that is checked first. Each overload merges the per-year results into a new list.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries()
        {
            List<ConfData> ret = new List<ConfData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfEntries());
            }

            return ret;
        }

        /// <summary>
        /// This single-time overload does no checking of its own; each YearDir decides which of its
        /// entries match dt.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            List<ConfData> ret = new List<ConfData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfEntries(dt));
            }

            return ret;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            { 
                throw new Exception("Failed getting conf entries. begin > end.");
            }
            List<ConfData> ret = new List<ConfData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfEntries(begin, end));
            }

            return ret;
        }

        /// <summary>
        /// ConfA01Data entries are collected the same way as ConfData. The two kinds come from
        /// separate per-year calls and never appear mixed in one result.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            List<ConfA01Data> ret = new List<ConfA01Data>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfA01Entries());
            }

            return ret;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> ret = new List<ConfA01Data>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfA01Entries(dt));
            }

            return ret;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting confa01 entries. begin > end.");
            }
            List<ConfA01Data> ret = new List<ConfA01Data>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfA01Entries(begin, end));
            }

            return ret;
        }

        /// <summary>
        /// Gathers ConfA02Data objects, the records holding the per-phase Overvalue and Undervalue
        /// properties, from every year folder.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            List<ConfA02Data> ret = new List<ConfA02Data>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfA02Entries());
            }

            return ret;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> ret = new List<ConfA02Data>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfA02Entries(dt));
            }

            return ret;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting confa02 entries. begin > end.");
            }
            List<ConfA02Data> ret = new List<ConfA02Data>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getConfA02Entries(begin, end));
            }

            return ret;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            List<LastDemandData> ret = new List<LastDemandData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getLastDemandEntries());
            }

            return ret;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> ret = new List<LastDemandData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getLastDemandEntries(dt));
            }

            return ret;
        }

        /// <summary>
        /// When no year holds last demand data in the range, the result is an empty list, not an
        /// exception; only a reversed range throws.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting ld entries. begin > end.");
            }
            List<LastDemandData> ret = new List<LastDemandData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getLastDemandEntries(begin, end));
            }

            return ret;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            List<DemandPeakData> ret = new List<DemandPeakData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getDemandPeakEntries());
            }

            return ret;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> ret = new List<DemandPeakData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getDemandPeakEntries(dt));
            }

            return ret;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting dp entries. begin > end.");
            }
            List<DemandPeakData> ret = new List<DemandPeakData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getDemandPeakEntries(begin, end));
            }

            return ret;
        }

        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            List<AlarmData> ret = new List<AlarmData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getAlarmEntries());
            }

            return ret;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> ret = new List<AlarmData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getAlarmEntries(dt));
            }

            return ret;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting alarm entries. begin > end.");
            }
            List<AlarmData> ret = new List<AlarmData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getAlarmEntries(begin, end));
            }

            return ret;
        }

        /// <summary>
        /// In the graphic queries, the parameter called name hides the field of the same name. Here
        /// name is the requested graphic name passed to each YearDir, not this directory's id.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(String name)
        {
            // A null graphic name is rejected before any year is asked.
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            List<GraphicData> ret = new List<GraphicData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getGraphicEntries(name));
            }

            return ret;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(String name, DateTime dt)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            List<GraphicData> ret = new List<GraphicData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getGraphicEntries(name, dt));
            }

            return ret;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(String name, DateTime begin, DateTime end)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            // The name check runs before the range check, so a call with both a null name and a
            // reversed range reports the name problem.
            if (begin > end)
            {
                throw new Exception("Failed getting graphic file entries. begin > end.");
            }
            List<GraphicData> ret = new List<GraphicData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getGraphicEntries(name, begin, end));
            }

            return ret;
        }

        internal IEnumerable<PulseData> getPlsEntries()
        {
            List<PulseData> ret = new List<PulseData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getPlsEntries());
            }

            return ret;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            List<PulseData> ret = new List<PulseData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getPlsEntries(dt));
            }

            return ret;
        }

        /// <summary>
        /// The pulse range overload calls its bounds start and end but applies the same rule: start
        /// equal to end is allowed, and start after end throws.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting pulse file entries. begin > end.");
            }
            List<PulseData> ret = new List<PulseData>();
            foreach (YearDir year in years)
            {
                ret.AddRange(year.getPlsEntries(start, end));
            }

            return ret;
        }
    }
}
