/*
 * Models one day folder of collected device data on a removable drive and answers queries for that
 * day. The constructor scans the folder once and builds an HourDir for each subfolder. Time-series
 * (T1) lookups and missing-file checks are passed down to those hours. Day-level files
 * (configuration, last demand, demand peak, alarm, graphic, pulse) are read straight from this
 * folder through their factories. Date, ID and device type come from the parent MonthDir, so each
 * result is tied to the month and device above it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Devices;
using SDCardProjectLibrary.Devices.CollectedData;

namespace SDCardProjectLibrary.RemovableDrives.CollectedData
{
    /// <summary>
    /// Sits between MonthDir and HourDir in the folder tree; its name is the day of month as text
    /// and must parse as an integer for getDate and the date checks to work.
    /// </summary>
    internal class DayDir
    {
        /// <summary>
        /// Owning month; the path, date, ID and device type are all read from it on each call, not
        /// cached.
        /// </summary>
        private MonthDir parent;

        /// <summary>
        /// Filled once by initialize from the subfolders present at construction; folders added to
        /// disk later are not seen by this instance.
        /// </summary>
        private List<HourDir> hours;

        private String name;

        /// <summary>
        /// Both arguments are checked before initialize runs, because initialize needs parent and
        /// name to build the path it scans.
        /// </summary>
        public DayDir(MonthDir month, String name)
        {
            if (month == null)
            {
                throw new Exception("Failed creating day directory. Invalid month.");
            }

            if (name == null)
            {
                throw new Exception("Failed creating day directory. Invalid name.");
            }

            this.parent = month;
            this.name = name;

            // Scans the disk right away, so the day folder must already exist or GetDirectories
            // throws DirectoryNotFoundException out of the constructor.
            initialize();
        }

        private void initialize()
        {
            DirectoryInfo directory = getPath();
            hours = new List<HourDir>();

            // Every subfolder becomes an hour, whatever its name; HourDir receives this instance
            // so it can reach date and device details through it.
            foreach (DirectoryInfo subdirectory in directory.GetDirectories())
            {
                hours.Add(new HourDir(this, subdirectory.Name));
            }
        }

        internal DirectoryInfo getPath()
        {
            // Joins the parent path and this name with a backslash, for example a parent path
            // ending in month folder 03 and name "07" gives "...\03\07".
            return new DirectoryInfo(String.Format("{0}\\{1}", parent.getPath(), name));
        }

        /// <summary>
        /// Returns either nothing or a full set: if any day-level file is new or changed, or any
        /// hour reports missing files, all day-level files plus the hours' missing files are
        /// returned together, so meta files always go out with the day data they belong to.
        /// </summary>
        internal List<DataFile> findMissingFiles(DeviceData deviceData)
        {
            if (deviceData == null)
            {
                throw new Exception("Failed finding missing files. Invalid device data.");
            }

            List<DataFile> missingFiles = new List<DataFile>();

            // Tests only files lying directly in the day folder, not the hour subfolders.
            bool copyMetaFiles = shouldCopyMetaFiles(deviceData);
            bool copyDayFiles;

            // Collected whether or not meta files need copying, because its count also decides
            // whether the meta files are added.
            List<DataFile> missingDayFiles = findAllMissingDayFiles(deviceData);
            copyDayFiles = (missingDayFiles.Count > 0);

            if (copyMetaFiles || copyDayFiles)
            {
                missingFiles.AddRange(getAllMetaFiles());
                missingFiles.AddRange(missingDayFiles);
            }

            return missingFiles;
        }

        /// <summary>
        /// Joins the missing files of every hour in hours order; an exception from any hour is not
        /// caught and ends the whole search.
        /// </summary>
        private List<DataFile> findAllMissingDayFiles(DeviceData deviceData)
        {
            if (deviceData == null)
            {
                throw new Exception("Failed finding missing day files. Invalid device data.");
            }

            List<DataFile> missingDayFiles = new List<DataFile>();
            foreach (HourDir hour in hours)
            {
                missingDayFiles.AddRange(hour.findMissingFiles(deviceData));
            }
            return missingDayFiles;
        }

        /// <summary>
        /// Stops at the first day-level file that deviceData does not know or whose size differs,
        /// so a single changed file is enough to return true; an empty folder gives false.
        /// </summary>
        private bool shouldCopyMetaFiles(DeviceData deviceData)
        {
            if (deviceData == null)
            {
                throw new Exception("Failed checking if meta files should be copied. Invalid device data.");
            }

            DirectoryInfo thisDayPath = getPath();

            foreach (FileInfo thisDayFile in thisDayPath.GetFiles())
            {
                DataFile dayFile = new DataFile(getDate(), thisDayFile, getID(), getDeviceType());
                if (!deviceData.exists(dayFile) || (deviceData.exists(dayFile) && !deviceData.sizeMatches(dayFile)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Wraps every file directly in the day folder, with no filtering by file type, stamped
        /// with this day's date, ID and device type.
        /// </summary>
        private List<DataFile> getAllMetaFiles()
        {
            List<DataFile> metaFiles = new List<DataFile>();
            DirectoryInfo thisDayPath = getPath();

            foreach (FileInfo thisDayFile in thisDayPath.GetFiles())
            {
                metaFiles.Add(new DataFile(getDate(), thisDayFile, getID(), getDeviceType()));
            }

            return metaFiles;
        }

        /// <summary>
        /// Takes year and month from the parent and the day from the folder name, for example month
        /// date for March and name "07" give the 7th of March; a name that is not a number throws
        /// FormatException, and a day past the month's end throws ArgumentOutOfRangeException.
        /// </summary>
        internal DateTime getDate()
        {
            DateTime monthDate = parent.getDate();
            return new DateTime(monthDate.Year, monthDate.Month, int.Parse(name));
        }

        internal String getID()
        {
            return parent.getID();
        }

        internal String getDeviceType()
        {
            return parent.getDeviceType();
        }

        /// <summary>
        /// Compares only the day of month with this folder, then asks each hour; true as soon as
        /// one hour has an entry at dt.
        /// </summary>
        internal bool hasEntryAt(DateTime dt)
        {
            if (dt.Day == int.Parse(name))
            {
                foreach (HourDir hour in hours)
                {
                    if (hour.hasEntryAt(dt))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the entries of the first hour that reports an entry at dt; if the day does not
        /// match or no hour has one, it throws instead of returning an empty result.
        /// </summary>
        internal TimedData getT1Entries(DateTime dt)
        {
            if (dt.Day == int.Parse(name))
            {
                foreach (HourDir hour in hours)
                {
                    if (hour.hasEntryAt(dt))
                    {
                        return hour.getT1Entries(dt);
                    }
                }
            }

            throw new Exception(String.Format("Failed getting entry at {0}", dt));
        }

        /// <summary>
        /// Only the order of begin and end is checked here; the full range goes to every hour, and
        /// HourDir decides which entries fall inside it.
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting t1 entries. begin > end.");
            }
            else
            {
                List<TimedData> entries = new List<TimedData>();
                foreach (HourDir hrDir in hours)
                {
                    // A failing hour is skipped so the remaining hours still add their entries;
                    // the result can be partial without the caller knowing.
                    try
                    {
                        entries.AddRange(hrDir.getT1Entries(begin, end));
                    }
                    catch (Exception)
                    {
                    }
                }
                return entries;
            }
        }

        /// <summary>
        /// Gathers every T1 entry of every hour in hours order, skipping hours whose read throws.
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries()
        {
            List<TimedData> entries = new List<TimedData>();
            foreach (HourDir hrDir in hours)
            {
                try
                {
                    entries.AddRange(hrDir.getT1Entries());
                }
                catch (Exception)
                {
                }
            }
            return entries;
        }

        /// <summary>
        /// Reads the configuration file of this day folder for this device type; any failure,
        /// including a missing file, gives an empty list instead of an exception.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries()
        {
            try
            {
                IConfFile file = ConfFileFactory.readConfFile(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<ConfData>();
        }

        /// <summary>
        /// Only the day of month of dt is compared with the folder name; month and year are not
        /// checked here, so the parent level must already have chosen the right month.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            List<ConfData> rval = new List<ConfData>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    IConfFile file = ConfFileFactory.readConfFile(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// The range test works on whole days (see dateFallsIntoRange), so a range that touches
        /// this day at any hour includes the whole day's file.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(DateTime start, DateTime end)
        {
            List<ConfData> rval = new List<ConfData>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    IConfFile file = ConfFileFactory.readConfFile(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Cuts the time off begin and end so they can be compared with thisDate, which getDate
        /// gives at midnight. For example, begin at 14:00 on day 5 and end at 09:00 on day 7 become
        /// day 5 and day 7 at midnight, so days 5, 6 and 7 all pass; without the cut, day 5 at
        /// midnight would be earlier than 14:00 and would be left out. A reversed range gives
        /// false.
        /// </summary>
        private bool dateFallsIntoRange(DateTime begin, DateTime end, DateTime thisDate)
        {
            DateTime strippedBegin = new DateTime(begin.Year, begin.Month, begin.Day);
            DateTime strippedEnd = new DateTime(end.Year, end.Month, end.Day);
            return (strippedBegin <= strippedEnd) && (strippedBegin <= thisDate) && (strippedEnd >= thisDate);
        }

        /// <summary>
        /// Same pattern as getConfEntries, but reads the ConfA01 variant of the configuration file;
        /// errors give an empty list.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            try
            {
                ConfA01File file = ConfFileFactory.readConfA01File(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<ConfA01Data>();
        }

        /// <summary>
        /// Day-of-month match only, like the other single-date readers.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> rval = new List<ConfA01Data>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    ConfA01File file = ConfFileFactory.readConfA01File(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Whole-day range test, then reads the ConfA01 file; read errors leave the list empty.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime start, DateTime end)
        {
            List<ConfA01Data> rval = new List<ConfA01Data>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    ConfA01File file = ConfFileFactory.readConfA01File(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Reads the ConfA02 variant of the configuration file for this device type; errors give an
        /// empty list.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            try
            {
                ConfA02File file = ConfFileFactory.readConfA02File(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<ConfA02Data>();
        }

        /// <summary>
        /// Day-of-month match only; month and year of dt are not compared.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> rval = new List<ConfA02Data>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    ConfA02File file = ConfFileFactory.readConfA02File(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Whole-day range test, then reads the ConfA02 file; read errors leave the list empty.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime start, DateTime end)
        {
            List<ConfA02Data> rval = new List<ConfA02Data>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    ConfA02File file = ConfFileFactory.readConfA02File(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Reads the last-demand file, whose factory takes the device type as well as the folder
        /// path; errors give an empty list.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            try
            {
                LastDemandFile file = LastDemandFileFactory.readLastDemandFile(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<LastDemandData>();
        }

        /// <summary>
        /// Day-of-month match only; errors while reading leave the list empty.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> rval = new List<LastDemandData>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    LastDemandFile file = LastDemandFileFactory.readLastDemandFile(getDeviceType(), getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Whole-day range test, then reads the last-demand file for this device type.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime start, DateTime end)
        {
            List<LastDemandData> rval = new List<LastDemandData>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    LastDemandFile file = LastDemandFileFactory.readLastDemandFile(getDeviceType(),getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Unlike the configuration and last-demand readers, the demand-peak factory gets only the
        /// folder path, not the device type.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            try
            {
                DemandPeakFile file = DemandPeakFactory.readDemandPeakFile(getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<DemandPeakData>();
        }

        /// <summary>
        /// Day-of-month match only; read errors leave the list empty.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> rval = new List<DemandPeakData>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    DemandPeakFile file = DemandPeakFactory.readDemandPeakFile(getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Whole-day range test, then reads the demand-peak file from this folder.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries(
            DateTime start, DateTime end)
        {
            List<DemandPeakData> rval = new List<DemandPeakData>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    DemandPeakFile file = DemandPeakFactory.readDemandPeakFile(getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Reads the alarm file from the folder path alone; errors give an empty list.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            try
            {
                AlarmFile file = AlarmFileFactory.readAlarmFile(getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<AlarmData>();
        }

        /// <summary>
        /// Day-of-month match only; read errors leave the list empty.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> rval = new List<AlarmData>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    AlarmFile file = AlarmFileFactory.readAlarmFile(getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Whole-day range test, then reads the alarm file.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries(DateTime start, DateTime end)
        {
            List<AlarmData> rval = new List<AlarmData>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    AlarmFile file = AlarmFileFactory.readAlarmFile(getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// The name parameter here picks which graphic file to read inside this day folder; it
        /// hides the field of the same name, so getPath still uses the field through its own code.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(String name)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            try
            {
                GraphicFile file = GraphicFileFactory.readGraphicFile(getPath().FullName, name);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<GraphicData>();
        }

        /// <summary>
        /// The parameter name picks the graphic file, while this.name is the folder's day number
        /// used for the day-of-month match.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(String name, DateTime dt)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            // A null file name throws before any date check, but a non-matching day still returns
            // an empty list rather than an error.
            List<GraphicData> rval = new List<GraphicData>();

            if (dt.Day == int.Parse(this.name))
            {
                try
                {
                    GraphicFile file = GraphicFileFactory.readGraphicFile(getPath().FullName, name);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }

            return rval;
        }

        /// <summary>
        /// Null file name throws; otherwise the whole-day range test decides whether the named
        /// graphic file is read.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(String name, DateTime start, DateTime end)
        {
            if (name == null)
            {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }
            List<GraphicData> rval = new List<GraphicData>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    GraphicFile file = GraphicFileFactory.readGraphicFile(getPath().FullName, name);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Reads the pulse file of this day folder from the path alone; errors give an empty list.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries()
        {
            try
            {
                PulseFile file = PulseFileFactory.readPulseFile(getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception)
            {
            }
            return new List<PulseData>();
        }

        /// <summary>
        /// Day-of-month match only; read errors leave the list empty.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            List<PulseData> rval = new List<PulseData>();

            if (dt.Day == int.Parse(name))
            {
                try
                {
                    PulseFile file = PulseFileFactory.readPulseFile(getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }

        /// <summary>
        /// Whole-day range test, then reads the pulse file; read errors leave the list empty.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            List<PulseData> rval = new List<PulseData>();
            if (dateFallsIntoRange(start, end, this.getDate()))
            {
                try
                {
                    PulseFile file = PulseFileFactory.readPulseFile(getPath().FullName);
                    rval.AddRange(file.getAllEntries());
                }
                catch (Exception)
                {
                }
            }
            return rval;
        }
    }
}
