/*
 * Models one day folder inside a MonthDir. The folder name is used as the day of the month. When
 * it is built, it scans its subfolders once into HourDir children. It answers whether a data file
 * is already in the folder and whether its size matches, sending hour files to the children and
 * looking up other files directly in this folder. It also reads the day-level meta files
 * (configuration, A01, A02, last demand, demand peak, alarm, graphic and pulse) through their
 * factories. Each kind has three overloads: all entries, entries for a given day, and entries for
 * a date range. Read failures are swallowed, and the reader returns an empty list.
 */
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Devices.CollectedData {

    class DayDir {

        /// <summary>
        /// Folder name, parsed with int.Parse wherever a day number is needed, so "07" reads as 7.
        /// The constructor only rejects null, so a non-numeric name passes construction and throws
        /// FormatException later, in exists, sizeMatches, getDate and the day and range readers.
        /// </summary>
        private string name;
        /// <summary>
        /// Gives the base path, the device type and the year and month. Several of these calls go
        /// up the parent chain each time they are used.
        /// </summary>
        private MonthDir parent;

        /// <summary>
        /// Filled once by initialize from the subfolders present at construction. Hour folders
        /// created afterwards are not seen by this instance.
        /// </summary>
        private List<HourDir> hours;
        
        /// <summary>
        /// Validates the arguments, then reads the disk through initialize. The folder must
        /// therefore exist when the object is built, or GetDirectories throws
        /// DirectoryNotFoundException.
        /// </summary>
        public DayDir(MonthDir monthDir, string name) {
            if (monthDir == null) {
                throw new Exception("Failed creating day directory. Invalid month directory object.");
            }
            if (name == null) {
                throw new Exception("Failed creating day directory. Invalid name.");
            }

            this.name = name;
            this.parent = monthDir;

            initialize();
        }

        private void initialize() {
            hours = new List<HourDir>();

            DirectoryInfo path = getPath();
            // Every subfolder becomes an HourDir, whatever its name. The order of the list follows
            // GetDirectories, and the hour-based lookups and range results follow that order too.
            foreach (DirectoryInfo hourD in path.GetDirectories()) {
                hours.Add(new HourDir(this, hourD.Name));
            }
        }

        internal DirectoryInfo getPath() {
            // Joins the parent path and the name with a backslash: a parent path "X:\root\M" and
            // name "07" give "X:\root\M\07". Each call builds a new DirectoryInfo from
            // parent.getPath(), so the full chain is rebuilt every time.
            return new DirectoryInfo(string.Format("{0}\\{1}", parent.getPath(), name));
        }

        /// <summary>
        /// Returns false when the file belongs to another day, without touching the disk. For this
        /// day, hour files go to the HourDir children; any other file is looked up by its bare name
        /// directly in this folder.
        /// </summary>
        internal bool exists(DataFile dataFile) {
            if (dataFile == null) {
                throw new Exception("Failed checking if data file exists. Invalid data file object.");
            }

            if (dataFile.dayMatches(int.Parse(name))) {
                if (dataFile.isHourFile()) {
                    return hourFileExists(dataFile);
                }

                DirectoryInfo path = getPath();
                // The file name is used as a GetFiles search pattern, so a name containing * or ?
                // matches any file that fits the pattern rather than one exact name.
                if (pathHasFile(path, dataFile.getFile().Name)) {
                    return true;
                }
            }

            return false;
        }

        private bool hourFileExists(DataFile dataFile) {
            if (dataFile == null) {
                throw new Exception("Failed checking if hour file exists. Invalid data file object.");
            }

            // The first child that reports the file wins. With no hour folders, the result is
            // false.
            foreach (HourDir hour in hours) {
                if (hour.exists(dataFile)) {
                    return true;
                }
            }

            return false;
        }

        private bool pathHasFile(DirectoryInfo path, string name) {
            if (path == null) {
                throw new Exception("Failed checking if path has file. Invalid path.");
            }
            if (name == null) {
                throw new Exception("Failed checking if path has file. Invalid name.");
            }

            FileInfo[] files = path.GetFiles(name);

            return (files.Length > 0);
        }

        /// <summary>
        /// Mirrors exists, but compares file lengths instead of checking that the file is present.
        /// A day mismatch again returns false.
        /// </summary>
        internal bool sizeMatches(DataFile dataFile) {
            if (dataFile == null) {
                throw new Exception("Failed checking if size matches. Invalid data file object.");
            }

            if (dataFile.dayMatches(int.Parse(name))) {
                if (dataFile.isHourFile()) {
                    return hourFileSizeMatches(dataFile);
                }

                DirectoryInfo path = getPath();
                // The copy in this folder is not checked for existence first. FileInfo.Length
                // throws FileNotFoundException when the copy is missing, so an absent file
                // surfaces as an exception here rather than as false.
                if (fileSizesMatch(dataFile.getFile(), path, dataFile.getFile().Name)) {
                    return true;
                }
            }

            return false;
        }

        private bool hourFileSizeMatches(DataFile dataFile) {
            if (dataFile == null) {
                throw new Exception("Failed checking if hour file size matches. Invalid data file object.");
            }

            // True as soon as any hour folder reports a matching size, checked in list order.
            foreach (HourDir hour in hours) {
                if (hour.sizeMatches(dataFile)) {
                    return true;
                }
            }

            return false;
        }

        private bool fileSizesMatch(FileInfo srcFile, DirectoryInfo path, string name) {
            if (srcFile == null) {
                throw new Exception("Failed checking if file sizes match. Invalid source file.");
            }
            if (path == null) {
                throw new Exception("Failed checking if file sizes match. Invalid path.");
            }
            if (name == null) {
                throw new Exception("Failed checking if file sizes match. Invalid name.");
            }

            // Only the byte counts are compared. A copy with the same length but different content
            // counts as matching.
            FileInfo file = new FileInfo(string.Format("{0}\\{1}", path.FullName, name));
            return (file.Length == srcFile.Length);
        }

        /// <summary>
        /// Only the day of the month of dt is compared with the folder name. The year and month of
        /// dt are not checked in this class.
        /// </summary>
        internal bool hasEntryAt(DateTime dt) {
            if (dt.Day == int.Parse(name)) {
                foreach (HourDir hour in hours) {
                    if (hour.hasEntryAt(dt)) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the entries of the first hour folder that has one at dt. When the day differs or
        /// no hour has an entry, it throws instead of returning empty, so hasEntryAt is the
        /// non-throwing check.
        /// </summary>
        internal TimedData getT1Entries(DateTime dt) {
            if (dt.Day == int.Parse(name)) {
                foreach (HourDir hour in hours) {
                    if (hour.hasEntryAt(dt)) {
                        return hour.getT1Entries(dt);
                    }
                }
            }

            throw new Exception(string.Format("Failed getting entry at {0}", dt));
        }

        /// <summary>
        /// The device type is passed to the conf and last-demand factories. The demand peak, alarm,
        /// graphic and pulse factories do not take it.
        /// </summary>
        internal string getDeviceType() {
            return parent.getDeviceType();
        }

        /// <summary>
        /// There is no day filter at this level: every hour folder is asked for the range. An
        /// inverted range throws before any folder is read.
        /// </summary>
        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end) {
            if (begin > end) {
                throw new Exception("Gailed getting t1 entries. Begin date > end date.");
            }

            List<TimedData> list = new List<TimedData>();
            foreach (HourDir hour in hours) {
                // An exception from one hour folder drops only that hour's entries. The other
                // hours are still collected and returned.
                try {
                    list.AddRange(hour.getT1Entries(begin, end));
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Takes the year and month from the parent and the day from the name, at midnight. A name
        /// such as "31" under a 30-day month makes the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal DateTime getDate() {
            DateTime dt = parent.getDate();
            return new DateTime(dt.Year, dt.Month, int.Parse(name));
        }

        /// <summary>
        /// Any exception, including a missing file, gives an empty list, so an empty result does
        /// not tell an absent file from an unreadable one.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries() {
            try {
                // The factory receives the device type and this folder's full path. The file name
                // is chosen inside the factory.
                IConfFile file = ConfFileFactory.readConfFile(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<ConfData>();
        }

        /// <summary>
        /// Only the day of the month is compared. On a mismatch, the empty list is returned without
        /// reading the disk.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(DateTime dt) {
            List<ConfData> list = new List<ConfData>();
            if (dt.Day == int.Parse(name)) {
                try {
                    IConfFile file = ConfFileFactory.readConfFile(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Unlike the other range readers, this overload does not throw on begin &gt; end.
        /// dateFallsIntoRange returns false for that case, so an inverted range gives an empty
        /// list.
        /// </summary>
        internal IEnumerable<ConfData> getConfEntries(DateTime begin, DateTime end) {
            List<ConfData> list = new List<ConfData>();
            // The times of begin and end are dropped, so a begin of 10:00 on this same day
            // still includes the day.
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    IConfFile file = ConfFileFactory.readConfFile(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Inclusive on both ends, with the times of begin and end dropped as on the card. An
        /// inverted range gives false instead of throwing.
        /// </summary>
        private bool dateFallsIntoRange(DateTime begin, DateTime end, DateTime thisDate) {
            // This check uses the full times, so on the same day a begin of 12:00 with an end of
            // 08:00 is rejected, although both dates equal thisDate.
            if (begin > end) {
                return false;
            }

            // thisDate comes from getDate at midnight, so comparing it with .Date is exact. A
            // begin of 10:00 on this day has begin.Date equal to thisDate, not greater, and
            // passes.
            if (begin.Date > thisDate) {
                return false;
            }

            // An end of 00:00 on this day still includes the day, since end.Date equals thisDate.
            if (end.Date < thisDate) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as getConfEntries, using the A01 reader. The result is empty on any read
        /// failure.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries() {
            try {
                ConfA01File file = ConfFileFactory.readConfA01File(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<ConfA01Data>();
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt) {
            List<ConfA01Data> list = new List<ConfA01Data>();
            if (dt.Day == int.Parse(name)) {
                try {
                    ConfA01File file = ConfFileFactory.readConfA01File(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Throws on an inverted range before the date check, unlike getConfEntries(begin, end).
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime begin, DateTime end) {
            if (begin > end) {
                throw new Exception("Failed getting confa01 entries. begin > end.");
            }

            List<ConfA01Data> list = new List<ConfA01Data>();
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    ConfA01File file = ConfFileFactory.readConfA01File(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Same pattern with the A02 reader. Failures give an empty list.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries() {
            try {
                ConfA02File file = ConfFileFactory.readConfA02File(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<ConfA02Data>();
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt) {
            List<ConfA02Data> list = new List<ConfA02Data>();
            if (dt.Day == int.Parse(name)) {
                try {
                    ConfA02File file = ConfFileFactory.readConfA02File(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// An inverted range throws. Otherwise the whole file is returned when this day falls
        /// inside the range; entries are not filtered by time.
        /// </summary>
        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime begin, DateTime end) {
            if (begin > end) {
                throw new Exception("Failed getting confa02 entries. begin > end.");
            }

            List<ConfA02Data> list = new List<ConfA02Data>();
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    ConfA02File file = ConfFileFactory.readConfA02File(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// The last-demand factory also takes the device type, like the conf readers.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries() {
            try {
                LastDemandFile file = LastDemandFileFactory.readLastDemandFile(getDeviceType(), getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<LastDemandData>();
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt) {
            List<LastDemandData> list = new List<LastDemandData>();
            if (dt.Day == int.Parse(name)) {
                try {
                    LastDemandFile file = LastDemandFileFactory.readLastDemandFile(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Throws on begin &gt; end. A day outside the range gives an empty list without reading
        /// the file.
        /// </summary>
        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime begin, DateTime end) {
            if (begin > end) {
                throw new Exception("Failed getting ld entries. begin > end.");
            }

            List<LastDemandData> list = new List<LastDemandData>();
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    LastDemandFile file = LastDemandFileFactory.readLastDemandFile(getDeviceType(), getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// The demand peak factory is given only the folder path, with no device type.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries() {
            try {
                DemandPeakFile file = DemandPeakFactory.readDemandPeakFile(getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<DemandPeakData>();
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt) {
            List<DemandPeakData> list = new List<DemandPeakData>();
            if (dt.Day == int.Parse(name)) {
                try {
                    DemandPeakFile file = DemandPeakFactory.readDemandPeakFile(getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// The range only decides whether this day's file is read; its entries are returned whole.
        /// </summary>
        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end) {
            if (begin > end) {
                throw new Exception("Failed getting demand peak entries. begin > end.");
            }

            List<DemandPeakData> list = new List<DemandPeakData>();
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    DemandPeakFile file = DemandPeakFactory.readDemandPeakFile(getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }
        
        /// <summary>
        /// Any read failure gives an empty list.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries() {
            try {
                AlarmFile file = AlarmFileFactory.readAlarmFile(getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<AlarmData>();
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt) {
            List<AlarmData> list = new List<AlarmData>();
            if (dt.Day == int.Parse(name)) {
                try {
                    AlarmFile file = AlarmFileFactory.readAlarmFile(getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Throws on an inverted range. The match on the date alone includes the whole file for any
        /// overlapping day.
        /// </summary>
        internal IEnumerable<AlarmData> getAlarmEntries(DateTime begin, DateTime end) {
            if (begin > end) {
                throw new Exception("Failed gettign alarm entries. begin > end.");
            }

            List<AlarmData> list = new List<AlarmData>();
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    AlarmFile file = AlarmFileFactory.readAlarmFile(getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// The name parameter selects which graphic file the factory reads from this folder. A null
        /// name throws before anything is read.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name) {
            if (name == null) {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            try {
                GraphicFile file = GraphicFileFactory.readGraphicFile(getPath().FullName, name);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<GraphicData>();
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt) {
            if (name == null) {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            List<GraphicData> list = new List<GraphicData>();
            // this.name is needed here because the name parameter hides the field that holds the
            // day number.
            if (dt.Day == int.Parse(this.name)) {
                try {
                    GraphicFile file = GraphicFileFactory.readGraphicFile(getPath().FullName, name);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime begin, DateTime end) {
            if (name == null) {
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            }

            // The null name is checked before the range, so a call with both a null name and an
            // inverted range reports the name.
            if (begin > end) {
                throw new Exception("Failed gettign graphic file entries. begin > end.");
            }

            List<GraphicData> list = new List<GraphicData>();
            if (dateFallsIntoRange(begin, end, getDate())) {
                try {
                    GraphicFile file = GraphicFileFactory.readGraphicFile(getPath().FullName, name);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// Any read failure gives an empty list.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries() {
            try {
                PulseFile file = PulseFileFactory.readPulseFile(getPath().FullName);
                return file.getAllEntries();
            }
            catch (Exception) {
            }

            return new List<PulseData>();
        }

        /// <summary>
        /// Only the day of the month of dt is compared with the folder name before the file is
        /// read.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(DateTime dt) {
            List<PulseData> list = new List<PulseData>();
            if (dt.Day == int.Parse(name)) {
                try {
                    PulseFile file = PulseFileFactory.readPulseFile(getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }

        /// <summary>
        /// start and end are compared by their dates alone, as in the other range readers.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end) {
            // An inverted range throws here, while the conf range reader returns empty for the
            // same input.
            if (start > end) {
                throw new Exception("Failed gettign pulse file entries. begin > end.");
            }

            List<PulseData> list = new List<PulseData>();
            if (dateFallsIntoRange(start, end, getDate())) {
                try {
                    PulseFile file = PulseFileFactory.readPulseFile(getPath().FullName);
                    list.AddRange(file.getAllEntries());
                }
                catch (Exception) {
                }
            }

            return list;
        }
    }
}
