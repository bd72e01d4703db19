/*
 * Exposes one device folder as a single data source by fanning queries out over the unit
 * subfolders that sit beneath it. The constructor checks its arguments and then calls initialize,
 * which builds one IDDir per subfolder matching the id pattern; that list does not change
 * afterwards. Boolean queries and the single-time T1 lookup stop at the first unit that answers.
 * Every other query concatenates each unit's results into a new list, in list order. Overloads
 * that take a range reject begin after end before any unit is asked, while single-time and
 * no-argument overloads pass their input through unchecked.
 */
using DataFiles = SDCardProjectLibrary.Common.DataFiles;
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.Devices.CollectedData {
	/// <summary>
	/// Represents one device-type folder under a NorvavanDir; the folder name is also the device
	/// type matched against data files. Queries fan out over the unit folders found at construction
	/// and concatenate their results.
	/// </summary>
	class DeviceDir {
		/// <summary>
		/// Used only to build this folder's path, and getPath asks it again on every call, so the
		/// path always follows whatever the parent currently reports.
		/// </summary>
		private NorvavanDir parent;
		private String name;
		/// <summary>
		/// Filled once in initialize, in the order GetDirectories returns the folders. Unit folders
		/// created after construction are never queried, and an empty list makes every query return
		/// false, an empty list, or the single-time exception.
		/// </summary>
		private List<IDDir> idDirs;

		/// <summary>
		/// The id is later used as a GetDirectories search pattern, so a wildcard such as "*"
		/// selects every unit folder, while a plain name selects at most one. Null arguments throw
		/// a plain Exception, so callers cannot catch a narrower type.
		/// </summary>
		public DeviceDir(NorvavanDir norvavanDir, String name, String id) {
			if(norvavanDir == null) {
				throw new Exception("Failed creating device directory. Invalid norvavan directory object.");
			}
			if(name == null) {
				throw new Exception("Failed creating device directory. Invalid name.");
			}
			if(id == null) {
				throw new Exception("Failed creating device directory. Invalid id.");
			}
			parent = norvavanDir;
			this.name = name;
			// Must come after parent and name are assigned, because initialize calls getPath,
			// which reads both fields.
			initialize(id);
		}

		private void initialize(String id) {
			if(id == null) {
				throw new Exception("Failed initializing device directory. Invalid id.");
			}
			idDirs = new List<IDDir>();
			DirectoryInfo dir = getPath();
			// If the device folder itself is missing, GetDirectories throws and construction
			// fails. If it exists but nothing matches, the list stays empty. Example: subfolders
			// "A" and "B" with id "*" give two IDDir entries, while id "A" gives one.
			foreach(DirectoryInfo d in dir.GetDirectories(id)) {
				idDirs.Add(new IDDir(this, d.Name));
			}
		}

		internal DirectoryInfo getPath() {
			// Joins the parent path and the name with a backslash. For example, a parent path
			// "D:\data" and name "meter" give "D:\data\meter".
			return new DirectoryInfo(String.Format("{0}\\{1}", parent.getPath(), name));
		}

		/// <summary>
		/// Answers true as soon as any unit reports the file. A data file for another device type
		/// returns false without any unit being consulted.
		/// </summary>
		internal Boolean exists(DataFiles.DataFile dataFile) {
			if(dataFile == null) {
				throw new Exception("Failed checking if data file exists. Invalid data file.");
			}
			// This check on the device type gates the whole search. A mismatch ends the method
			// with false even if a unit folder holds a file of the same name.
			if(dataFile.deviceTypeMatches(name)) {
				foreach(IDDir id in idDirs) {
					if(id.exists(dataFile)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same gate and first-hit search as exists, but the comparison is delegated to each unit's
		/// sizeMatches, so true means at least one unit's copy matches.
		/// </summary>
		internal Boolean sizeMatches(DataFiles.DataFile dataFile) {
			if(dataFile == null) {
				throw new Exception("Failed checking if data file size matches. Invalid data file.");
			}
			if(dataFile.deviceTypeMatches(name)) {
				foreach(IDDir id in idDirs) {
					if(id.sizeMatches(dataFile)) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Has no device-type filter. It returns true when any unit holds an entry at dt, which is
		/// the same test getT1Entries(dt) uses to choose a unit.
		/// </summary>
		internal Boolean hasEntryAt(DateTime dt) {
			foreach(IDDir id in idDirs) {
				if(id.hasEntryAt(dt)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Picks the first unit in list order that has an entry at dt and returns only that unit's
		/// data, so a match in a later unit is ignored. When no unit matches it throws, so callers
		/// that cannot handle an exception should check hasEntryAt first.
		/// </summary>
		internal DataFiles.SampleFiles.TimedData getT1Entries(DateTime dt) {
			foreach(IDDir id in idDirs) {
				if(id.hasEntryAt(dt)) {
					return id.getT1Entries(dt);
				}
			}
			throw new Exception(String.Format("Failed getting entry at {0}", dt));
		}

		internal String getDeviceType() {
			return name;
		}

		/// <summary>
		/// Equal begin and end pass the check. The result is each unit's block appended in turn,
		/// not merged or sorted by time across units. Whether the bounds are inclusive is decided
		/// by IDDir.
		/// </summary>
		internal IEnumerable<DataFiles.SampleFiles.TimedData> getT1Entries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed getting t1 entries. begin > end.");
			}
			List<DataFiles.SampleFiles.TimedData> entries = new List<DataFiles.SampleFiles.TimedData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getT1Entries(begin, end));
			}
			return entries;
		}

		/// <summary>
		/// No-argument overloads gather everything each unit returns. Every call builds a fresh
		/// list, so a caller may change the returned list without affecting this object.
		/// </summary>
		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfData> getConfEntries() {
			List<DataFiles.MetaFiles.Conf.ConfData> entries = new List<DataFiles.MetaFiles.Conf.ConfData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfEntries());
			}
			return entries;
		}

		/// <summary>
		/// The single-time overloads do no validation of their own, so any DateTime, including
		/// MinValue, is passed straight to each unit.
		/// </summary>
		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfData> getConfEntries(DateTime dt) {
			List<DataFiles.MetaFiles.Conf.ConfData> entries = new List<DataFiles.MetaFiles.Conf.ConfData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfEntries(dt));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfData> getConfEntries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed getting conf entries. begin > end.");
			}
			List<DataFiles.MetaFiles.Conf.ConfData> entries = new List<DataFiles.MetaFiles.Conf.ConfData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfEntries(begin, end));
			}
			return entries;
		}

		/// <summary>
		/// The A01, A02, last-demand, demand-peak, alarm and pulse groups below repeat the conf
		/// pattern: an all-entries form, a single-time form, and a checked range form. Each
		/// concatenates per-unit results in list order.
		/// </summary>
		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfA01Data> getConfA01Entries() {
			List<DataFiles.MetaFiles.Conf.ConfA01Data> entries = new List<DataFiles.MetaFiles.Conf.ConfA01Data>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfA01Entries());
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfA01Data> getConfA01Entries(DateTime dt) {
			List<DataFiles.MetaFiles.Conf.ConfA01Data> entries = new List<DataFiles.MetaFiles.Conf.ConfA01Data>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfA01Entries(dt));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfA01Data> getConfA01Entries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed gegging confa01 entries. begin > end.");
			}
			List<DataFiles.MetaFiles.Conf.ConfA01Data> entries = new List<DataFiles.MetaFiles.Conf.ConfA01Data>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfA01Entries(begin, end));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfA02Data> getConfA02Entries() {
			List<DataFiles.MetaFiles.Conf.ConfA02Data> entries = new List<DataFiles.MetaFiles.Conf.ConfA02Data>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfA02Entries());
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfA02Data> getConfA02Entries(DateTime dt) {
			List<DataFiles.MetaFiles.Conf.ConfA02Data> entries = new List<DataFiles.MetaFiles.Conf.ConfA02Data>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfA02Entries(dt));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Conf.ConfA02Data> getConfA02Entries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed getting confa02 entries. begin > end.");
			}
			List<DataFiles.MetaFiles.Conf.ConfA02Data> entries = new List<DataFiles.MetaFiles.Conf.ConfA02Data>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getConfA02Entries(begin, end));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.LastDemand.LastDemandData> getLastDemandEntries() {
			List<DataFiles.MetaFiles.LastDemand.LastDemandData> entries = new List<DataFiles.MetaFiles.LastDemand.LastDemandData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getLastDemandEntries());
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.LastDemand.LastDemandData> getLastDemandEntries(DateTime dt) {
			List<DataFiles.MetaFiles.LastDemand.LastDemandData> entries = new List<DataFiles.MetaFiles.LastDemand.LastDemandData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getLastDemandEntries(dt));
			}
			return entries;
		}

		/// <summary>
		/// As with the other range forms, the begin &gt; end check runs before the list is created,
		/// so a reversed range throws rather than returning an empty result.
		/// </summary>
		internal IEnumerable<DataFiles.MetaFiles.LastDemand.LastDemandData> getLastDemandEntries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed getting ld entries. begin > end.");
			}
			List<DataFiles.MetaFiles.LastDemand.LastDemandData> entries = new List<DataFiles.MetaFiles.LastDemand.LastDemandData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getLastDemandEntries(begin, end));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.DemandPeak.DemandPeakData> getDemandPeakEntries() {
			List<DataFiles.MetaFiles.DemandPeak.DemandPeakData> entries = new List<DataFiles.MetaFiles.DemandPeak.DemandPeakData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getDemandPeakEntries());
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.DemandPeak.DemandPeakData> getDemandPeakEntries(DateTime dt) {
			List<DataFiles.MetaFiles.DemandPeak.DemandPeakData> entries = new List<DataFiles.MetaFiles.DemandPeak.DemandPeakData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getDemandPeakEntries(dt));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.DemandPeak.DemandPeakData> getDemandPeakEntries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed getting dp entries. begin > end.");
			}
			List<DataFiles.MetaFiles.DemandPeak.DemandPeakData> entries = new List<DataFiles.MetaFiles.DemandPeak.DemandPeakData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getDemandPeakEntries(begin, end));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Alarm.AlarmData> getAlarmEntries() {
			List<DataFiles.MetaFiles.Alarm.AlarmData> entries = new List<DataFiles.MetaFiles.Alarm.AlarmData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getAlarmEntries());
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Alarm.AlarmData> getAlarmEntries(DateTime dt) {
			List<DataFiles.MetaFiles.Alarm.AlarmData> entries = new List<DataFiles.MetaFiles.Alarm.AlarmData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getAlarmEntries(dt));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.Alarm.AlarmData> getAlarmEntries(DateTime begin, DateTime end) {
			if(begin > end) {
				throw new Exception("Failed getting alarm entries. begin > end.");
			}
			List<DataFiles.MetaFiles.Alarm.AlarmData> entries = new List<DataFiles.MetaFiles.Alarm.AlarmData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getAlarmEntries(begin, end));
			}
			return entries;
		}

		/// <summary>
		/// The parameter name hides the device-type field of the same name. Inside these graphic
		/// overloads, name always means the requested graphic name passed to each unit, never this
		/// folder's name.
		/// </summary>
		internal IEnumerable<DataFiles.GraphicData.GraphicData> getGraphicEntries(String name) {
			if(name == null) {
				throw new Exception("Failed getting graphic file entries. Invalid name object.");
			}
			List<DataFiles.GraphicData.GraphicData> entries = new List<DataFiles.GraphicData.GraphicData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getGraphicEntries(name));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.GraphicData.GraphicData> getGraphicEntries(String name, DateTime dt) {
			if(name == null) {
				throw new Exception("Failed getting graphic file entries. Invalid name object.");
			}
			List<DataFiles.GraphicData.GraphicData> entries = new List<DataFiles.GraphicData.GraphicData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getGraphicEntries(name, dt));
			}
			return entries;
		}

		/// <summary>
		/// The null name check comes before the range check, so a call with a null name and a
		/// reversed range reports the name problem. No unit is queried unless both checks pass.
		/// </summary>
		internal IEnumerable<DataFiles.GraphicData.GraphicData> getGraphicEntries(String name, DateTime begin, DateTime end) {
			if(name == null) {
				throw new Exception("Failed getting graphic file entries. Invalid name object.");
			}
			if(begin > end) {
				throw new Exception("Failed getting graphic file entries. begin > end.");
			}
			List<DataFiles.GraphicData.GraphicData> entries = new List<DataFiles.GraphicData.GraphicData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getGraphicEntries(name, begin, end));
			}
			return entries;
		}

		/// <summary>
		/// The pulse overloads follow the same shapes as the others. Only the all-entries and
		/// single-time forms skip validation.
		/// </summary>
		internal IEnumerable<DataFiles.MetaFiles.PulseFiles.PulseData> getPlsEntries() {
			List<DataFiles.MetaFiles.PulseFiles.PulseData> entries = new List<DataFiles.MetaFiles.PulseFiles.PulseData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getPlsEntries());
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.PulseFiles.PulseData> getPlsEntries(DateTime dt) {
			List<DataFiles.MetaFiles.PulseFiles.PulseData> entries = new List<DataFiles.MetaFiles.PulseFiles.PulseData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getPlsEntries(dt));
			}
			return entries;
		}

		internal IEnumerable<DataFiles.MetaFiles.PulseFiles.PulseData> getPlsEntries(DateTime start, DateTime end) {
			// The start parameter plays the role of begin. The same strict comparison applies, so
			// start equal to end is accepted.
			if(start > end) {
				throw new Exception("Failed getting pulse file entries. begin > end.");
			}
			List<DataFiles.MetaFiles.PulseFiles.PulseData> entries = new List<DataFiles.MetaFiles.PulseFiles.PulseData>();
			foreach(IDDir id in idDirs) {
				entries.AddRange(id.getPlsEntries(start, end));
			}
			return entries;
		}
	}
}
