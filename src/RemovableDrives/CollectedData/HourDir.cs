/*
 * Represents one hour subdirectory of a removable drive's day directory. It compares its files
 * against a device's collected data and reads T1 samples from itself. The hour is parsed from the
 * directory name on each use. Path, date, ID and device type come from the parent DayDir. T1 reads
 * go through T1FileFactory, and the interval and whole-directory reads return an empty list
 * instead of throwing when the T1 file cannot be read.
 */
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Devices.CollectedData;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.RemovableDrives.CollectedData
{
    internal class HourDir
    {
        private DayDir parent;
        private String name;

        public HourDir(DayDir day, String name)
        {
            if (day == null)
            {
                throw new Exception("Failed creating hour directory. Invalid day.");
            }

            if (name == null)
            {
                throw new Exception("Failed creating hour directory. Invalid name.");
            }

            parent = day;
            this.name = name;
        }

        internal List<DataFile> findMissingFiles(DeviceData deviceData)
        {
            if (deviceData == null)
            {
                throw new Exception("Failed finding missing files. Invalid device data.");
            }

            List<DataFile> missingFiles = new List<DataFile>();

            DirectoryInfo thisPath = getPath();
            // Every file in the directory is checked, with no filter on name or extension.
            foreach (FileInfo srcFile in thisPath.GetFiles())
            {
                // Each file is tagged with this hour's date and the parent's ID and device type.
                DataFile dataFile = new DataFile(getDate(), srcFile, getID(), getDeviceType(), true);
                // A file is reported when deviceData lacks it or holds it with a different size. A
                // file present with an equal size is left out.
                if (!deviceData.exists(dataFile) || (deviceData.exists(dataFile) && !deviceData.sizeMatches(dataFile)))
                {
                    missingFiles.Add(dataFile);
                }
            }

            return missingFiles;
        }

        private String getDeviceType()
        {
            return parent.getDeviceType();
        }

        private String getID()
        {
            return parent.getID();
        }

        private DateTime getDate()
        {
            DateTime parentDate = parent.getDate();
            // Example: name "07" on a parent dated some day gives that day at 07:00:00.
            return new DateTime(parentDate.Year, parentDate.Month, parentDate.Day, int.Parse(name), 0, 0);
        }

        internal DirectoryInfo getPath()
        {
            return new DirectoryInfo(String.Format("{0}\\{1}", parent.getPath(), name));
        }

        internal bool hasEntryAt(DateTime dt)
        {
            if (dt.Hour == int.Parse(name))
            {
                IT1File t1File;
                t1File = T1FileFactory.createT1File(getDeviceType(), getPath().FullName);

                return t1File.hasEntryAt(dt.Minute, dt.Second);
            }

            return false;
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            if (dt.Hour == int.Parse(name))
            {
                IT1File t1File;
                t1File = T1FileFactory.createT1File(getDeviceType(), getPath().FullName);

                return t1File.getEntryAt(dt.Minute, dt.Second);
            }

            // A mismatched hour throws here, whereas hasEntryAt just returns false.
            throw new Exception(String.Format("Failed getting entry at {0}", dt));
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting t1 entries. betgin > end.");
            }

            List<TimedData> entries = new List<TimedData>();

            // The hour counts when any part of it lies inside the interval, so an interval
            // starting at 10:30 still reads the 10 directory.
            if (hourFallsIntoInterval(begin, end, getDate()))
            {
                // Errors from the factory or the interval read are swallowed, so the caller gets
                // an empty list.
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
            // For hour 10, begin 09:00 and end 10:00 gives true because end equals the hour's
            // start. A begin of 11:00 gives false.
            return begin <= end && begin < thisDate.AddHours(1) && end >= thisDate;
        }

        internal IEnumerable<TimedData> getT1Entries()
        {
            List<TimedData> t1Entries = new List<TimedData>();
            // If the factory or getAllEntries throws, nothing is added and the empty list is
            // returned.
            try
            {
                IT1File t1File;
                t1File = T1FileFactory.createT1File(getDeviceType(), getPath().FullName);

                t1Entries.AddRange(t1File.getAllEntries());
            }
            catch (Exception)
            {
            }
            return t1Entries;
        }
    }
}
