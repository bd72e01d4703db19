/*
 * Builds the year level of a card's folder tree for one device. The constructor lists the device
 * folder's subfolders once and wraps each as a YearDir, so folders added later are not seen until
 * a new DeviceDir is created. Path and ID are not stored; each call asks the parent NorvavanDir
 * for them, and the folder name doubles as the device type. Range queries reject a start after the
 * end before any year is asked. The single-entry T1 lookup returns the first matching year instead
 * of collecting from all years.
 */
using System;
using System.Collections.Generic;
using SDCardProjectLibrary.Common.DataFiles;
using SDCardProjectLibrary.Devices.CollectedData;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.LastDemand;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.GraphicData;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles;

namespace SDCardProjectLibrary.RemovableDrives.CollectedData
{
    /// <summary>
    /// One device folder under the norvavan directory, holding its year folders. Every query fans
    /// out to all years and concatenates the results in folder order.
    /// </summary>
    internal class DeviceDir
    {
        /// <summary>
        /// The owning norvavan folder, which supplies the base path and the card ID.
        /// </summary>
        NorvavanDir parent;
        /// <summary>
        /// Filled once by initialize, as the constructor's last step.
        /// </summary>
        List<YearDir> years;
        /// <summary>
        /// The folder name under the parent, also returned as the device type.
        /// </summary>
        string name;


        public DeviceDir(NorvavanDir norvavanDir, string name)
        {
            if (norvavanDir == null)
                throw new Exception("Failed creating device directory. Invalid norvavan directory.");
            if (name == null)
                throw new Exception("Failed creating device directory. Invalid name.");
            parent = norvavanDir;
            this.name = name;
            // initialize calls getPath, which needs both parent and name, so it must run after
            // they are set.
            initialize();
        }

        private void initialize()
        {
            System.IO.DirectoryInfo path = getPath();
            years = new List<YearDir>();
            // Every subfolder becomes a YearDir whatever its name. GetDirectories throws
            // DirectoryNotFoundException if the device folder does not exist.
            foreach (System.IO.DirectoryInfo year in path.GetDirectories())
                years.Add(new YearDir(this, year.Name));
        }

        internal System.IO.DirectoryInfo getPath()
        {
            // The path is rebuilt from the parent's path on each call, so a parent path of
            // E:\NORVAVAN and a name of DEV give E:\NORVAVAN\DEV.
            return new System.IO.DirectoryInfo(
                    String.Format("{0}\\{1}",parent.getPath(), name)
                );
        }

        internal List<DataFile> findMissingFiles(DeviceData deviceData)
        {
            // The check runs before the loop, so a null argument fails even when there are no
            // years to pass it to.
            if (deviceData == null)
                throw new Exception("Failed findinf missing files. Invalid data device.");
            // Each year reports its own missing files against deviceData. An empty years list
            // gives an empty result rather than an error.
            List<DataFile> dfList = new List<DataFile>();
            foreach (YearDir year in years)
                dfList.AddRange(year.findMissingFiles(deviceData));
            return dfList;

        }

        #region accessors

        internal string getID()
        {
            // The ID belongs to the card, so it comes from the parent rather than from this
            // folder.
            return parent.getID();
        }

        internal string getDeviceType()
        {
            return name;
        }


        internal bool hasEntryAt(DateTime dt)
        {
            // Stops at the first year that reports the entry, and returns false when there are no
            // years.
            foreach (YearDir year in years)
                if (year.hasEntryAt(dt))
                    return true;
            return false;
        }

        internal TimedData getT1Entries(DateTime dt)
        {
            // hasEntryAt is checked first, so the single-entry lookup is only asked of a year that
            // has the entry. If the same time exists in two years, only the first year's data is
            // returned.
            foreach (YearDir year in years)
                if (year.hasEntryAt(dt))
                    return year.getT1Entries(dt);
            // Reached when no year has the entry, including when there are no years, so callers
            // should test hasEntryAt first.
            throw new Exception(String.Format("Failed getting entry at {0}", dt));
        }

        internal IEnumerable<TimedData> getT1Entries(DateTime begin, DateTime end)
        {
            // Equal begin and end are accepted and passed to each year. Only a reversed range is
            // refused here.
            if (begin > end)
                throw new Exception("Failed getting t1 entries. begin > end.");
            // A List is returned as IEnumerable, so results are gathered eagerly and every year is
            // read before the method returns.
            List<TimedData> mdList = new List<TimedData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getT1Entries(begin, end));
            return mdList;
        }

        internal IEnumerable<TimedData> getT1Entries()
        {
            // There is no date filter here: every T1 entry of every year is collected.
            List<TimedData> mdList = new List<TimedData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getT1Entries());
            return mdList;
        }

        internal IEnumerable<ConfData> getConfEntries()
        {
            List<ConfData> mdList = new List<ConfData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfEntries());
            return mdList;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime dt)
        {
            // Unlike the range overload, the single-date form passes dt to every year without a
            // check, and years with no match add nothing.
            List<ConfData> mdList = new List<ConfData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfEntries(dt));
            return mdList;
        }

        internal IEnumerable<ConfData> getConfEntries(DateTime start, DateTime end)
        {
            if (start > end)
                throw new Exception("Failed getting conf entries. start > end.");
            List<ConfData> mdList = new List<ConfData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfEntries(start, end));
            return mdList;
        }

        /// <summary>
        /// The A01, A02, last-demand, demand-peak, alarm and pulse groups below follow the same
        /// three overloads: all entries, one date, and a checked start-to-end range.
        /// </summary>
        internal IEnumerable<ConfA01Data> getConfA01Entries()
        {
            List<ConfA01Data> mdList = new List<ConfA01Data>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfA01Entries());
            return mdList;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime dt)
        {
            List<ConfA01Data> mdList = new List<ConfA01Data>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfA01Entries(dt));
            return mdList;
        }

        internal IEnumerable<ConfA01Data> getConfA01Entries(DateTime start, DateTime end)
        {
            if (start > end)
                throw new Exception("Failed getting confa01 entries. start > end.");
            List<ConfA01Data> mdList = new List<ConfA01Data>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfA01Entries(start, end));
            return mdList;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries()
        {
            List<ConfA02Data> mdList = new List<ConfA02Data>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfA02Entries());
            return mdList;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime dt)
        {
            List<ConfA02Data> mdList = new List<ConfA02Data>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfA02Entries(dt));
            return mdList;
        }

        internal IEnumerable<ConfA02Data> getConfA02Entries(DateTime start, DateTime end)
        {
            if (start > end)
                throw new Exception("Failed getting confa02 entries. start > end.");
            List<ConfA02Data> mdList = new List<ConfA02Data>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getConfA02Entries(start, end));
            return mdList;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries()
        {
            List<LastDemandData> mdList = new List<LastDemandData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getLastDemandEntries());
            return mdList;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime dt)
        {
            List<LastDemandData> mdList = new List<LastDemandData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getLastDemandEntries(dt));
            return mdList;
        }

        internal IEnumerable<LastDemandData> getLastDemandEntries(DateTime start, DateTime end)
        {
            if (start > end)
                throw new Exception("Failed getting ld entries. start > end.");
            List<LastDemandData> mdList = new List<LastDemandData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getLastDemandEntries(start, end));
            return mdList;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries()
        {
            List<DemandPeakData> mdList = new List<DemandPeakData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getDemandPeakEntries());
            return mdList;
        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime dt)
        {
            List<DemandPeakData> mdList = new List<DemandPeakData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getDemandPeakEntries(dt));
            return mdList;

        }

        internal IEnumerable<DemandPeakData> getDemandPeakEntries(DateTime start, DateTime end)
        {
            if (start > end)
                throw new Exception("Failed getting dp entries. start > end.");
            List<DemandPeakData> mdList = new List<DemandPeakData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getDemandPeakEntries(start, end));
            return mdList;
        }

        internal IEnumerable<AlarmData> getAlarmEntries()
        {
            List<AlarmData> mdList = new List<AlarmData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getAlarmEntries());
            return mdList;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime dt)
        {
            List<AlarmData> mdList = new List<AlarmData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getAlarmEntries(dt));
            return mdList;
        }

        internal IEnumerable<AlarmData> getAlarmEntries(DateTime start, DateTime end)
        {
            if (start > end)
                throw new Exception("Failed getting alarm entries. start > end.");
            List<AlarmData> mdList = new List<AlarmData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getAlarmEntries(start, end));
            return mdList;

        }

        /// <summary>
        /// name is passed unchanged to each year to choose which graphic entries to read. A null
        /// name is refused before any year is asked.
        /// </summary>
        internal IEnumerable<GraphicData> getGraphicEntries(string name)
        {
            if (name == null)
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            List<GraphicData> mdList = new List<GraphicData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getGraphicEntries(name));
            return mdList;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime dt)
        {
            if (name == null)
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            List<GraphicData> mdList = new List<GraphicData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getGraphicEntries(name,dt));
            return mdList;
        }

        internal IEnumerable<GraphicData> getGraphicEntries(string name, DateTime start, DateTime end)
        {
            if (name == null)
                throw new Exception("Failed getting graphic file entries. Invalid name object.");
            // The name check comes first, so a null name combined with a reversed range reports
            // the name error.
            if (start > end)
                throw new Exception("Failed getting graphic entries. start > end.");
            List<GraphicData> mdList = new List<GraphicData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getGraphicEntries(name,start,end));
            return mdList;
        }

        /// <summary>
        /// Pulse entries come back as a single list that covers every year folder.
        /// </summary>
        internal IEnumerable<PulseData> getPlsEntries()
        {
            List<PulseData> mdList = new List<PulseData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getPlsEntries());
            return mdList;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime dt)
        {
            List<PulseData> mdList = new List<PulseData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getPlsEntries(dt));
            return mdList;
        }

        internal IEnumerable<PulseData> getPlsEntries(DateTime start, DateTime end)
        {
            // As in the other range overloads, a start equal to the end is accepted.
            if (start > end)
                throw new Exception("Failed getting pulse entries. start > end.");
            List<PulseData> mdList = new List<PulseData>();
            foreach (YearDir year in years)
                mdList.AddRange(year.getPlsEntries(start,end));
            return mdList;

        }

        #endregion

    }
}
