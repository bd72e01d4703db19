/*
 * Reads a card folder, prints its ID, its device type and the samples and record counts for the
 * day of its first configuration record, then registers the card as a device with the archive
 * folder among its target paths, copies the card into the archive and prints the same counts read
 * back from the archive. Main is static and makes a separate Program instance only to act as the
 * copy observer, and its copied counter is the only state shared between the two. The device must
 * be given its type and target path before DeviceData.update runs, because update writes into that
 * target.
 */
using System;
using System.IO;
using System.Linq;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;
using SDCardProjectLibrary.Common.DataFiles.SampleFiles;
using SDCardProjectLibrary.Devices;
using SDCardProjectLibrary.Devices.CollectedData;
using SDCardProjectLibrary.FileSystemDrives;
using SDCardProjectLibrary.RemovableDrives.CollectedData;

namespace SDCardExample
{
    /// <summary>
    /// Reads a copied card, registers its device, copies the card into an archive folder and reads
    /// the archive back, the way an application uses the library.
    /// </summary>
    class Program : IDeviceDataCopyObserver
    {
        // The graphic file of the sample card under example/card.
        const string graphicName = "grafik1";

        /// <summary>
        /// Counts the fileCopied callbacks this instance receives, so Main can tell afterwards
        /// whether update copied anything at all.
        /// </summary>
        int copied;

        /// <summary>
        /// Called by DeviceData.update once per copied file. The tests show the index running from
        /// 1 to maxItems, for example 1/10 up to 10/10 for a fresh archive.
        /// </summary>
        public void fileCopied(FileInfo file, int maxItems, int currentItemIndex)
        {
            copied++;
            Console.WriteLine("  copied {0}/{1}: {2}", currentItemIndex, maxItems, file.Name);
        }

        static int Main(string[] args)
        {
            // Expects the card folder and then the archive folder. Any other argument count prints
            // the usage line and exits with 1.
            if (args.Length != 2)
            {
                Console.WriteLine("usage: mono SDCardExample.exe <card folder> <archive folder>");
                return 1;
            }
            // Using the full path means the same folder yields the same string whether it was
            // given relatively or absolutely, which matters for the targetPaths.Contains check
            // further down.
            string archive = Path.GetFullPath(args[1]);

            // 1. the card
            string cardFolder = Path.GetFullPath(args[0]);
            FileSystemDrive drive = new FileSystemDriveRepo().findDriveByPath(cardFolder);
            // Directory.Exists is checked first, so isNorvavanDrive is never asked about a missing
            // folder. The tests show that a folder with NORVAVAN but no UID folder is rejected.
            if (!Directory.Exists(cardFolder) || !drive.isNorvavanDrive())
            {
                Console.WriteLine("{0} is no card: a card folder needs NORVAVAN and UID folders", cardFolder);
                return 1;
            }
            Console.WriteLine("isNorvavanDrive: {0}", drive.isNorvavanDrive());
            Console.WriteLine("card ID: {0}", drive.getID());
            // getDeviceType throws when the card holds more than one type folder, so this flow
            // handles single-type cards only.
            DriveData card = drive.getData();
            Console.WriteLine("device type: {0}", card.getDeviceType());

            // 2. what it holds, for the day of its first configuration record
            ConfData conf = card.getConfEntries().First();
            // The configuration record stores a two-digit year, so a Year of 14 with Month 3 and
            // Day 9 gives 2014-03-09. First() on the line above throws on a card with no
            // configuration records.
            DateTime day = new DateTime(2000 + conf.Year, conf.Month, conf.Day);
            Console.WriteLine("day: {0:yyyy-MM-dd}", day);
            // A range that starts inside an hour still reads that hour's file, so on the test card
            // both samples at 05:10:00 and 05:10:30 fall in this window. ToArray reads the samples
            // once for both Length and the loop.
            TimedData[] samples = card.getT1Entries(day.AddHours(5).AddMinutes(5), day.AddHours(5).AddMinutes(15)).ToArray();
            Console.WriteLine("samples from 05:05 to 05:15: {0}", samples.Length);
            foreach (TimedData sample in samples)
            {
                Console.WriteLine("  {0:00}:{1:00}:{2:00}  L1 {3:0.0} V  {4:0.00} Hz  L1 {5:0.0} A", sample.Hour, sample.Minute, sample.Second,
                    sample.Faz1DisplayGerilim, sample.Frekans, sample.Faz1DisplayAkim);
            }
            Console.WriteLine("card records:");
            printCounts(card.getConfEntries(day).Count(), card.getConfA01Entries(day).Count(), card.getConfA02Entries(day).Count(),
                card.getLastDemandEntries(day).Count(), card.getDemandPeakEntries(day).Count(), card.getAlarmEntries(day).ToArray(),
                card.getPlsEntries(day).Count(), card.getGraphicEntries(graphicName, day).Count());

            // 3. the device of this card, with the archive among its target paths
            DeviceRepo repo = DeviceRepo.getInstance();
            // FirstOrDefault is used because findDeviceByID throws when no device matches, while a
            // missing device is expected here on the first run.
            Device device = repo.findAllDevices().FirstOrDefault(d => d.getID() == drive.getID());
            if (device == null)
            {
                device = repo.createNewDevice("card " + drive.getID(), drive.getID());
                Console.WriteLine("new device: {0}", device);
            }
            // The type is refreshed from the card on every run, because reading skips target paths
            // that archive another device type.
            device.deviceType = card.getDeviceType();
            Directory.CreateDirectory(archive);
            // Prevents the same archive from being added again when the program is rerun.
            if (!device.targetPaths.Contains(archive))
            {
                device.addTargetPath(archive);
            }
            // Writes the device list, with its new target path, before any file is copied.
            repo.save();

            // 4. copy what the archive lacks
            Console.WriteLine("copying into {0}", archive);
            Program observer = new Program();
            // update copies only files the archive lacks or whose size differs, so rerunning with
            // an unchanged card gives zero callbacks.
            device.getData().update(card, archive, observer);
            if (observer.copied == 0)
            {
                Console.WriteLine("  nothing to copy");
            }

            // 5. the archive read back
            DeviceData stored = device.getData();
            Console.WriteLine("archive records:");
            printCounts(stored.getConfEntries(day).Count(), stored.getConfA01Entries(day).Count(), stored.getConfA02Entries(day).Count(),
                stored.getLastDemandEntries(day).Count(), stored.getDemandPeakEntries(day).Count(), stored.getAlarmEntries(day).ToArray(),
                stored.getPlsEntries(day).Count(), stored.getGraphicEntries(graphicName, day).Count());
            // This call exists only on DeviceData. On the test archive it equals the day's
            // configuration count, which is 2.
            Console.WriteLine("  config entries of the day: {0}", stored.getConfigEntryCount(day));
            return 0;
        }

        /// <summary>
        /// Takes counts that have already been computed, but takes the alarms as an array so that
        /// each alarm can also be listed.
        /// </summary>
        static void printCounts(int conf, int confA01, int confA02, int lastDemand, int demandPeak, AlarmData[] alarms, int pulses, int graphic)
        {
            Console.WriteLine("  conf {0}, confa01 {1}, confa02 {2}, last demand {3}, demand peak {4}, alarm {5}, pulse {6}, {7} {8}",
                conf, confA01, confA02, lastDemand, demandPeak, alarms.Length, pulses, graphicName, graphic);
            // Prints each alarm's time and its measured value against its set value.
            foreach (AlarmData alarm in alarms)
            {
                Console.WriteLine("  alarm {0:00}:{1:00}:{2:00} {3}, {4} ({5:0.0} over {6:0.0})", alarm.Saat, alarm.Dakika, alarm.Saniye,
                    alarm.AlarmName, alarm.FazSirasi, alarm.Alarm_value, alarm.Alarm_set_value);
            }
        }
    }
}
