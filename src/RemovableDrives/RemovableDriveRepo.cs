/*
 * Takes a snapshot, at construction, of the removable drives that are ready and offers them as a
 * list or by letter; drives inserted later are not seen without a new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SDCardProjectLibrary.RemovableDrives
{
    public class RemovableDriveRepo
    {
        private List<RemovableDrive> drives;

        public RemovableDriveRepo()
        {
            drives = new List<RemovableDrive>();
            retrieveDrives();
        }

        private void retrieveDrives()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    drives.Add(new RemovableDrive(drive));
        }

        public List<RemovableDrive> getAllDrives()
        {
            // The internal list itself is returned, so changes a caller makes show up in later
            // lookups.
            return drives;
        }

        public RemovableDrive findDriveByLetter(String driveLetter)
        {
            if (driveLetter == null)
                throw new Exception("Failed finding drive by letter. Invalid drive letter.");

            // Plain string equality, so the match is exact and case-sensitive; no match returns
            // null.
            foreach (RemovableDrive drive in drives)
                if (driveLetter == drive.getDriveLetter())
                    return drive;

            // drive not found.
            return null;
        }
    }
}
