/*
 * Checks that a folder written by Card.write is read as a card: its drive checks, its ID, its
 * device type, its samples and every kind of day file, filtered by day and by range. Each test
 * writes its own fresh temporary folder, so the tests share no files. The shared date matches the
 * 14\03\09 day folder that Card.write creates. The last tests check that RemovableDriveRepo, the
 * drive and data calls, and the Logging dialogs reject bad arguments, using
 * Assert.Throws<Exception>, which in xUnit passes only when the thrown type is exactly Exception.
 */
using System;
using System.IO;
using System.Linq;
using SDCardProjectLibrary.Common.Utils;
using SDCardProjectLibrary.FileSystemDrives;
using SDCardProjectLibrary.RemovableDrives;
using SDCardProjectLibrary.RemovableDrives.CollectedData;
using Xunit;

namespace SDCardProjectLibrary.Tests
{
    /// <summary>
    /// A copied card read through FileSystemDriveRepo, FileSystemDrive and DriveData.
    /// </summary>
    public class CardTests
    {
        /// <summary>
        /// The day of the NORVAVAN\EA05\14\03\09 folder that Card.write creates.
        /// </summary>
        static readonly DateTime day = new DateTime(2014, 3, 9);

        [Fact]
        public void aCopiedFolderIsReadAsACard()
        {
            // A plain folder given by path is treated as a drive, so a card copied to disk reads
            // like the card itself.
            FileSystemDrive drive = new FileSystemDriveRepo().findDriveByPath(Card.write("CARD-0001"));

            Assert.True(drive.hasNorvavanDirectory());
            Assert.True(drive.hasIDDirectory());
            Assert.True(drive.isNorvavanDrive());
            Assert.False(drive.isNorvavanDirectoryEmpty());
            Assert.Equal("CARD-0001", drive.getID());
        }

        [Fact]
        public void aFolderWithoutUidIsNoCardAndAnEmptyFolderIsEmpty()
        {
            string root = Card.newFolder();
            FileSystemDriveRepo repo = new FileSystemDriveRepo();
            // A fresh folder with no NORVAVAN folder at all still counts as an empty NORVAVAN
            // directory.
            Assert.True(repo.findDriveByPath(root).isNorvavanDirectoryEmpty());

            Directory.CreateDirectory(Path.Combine(root, "NORVAVAN"));
            FileSystemDrive drive = repo.findDriveByPath(root);
            Assert.True(drive.isNorvavanDirectoryEmpty());
            // With NORVAVAN present but no UID folder, the folder is not a card.
            Assert.False(drive.hasIDDirectory());
            Assert.False(drive.isNorvavanDrive());
        }

        [Fact]
        public void removableDrivesAreListedAndAnUnknownLetterFindsNone()
        {
            RemovableDriveRepo repo = new RemovableDriveRepo();

            // The drive list depends on the machine, so only non-null is asserted. "?:\\" cannot
            // match a real drive letter, so the lookup returns null rather than throwing.
            Assert.NotNull(repo.getAllDrives());
            Assert.Null(repo.findDriveByLetter("?:\\"));
            // A null letter throws, unlike an unknown letter, which returns null.
            Assert.Throws<Exception>(() => repo.findDriveByLetter(null));
        }

        [Fact]
        public void theCardHasOneDeviceType()
        {
            DriveData data = new FileSystemDriveRepo().findDriveByPath(Card.write("CARD-0001")).getData();

            Assert.True(data.hasOneDeviceType());
            Assert.Equal("EA05", data.getDeviceType());
        }

        [Fact]
        public void aSecondTypeFolderHidesTheTypeUnlessTheDriveIsAskedForOne()
        {
            string root = Card.write("CARD-0001");
            // A second type folder holding a year folder makes the card hold two device types.
            Directory.CreateDirectory(Path.Combine(root, "NORVAVAN", "EA02", "14"));
            FileSystemDriveRepo repo = new FileSystemDriveRepo();

            DriveData both = repo.findDriveByPath(root).getData();
            Assert.False(both.hasOneDeviceType());
            Assert.Throws<Exception>(() => both.getDeviceType());

            // Asking for one device type by name restricts the data to that type folder, so the
            // type becomes unambiguous again.
            DriveData ea05 = repo.findDriveByDeviceTypeOnPath(root, "EA05").getData();
            Assert.True(ea05.hasOneDeviceType());
            Assert.Equal("EA05", ea05.getDeviceType());
        }

        [Fact]
        public void samplesAreReadAtATimeAndInARange()
        {
            DriveData data = new FileSystemDriveRepo().findDriveByPath(Card.write("CARD-0001")).getData();

            Assert.Equal(30, data.getT1Entries(new DateTime(2014, 3, 9, 5, 10, 30)).Second);
            Assert.Equal(2, data.getT1Entries(day.AddHours(5), day.AddHours(5).AddMinutes(15)).Count());
            // A day with no folder yields an empty sequence rather than an exception.
            Assert.Empty(data.getT1Entries(day.AddDays(1).AddHours(5), day.AddDays(1).AddHours(6)));
        }

        [Fact]
        public void aRangeThatStartsInsideAnHourReadsThatHour()
        {
            DriveData data = new FileSystemDriveRepo().findDriveByPath(Card.write("CARD-0001")).getData();

            Assert.Equal(2, data.getT1Entries(day.AddHours(5).AddMinutes(5), day.AddHours(5).AddMinutes(15)).Count());
            // Starting at 05:10:15 leaves out the 05:10:00 sample and keeps the one at 05:10:30,
            // hence Single.
            Assert.Single(data.getT1Entries(day.AddHours(5).AddMinutes(10).AddSeconds(15), day.AddHours(6)));
        }

        [Fact]
        public void everyKindOfDayFileIsReadFromTheCard()
        {
            DriveData data = new FileSystemDriveRepo().findDriveByPath(Card.write("CARD-0001")).getData();

            Assert.Equal(2, data.getConfEntries().Count());
            Assert.Single(data.getConfA01Entries());
            Assert.Single(data.getConfA02Entries());
            // Card.write puts 230.5f at offset 6 of the last demand record, and it reads back as
            // this column.
            Assert.Equal(230.5f, data.getLastDemandEntries().Single().PH1_lastDemands_VoltageDemandCol);
            Assert.Equal("pActive Power Demand Peak", data.getDemandPeakEntries().Single().FazDemandName);
            Assert.Equal("Over Current", data.getAlarmEntries().Single().AlarmName);
            Assert.Equal(2, data.getPlsEntries().Count());
            // The six bytes of g1 are read as three 16-bit little-endian points: 1, 2 and 3.
            Assert.Equal(new ushort[] { 1, 2, 3 }, data.getGraphicEntries("g1").Select(g => g.GraphicsPointData));
        }

        [Fact]
        public void dayQueriesKeepOnlyTheDayAndRangeQueriesKeepTheDaysInside()
        {
            DriveData data = new FileSystemDriveRepo().findDriveByPath(Card.write("CARD-0001")).getData();
            DateTime other = day.AddDays(1);

            Assert.Equal(2, data.getConfEntries(day).Count());
            Assert.Empty(data.getConfEntries(other));
            // A range lying wholly inside the day still returns the day's alarm.
            Assert.Single(data.getAlarmEntries(day.AddHours(10), day.AddHours(18)));
            Assert.Empty(data.getAlarmEntries(other, other.AddDays(1)));
            Assert.Single(data.getConfA01Entries(day));
            // Range bounds include their end day, so a range from the day before up to this day
            // keeps this day's record.
            Assert.Single(data.getConfA02Entries(day.AddDays(-1), day));
            Assert.Single(data.getLastDemandEntries(day));
            // A range whose start and end are the same day keeps that day.
            Assert.Single(data.getDemandPeakEntries(day, day));
            // Both pulse records come back for a one-hour range inside the day.
            Assert.Equal(2, data.getPlsEntries(day.AddHours(1), day.AddHours(2)).Count());
            Assert.Equal(3, data.getGraphicEntries("g1", day).Count());
            Assert.Empty(data.getGraphicEntries("g1", other, other));
        }

        [Fact]
        public void publicCallsCheckTheirArguments()
        {
            FileSystemDriveRepo repo = new FileSystemDriveRepo();
            // A null path throws, and a null device type throws even for an empty folder.
            Assert.Throws<Exception>(() => repo.findDriveByPath(null));
            Assert.Throws<Exception>(() => repo.findDriveByDeviceTypeOnPath(Card.newFolder(), null));

            DriveData data = repo.findDriveByPath(Card.write("CARD-0001")).getData();
            // A reversed range throws rather than returning an empty result.
            Assert.Throws<Exception>(() => data.getT1Entries(day.AddHours(6), day.AddHours(5)));
            Assert.Throws<Exception>(() => data.getGraphicEntries(null));
            Assert.Throws<Exception>(() => data.getT1Entries(new DateTime(2014, 3, 9, 5, 11, 0)));
        }

        [Fact]
        public void dialogsRefuseMissingTextsBeforeShowing()
        {
            // The message and the caption are each checked, and a null exception is refused too.
            Assert.Throws<Exception>(() => Logging.informUser(null, "caption"));
            Assert.Throws<Exception>(() => Logging.informUser("message", null));
            Assert.Throws<Exception>(() => Logging.informUser((Exception)null));
            Assert.Throws<Exception>(() => Logging.askUser(null, "caption"));
            Assert.Throws<Exception>(() => Logging.askUser("question", null));
        }
    }
}
