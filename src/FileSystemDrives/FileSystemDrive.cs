/*
 * Treats a folder, such as a copy of a card, as a drive. The base class is built from the
 * DriveInfo of the folder's volume, but the ID, UID and NORVAVAN lookups and getPath are
 * redirected to the folder itself by overriding the virtual members. getDriveLetter still reports
 * the volume root, as the base does.
 */
using System;
using System.IO;
using SDCardProjectLibrary.RemovableDrives;
using SDCardProjectLibrary.RemovableDrives.CollectedData;

namespace SDCardProjectLibrary.FileSystemDrives
{
    public class FileSystemDrive : RemovableDrive
    {
        
        private DirectoryInfo directoryInfo;

        /// <summary>
        /// driveInfo comes from the volume that holds the folder, so D:\copies\card gives the drive
        /// D:\.
        /// </summary>
        public FileSystemDrive(DirectoryInfo directoryInfo) : base(new DriveInfo(directoryInfo.Root.FullName))
        {
            if (directoryInfo == null)
                throw new Exception("Failed creating file system drive. Invalid file info.");
            this.directoryInfo = directoryInfo;
        }

        /// <summary>
        /// DeviceType is passed to the base and stored there. Unlike the base, this overload
        /// rejects a null type.
        /// </summary>
        public FileSystemDrive(DirectoryInfo directoryInfo, string deviceType)
            : base(new DriveInfo(directoryInfo.Root.FullName),deviceType)
        {
            if (directoryInfo == null)
                throw new Exception("Failed creating file system drive. Invalid file info.");
            if (deviceType == null)
                throw new Exception("Failed creating file system drive. Invalid device type.");
            this.directoryInfo = directoryInfo;
        }



        public override string ToString()
        {
            return String.Format("file system drive @ {0}", directoryInfo.FullName);
        }

        #region Helpers

        public override string getID()
        {
            return uid_data.getInstance(
                new FileInfo(String.Format(@"{0}\UID\uid.xml", directoryInfo.FullName))
            ).uniqID;
        }


        public override bool isNorvavanDrive()
        {
            return (hasNorvavanDirectory() && hasIDDirectory());
        }

        public override bool hasIDDirectory()
        {
            // A pattern search with GetDirectories looks at direct children only, so a UID folder
            // nested deeper is not found.
            return (directoryInfo.GetDirectories("UID").Length == 1);



        }

        public override bool hasNorvavanDirectory()
        {
            return (directoryInfo.GetDirectories("NORVAVAN").Length == 1);
        }

        /// <summary>
        /// This counts entries inside the copied folder's NORVAVAN folder; a missing one counts as
        /// empty.
        /// </summary>
        public override bool isNorvavanDirectoryEmpty()
        {
            DirectoryInfo norvavan = new DirectoryInfo(String.Format(@"{0}\NORVAVAN", directoryInfo.FullName));
            int directories = norvavan.Exists ? norvavan.GetDirectories().Length : 0;
            int files = norvavan.Exists ? norvavan.GetFiles().Length : 0;
            return (directories + files <= 0);
        }

        #endregion

        #region CollectedData

        /// <summary>
        /// Because this object is passed, any virtual call that DriveData makes on the drive
        /// reaches these folder-based overrides.
        /// </summary>
        public override DriveData getData()
        {
            return new DriveData(this);
        }

        #endregion

        #region Accessors

        internal override DirectoryInfo getPath()
        {
            return directoryInfo;
        }

        internal override string getDriveLetter()
        {
            return driveInfo.RootDirectory.Root.Name;
        }

        #endregion
    }
}
