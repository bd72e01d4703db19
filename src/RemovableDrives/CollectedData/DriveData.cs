/*
 * Exposes record queries for one removable drive by delegating to a NorvavanDir created at
 * construction. The constructor stores the drive, then picks an initializer by whether the drive
 * already reports a device type: with one, NorvavanDir is given that type; without one, it gets
 * only this object. Both paths throw when the drive lacks a Norvavan directory. Most queries
 * return NorvavanDir's results directly; the T1 methods add a presence check or copy into a new
 * list, and two range methods check order first.
 */
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Devices.CollectedData;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.RemovableDrives.CollectedData
{
    /// <summary>
    /// Wraps one removable drive and answers record queries through the Norvavan directory found on
    /// it; every query is delegated to that directory.
    /// </summary>
    public class DriveData
    {
        /// <summary>
        /// Source of getPath and getID, which forward to it.
        /// </summary>
        RemovableDrive drive;

        /// <summary>
        /// Assigned by one of the initialize overloads; every query dereferences it.
        /// </summary>
        NorvavanDir norvavanDir;

        /// <summary>
        /// Throws if the drive is null or has no Norvavan directory, so a constructed instance
        /// always has a directory to query.
        /// </summary>
        public DriveData(RemovableDrive drive)
        {
            if (drive == null)
            {
                throw new Exception("Failed creating drive data. Invalid removable drive.");
            }
            this.drive = drive;

            // The overload chosen depends only on whether DeviceType is null.
            if (this.drive.DeviceType != null)
            {
                initialize(this.drive.DeviceType);
            }
            else
            {
                initialize();
            }
        }

        private void initialize()
        {
            if (drive.hasNorvavanDirectory())
            {
                norvavanDir = new NorvavanDir(this);
            }
            else
            {
                throw new Exception("Norvavan directory does not exits");
            }
        }

        private void initialize(string deviceType)
        {
            if (deviceType == null)
            {
                throw new Exception("Failed initializing drive data. Invalid device type.");
            }

            // Same existence check as the parameterless overload; only the NorvavanDir constructor
            // call differs.
            if (drive.hasNorvavanDirectory())
            {
                norvavanDir = new NorvavanDir(this, deviceType);
            }
            else
            {
                throw new Exception("Norvavan directory does not exits");
            }
        }

        internal List<DataFile> findMissingfiles(DeviceData deviceData)
        {
            if (deviceData == null)
            {
                throw new Exception("Failed finding missing files. Invalid device data.");
            }

            // Only the argument is validated here; the search itself is done by NorvavanDir.
            return norvavanDir.findMissingFiles(deviceData);
        }

        internal DirectoryInfo getPath()
        {
            return drive.getPath();
        }

        internal string getID()
        {
            return drive.getID();
        }

        public TimedData getT1Entries(DateTime dt)
        {
            // Checks for an entry first, so a time with no data throws here with that time in the
            // message.
            if (norvavanDir.hasEntryAt(dt))
            {
                return norvavanDir.getT1Entries(dt);
            }
            else
            {
                throw new Exception(string.Format("Failed getting entry at {0}", dt));
            }
        }

        public IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            if (begin > end)
            {
                throw new Exception("Failed getting t1 entries. begin > end.");
            }
            List<TimedData> result = new List<TimedData>();
            // Copies the directory's results into a new List before returning it.
            result.AddRange(norvavanDir.getT1Entries(begin, end));
            return result;
        }

        public IEnumerable<ConfData> getConfEntries()
        {
            return norvavanDir.getConfEntries();
        }

        public IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            return norvavanDir.getConfEntries(dt);
        }

        /// <summary>
        /// Besides the T1 range query, the only range query here that checks order; equal values
        /// pass.
        /// </summary>
        public IEnumerable<ConfData> getConfEntries(DateTime start, DateTime end)
        {
            if (start > end)
            {
                throw new Exception("Failed getting conf entries. start > end.");
            }
            else
            {
                return norvavanDir.getConfEntries(start, end);
            }
        }

        public IEnumerable<ConfA01Data> getConfA01Entries()
        {
            return norvavanDir.getConfA01Entries();
        }

        public IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            return norvavanDir.getConfA01Entries(dt);
        }

        /// <summary>
        /// Passed straight through; no order check is made at this level.
        /// </summary>
        public IEnumerable<ConfA01Data> getConfA01Entries(DateTime start, DateTime end)
        {
            return norvavanDir.getConfA01Entries(start, end);
        }

        public IEnumerable<ConfA02Data> getConfA02Entries()
        {
            return norvavanDir.getConfA02Entries();
        }

        public IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            return norvavanDir.getConfA02Entries(dt);
        }

        public IEnumerable<ConfA02Data> getConfA02Entries(DateTime start, DateTime end)
        {
            return norvavanDir.getConfA02Entries(start, end);
        }

        public IEnumerable<LastDemandData> getLastDemandEntries()
        {
            return norvavanDir.getLastDemandEntries();
        }

        public IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            return norvavanDir.getLastDemandEntries(dt);
        }

        public IEnumerable<LastDemandData> getLastDemandEntries(DateTime start, DateTime end)
        {
            return norvavanDir.getLastDemandEntries(start, end);
        }

        public IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            return norvavanDir.getDemandPeakEntries();
        }

        public IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            return norvavanDir.getDemandPeakEntries(dt);
        }

        public IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime start, DateTime end)
        {
            return norvavanDir.getDemandPeakEntries(start, end);
        }

        public IEnumerable<AlarmData> getAlarmEntries()
        {
            return norvavanDir.getAlarmEntries();
        }

        public IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            return norvavanDir.getAlarmEntries(dt);
        }

        public IEnumerable<AlarmData> getAlarmEntries(DateTime start, DateTime end)
        {
            return norvavanDir.getAlarmEntries(start, end);
        }

        /// <summary>
        /// The name is passed through unchanged, with no null check at this level.
        /// </summary>
        public IEnumerable<GraphicData> getGraphicEntries(string name)
        {
            return norvavanDir.getGraphicEntries(name);
        }

        public IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt)
        {
            return norvavanDir.getGraphicEntries(name, dt);
        }

        public IEnumerable<GraphicData> getGraphicEntries(string name, DateTime start, DateTime end)
        {
            return norvavanDir.getGraphicEntries(name, start, end);
        }

        public bool hasOneDeviceType()
        {
            return norvavanDir.hasOneDeviceType();
        }

        public string getDeviceType()
        {
            return norvavanDir.getDeviceType();
        }

        public IEnumerable<PulseData> getPlsEntries()
        {
            return norvavanDir.getPlsEntries();
        }

        public IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            return norvavanDir.getPlsEntries(dt);
        }

        /// <summary>
        /// Forwards unchanged, with no order check at this level.
        /// </summary>
        public IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            return norvavanDir.getPlsEntries(start, end);
        }
    }
}
