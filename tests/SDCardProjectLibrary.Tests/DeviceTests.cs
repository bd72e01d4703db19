/*
 * Checks the process-wide DeviceRepo singleton and the archive that DeviceData.update builds from
 * a card and reads back. The static constructor seeds the device list file with a "loaded" device
 * before getInstance first reads it. The archive helper makes a card with a unique ID, registers a
 * device for it, and copies the card into a fresh target folder while an Observer records every
 * callback. All tests share the singleton and the list file, which is why they stay in one class:
 * xUnit runs the tests of one class one after another, not in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SDCardProjectLibrary.Devices;
using SDCardProjectLibrary.Devices.CollectedData;
using SDCardProjectLibrary.FileSystemDrives;
using SDCardProjectLibrary.RemovableDrives.CollectedData;
using Xunit;

namespace SDCardProjectLibrary.Tests
{
    /// <summary>
    /// The device registry (a process-wide singleton kept under HOME) and the archive that
    /// DeviceData.update writes and reads back. All of its tests stay in this one class.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The day of the folder that Card.write creates.
        /// </summary>
        static readonly DateTime day = new DateTime(2014, 3, 9);

        /// <summary>
        /// The device list that getInstance loads and that createNewDevice writes to. Its path is
        /// built from the Personal special folder.
        /// </summary>
        static readonly string xmlFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NorvavanCihaz", "cihazNew.xml");

        /// <summary>
        /// Runs before the first getInstance of the test run: a device list already under HOME is
        /// what getInstance loads.
        /// </summary>
        static DeviceTests()
        {
            // A list file that already exists is left as it is, and the loaded-device assertion
            // relies on the seeded entry.
            if (!File.Exists(xmlFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(xmlFile));
                File.WriteAllText(xmlFile, "<?xml version=\"1.0\"?><DeviceRepo><devices><Device><uniqID>ID-0001</uniqID><tanim>loaded</tanim>"
                    + "<targetPaths><targetPath>archive</targetPath></targetPaths></Device></devices></DeviceRepo>");
            }
        }

        /// <summary>
        /// Records each callback as "name index/max", for example "conf.dat 1/10".
        /// </summary>
        class Observer : IDeviceDataCopyObserver
        {
            public List<string> copied = new List<string>();

            public void fileCopied(FileInfo file, int maxItems, int currentItemIndex)
            {
                // The index and the total are kept after the file name so that tests can split on
                // the space.
                copied.Add(string.Format("{0} {1}/{2}", file.Name, currentItemIndex, maxItems));
            }
        }

        /// <summary>
        /// These fields are set by archive() for the test that calls it. xUnit creates a new
        /// instance for each test, so they do not carry over from one test to the next.
        /// </summary>
        string root;
        DriveData card;
        string target;
        Observer observer;

        /// <summary>
        /// Registers a device for a new card, copies the card into a new archive and returns the
        /// device, as an application does.
        /// </summary>
        Device archive()
        {
            // A unique ID per call keeps the devices in the shared singleton apart.
            string id = "CARD-" + Guid.NewGuid().ToString("N");
            root = Card.write(id);
            card = new FileSystemDriveRepo().findDriveByPath(root).getData();
            target = Card.newFolder();
            Device device = DeviceRepo.getInstance().createNewDevice("archive " + id, id);
            device.deviceType = card.getDeviceType();
            device.addTargetPath(target);
            observer = new Observer();
            // The first update into an empty target copies every file of the card.
            device.getData().update(card, target, observer);
            return device;
        }

        [Fact]
        public void devicesAreLoadedCreatedSavedAndFound()
        {
            DeviceRepo repo = DeviceRepo.getInstance();
            Device named = repo.createNewDevice("named only");
            Device withID = repo.createNewDevice("with id", "ID-0002");

            // The target path "archive" comes from the seeded XML.
            Assert.Equal("archive", repo.findDeviceByName("loaded").getTargetPathAt(0));
            string xml = File.ReadAllText(xmlFile);
            Assert.Contains(named.getID(), xml);
            Assert.Contains("ID-0002", xml);
            Assert.Contains("ID-0001", xml);
            Assert.Same(withID, repo.findDeviceByID("ID-0002"));
            Assert.Same(named, repo.findDeviceByName("named only"));
            Assert.Contains(withID, repo.findAllDevices());
            // An unknown ID or name throws rather than returning null.
            Assert.Throws<Exception>(() => repo.findDeviceByID("no such id"));
            Assert.Throws<Exception>(() => repo.findDeviceByName("no such name"));

            // an unplugged target path and one that archives another device type are passed over
            withID.deviceType = "EA02";
            // This path's folder is never created, so the target is absent.
            withID.addTargetPath(Path.Combine(Card.newFolder(), "unplugged"));
            withID.addTargetPath(Card.write("ID-0002"));
            // The EA02 device has one missing target and one holding an EA05 card. Neither is
            // read, so the result is empty and nothing throws.
            Assert.Empty(withID.getData().getAlarmEntries());
        }

        [Fact]
        public void updateCopiesTheCardIntoTheArchiveAndTellsTheObserver()
        {
            Device device = archive();

            // Card.write creates ten data files: eight in the day folder plus t1.dat and i_t1.dat
            // in the hour folder 05. uid.xml is not among the copies.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i + "/10"), observer.copied.Select(c => c.Split(' ')[1]));
            // The archive places the device ID between the type folder and the year folder.
            string dayPath = Path.Combine(target, "NORVAVAN", "EA05", device.getID(), "14", "03", "09");
            Assert.True(File.Exists(Path.Combine(dayPath, "conf.dat")));
            Assert.True(File.Exists(Path.Combine(dayPath, "05", "t1.dat")));
        }

        [Fact]
        public void aSecondUpdateCopiesOnlyWhatIsMissingOrResized()
        {
            Device device = archive();

            Observer second = new Observer();
            device.getData().update(card, target, second);
            // Nothing has changed on the card, so nothing is copied.
            Assert.Empty(second.copied);

            // Appending seven bytes changes the size of pls.
            File.AppendAllText(Path.Combine(root, "NORVAVAN", "EA05", "14", "03", "09", "pls"), "1234567");
            Observer third = new Observer();
            device.getData().update(card, target, third);
            // Eight is the number of files directly in the day folder. The files in hour folder 05
            // are not copied again.
            Assert.Equal(8, third.copied.Count);
            Assert.DoesNotContain(third.copied, c => c.StartsWith("t1.dat"));
        }

        [Fact]
        public void theArchiveAnswersTheSameQueriesAsTheCard()
        {
            DeviceData data = archive().getData();

            Assert.Equal(30, data.getT1Entries(new DateTime(2014, 3, 9, 5, 10, 30)).Second);
            Assert.Equal(2, data.getT1Entries(day.AddHours(5), day.AddHours(6)).Count());
            Assert.Equal(2, data.getConfEntries().Count());
            Assert.Equal(2, data.getConfEntries(day).Count());
            Assert.Empty(data.getConfEntries(day.AddDays(1)));
            Assert.Single(data.getConfA01Entries(day, day));
            Assert.Single(data.getConfA02Entries());
            Assert.Single(data.getLastDemandEntries(day));
            Assert.Equal("pActive Power Demand Peak", data.getDemandPeakEntries().Single().FazDemandName);
            Assert.Equal("Over Current", data.getAlarmEntries(day).Single().AlarmName);
            Assert.Equal(2, data.getPlsEntries(day, day.AddDays(1)).Count());
            Assert.Equal(3, data.getGraphicEntries("g1").Count());
            Assert.Empty(data.getGraphicEntries("g1", day.AddDays(1), day.AddDays(2)));
            // A reversed range throws on the archive just as it does on the card.
            Assert.Throws<Exception>(() => data.getAlarmEntries(day.AddDays(1), day));
        }

        [Fact]
        public void theArchiveGivesTheConfigEntriesOfADay()
        {
            DeviceData data = archive().getData();

            Assert.Equal(2, data.getConfigEntryCount(day));
            Assert.Equal(2, data.getAllConfigEntries(day).Count);
            // The second configuration record was written with a 1 in its third byte, which reads
            // back as Hour 1.
            Assert.Equal(1, data.getConfigEntryAt(day, 1).Hour);
        }

        [Fact]
        public void archiveRangesStartingInsideAnHourOrADayFindItsRecords()
        {
            DeviceData data = archive().getData();

            Assert.Equal(2, data.getT1Entries(day.AddHours(5).AddMinutes(5), day.AddHours(5).AddMinutes(15)).Count());
            // Ranges that start inside the day still find the day's alarm and configuration
            // records.
            Assert.Single(data.getAlarmEntries(day.AddHours(10), day.AddHours(18)));
            Assert.Single(data.getConfA02Entries(day.AddHours(10), day.AddHours(18)));
        }
    }
}
