/*
 * Models one hour subdirectory of a device's day directory, whose name is the hour written as a
 * number, and answers queries about it for given data files and timestamps. The path, date and
 * device type come from the parent DayDir. The hour is parsed from the name on each call, so a
 * non-numeric name fails with a parse exception the first time it is used, not at construction.
 * File checks look a DataFile up by its file name here. Time queries open the directory's T1 file
 * through T1FileFactory and pass the minute and second on to it.
 */
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Devices.CollectedData
{
    internal class HourDir
    {
        private String name;
        private DayDir parent;

        public HourDir(DayDir dayDir, String name)
        {
            if (dayDir == null)
            {
                throw new Exception("Failed creating hour directory. Invalid day directory.");
            }

            if (name == null)
            {
                throw new Exception("Failed creating hour directory. Invalid name.");
            }

            this.name = name;
            parent = dayDir;
        }

        internal bool exists(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new Exception("Failed checking if hour directory exists. Invalid data file object.");
            }

            // Only the directory whose hour matches the file is searched. For any other hour the
            // answer is false and the disk is not touched.
            if (dataFile.hourMatches(Int32.Parse(name)))
            {
                DirectoryInfo thisPath = getPath();
                return pathHasFile(thisPath, dataFile.getFile().Name);
            }

            return false;
        }

        private DirectoryInfo getPath()
        {
            // Joins the parent path and the hour name with a backslash separator.
            return new DirectoryInfo(String.Format("{0}\\{1}", parent.getPath(), name));
        }

        private bool pathHasFile(DirectoryInfo path, String name)
        {
            if (path == null)
            {
                throw new Exception("Failed checking if hour directory path has file. Invalid path.");
            }

            if (name == null)
            {
                throw new Exception("Failed checking if hour directory path has file. Invalid name.");
            }

            // The name is passed to GetFiles as a search pattern, so true means at least one file
            // matched it.
            return (path.GetFiles(name).Length > 0);
        }

        internal bool sizeMatches(DataFile dataFile)
        {
            if (dataFile == null)
            {
                throw new Exception("Failed checking if hour directory sizes match. Invalid data file.");
            }

            if (dataFile.hourMatches(Int32.Parse(name)))
            {
                DirectoryInfo thisPath = getPath();
                return fileSizesMatch(dataFile.getFile(), thisPath, dataFile.getFile().Name);
            }

            return false;
        }

        private bool fileSizesMatch(FileInfo srcFile, DirectoryInfo path, String name)
        {
            if (srcFile == null)
            {
                throw new Exception("Failed checking if file sizes match. Invalid source file.");
            }

            if (path == null)
            {
                throw new Exception("Failed checking if file sizes match. Invalid path.");
            }

            if (name == null)
            {
                throw new Exception("Failed checking if file sizes match. Invalid name.");
            }

            // FileInfo.Length throws FileNotFoundException when the file is absent, so this relies
            // on the file already existing in this directory.
            FileInfo myFile = new FileInfo(String.Format("{0}\\{1}", path.FullName, name));
            return (myFile.Length == srcFile.Length);
        }

        internal bool hasEntryAt(DateTime dt)
        {
            // Only dt's hour is compared with this directory; its date part is not checked, and
            // just the minute and second reach the T1 file.
            if (dt.Hour == Int32.Parse(name))
            {
                IT1File t1File;
                t1File = T1FileFactory.createT1File(getDeviceType(), getPath().FullName);

                return t1File.hasEntryAt(dt.Minute, dt.Second);
            }

            return false;
        }

        private String getDeviceType()
        {
            return parent.getDeviceType();
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            if (dt.Hour == Int32.Parse(name))
            {
                IT1File t1File;
                t1File = T1FileFactory.createT1File(getDeviceType(), getPath().FullName);

                return t1File.getEntryAt(dt.Minute, dt.Second);
            }

            // Unlike hasEntryAt, a mismatched hour is an error here rather than false.
            throw new Exception(String.Format("Failed getting entry at {0}", dt));
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting t1 entries. begin > end.");
            }

            List<TimedData> entries = new List<TimedData>();

            // The hour is included when any part of it lies within the interval; begin at 10:30
            // still includes hour 10.
            if (hourFallsIntoInterval(begin, end, getDate()))
            {
                // Any failure while creating or reading the T1 file is swallowed, and the empty
                // list is returned instead.
                try
                {
                    IT1File t1File;
                    t1File = T1FileFactory.createT1File(getDeviceType(), getPath().FullName);

                    return t1File.getEntriesForInterval(begin, end, getDate());
                }
                catch (Exception)
                {
                }
            }

            return entries;
        }

        private bool hourFallsIntoInterval(DateTime begin, DateTime end, DateTime thisDate)
        {
            // Boundaries for hour 10: an interval ending exactly at 10:00 is included, while one
            // beginning exactly at 11:00 is not.
            return (begin <= end) && (begin < thisDate.AddHours(1)) && (end >= thisDate);
        }

        private DateTime getDate()
        {
            DateTime parentDate = parent.getDate();
            // Keeps the parent's year, month and day and sets the time to this hour, with minutes
            // and seconds zeroed.
            return new DateTime(parentDate.Year, parentDate.Month, parentDate.Day, Int32.Parse(name), 0, 0);
        }
    }
}
