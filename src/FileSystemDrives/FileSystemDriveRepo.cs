/*
 * Turns a path string into a FileSystemDrive, optionally tagged with a device type. Nothing here
 * checks that the path exists or is removable.
 */
using System;
using System.IO;

namespace SDCardProjectLibrary.FileSystemDrives
{
    /// <summary>
    /// Removable medialar icin cesitli operasyonlar yapabilen bir sinif. Removable medialari kendisi bulamiyor.
    /// </summary>
    public class FileSystemDriveRepo
    {
        public FileSystemDriveRepo()
        { 
        }

        public FileSystemDrive findDriveByPath(string drivePath)
        {
            if (drivePath == null)
            { throw new Exception("Failed finding drive by path. Invalid drive path."); }

            // DirectoryInfo does not require the directory to exist, so a missing path is not
            // detected here.
            return new FileSystemDrive(new DirectoryInfo(drivePath));
        }

        public FileSystemDrive findDriveByDeviceTypeOnPath(string drivePath, string deviceType)
        {
            if (drivePath == null)
            { throw new Exception("Failed finding drive by path. Invalid drive path."); }
            if (deviceType == null)
            { throw new Exception("Failed finding drive by path. Invalid device type."); }

            // Each call builds a new drive object, and nothing is cached between lookups.
            return new FileSystemDrive(new DirectoryInfo(drivePath), deviceType);
        }
    }
}
