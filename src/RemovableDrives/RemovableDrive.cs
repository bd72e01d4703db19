using System;
using System.IO;
using SDCardProjectLibrary.RemovableDrives.CollectedData;

namespace SDCardProjectLibrary.RemovableDrives
{
    public class RemovableDrive
    {
        /// <summary>
        /// Both constructors check it for null. Subclasses read it for the volume root.
        /// </summary>
        protected DriveInfo driveInfo;
        public string DeviceType
        {
            get;
            set;
        }

        public RemovableDrive(DriveInfo driveInfo)
        {
            if (driveInfo == null)
                throw new Exception("Failed creating removable drive. Invalid drive info.");
            this.driveInfo = driveInfo;
            // Without a type argument, DeviceType starts null. The other overload stores whatever
            // it is given, null included.
            DeviceType = null;
        }

        public RemovableDrive(DriveInfo driveInfo, string deviceType)
        {
            if (driveInfo == null)
                throw new Exception("Failed creating removable drive. Invalid drive info.");
            this.driveInfo = driveInfo; 
            DeviceType = deviceType;
        }

        public override string ToString()
        {
            return String.Format("removable drive @ {0}", driveInfo.RootDirectory.ToString());
        }

        #region Helpers

        public virtual string getID()
        {
            // The UID file is looked up directly under the volume root, not under any subfolder.
            return uid_data.getInstance(
                new FileInfo(String.Format(@"{0}\UID\uid.xml", driveInfo.RootDirectory))
            ).uniqID;
        }


        /// <summary>
        /// A card needs both a NORVAVAN and a UID folder. Either one alone is not enough.
        /// </summary>
        public virtual bool isNorvavanDrive()
        {
            return  (hasNorvavanDirectory() && hasIDDirectory());
        }

        public virtual bool hasIDDirectory()
        {
            // The pattern search covers only direct children of the root.
            return (driveInfo.RootDirectory.GetDirectories("UID").Length == 1);
        }

        public virtual bool hasNorvavanDirectory()
        {
            return (driveInfo.RootDirectory.GetDirectories("NORVAVAN").Length == 1);
        }

        /// <summary>
        /// This counts everything inside the NORVAVAN folder at the drive root; a missing one
        /// counts as empty.
        /// </summary>
        public virtual bool isNorvavanDirectoryEmpty()
        {
            DirectoryInfo norvavan = new DirectoryInfo(String.Format(@"{0}\NORVAVAN", driveInfo.RootDirectory.FullName));
            int directories = norvavan.Exists ? norvavan.GetDirectories().Length : 0;
            int files = norvavan.Exists ? norvavan.GetFiles().Length : 0;
            // The counts cannot be negative, so this is true only when both are zero.
            return (directories + files <= 0);
        }
        #endregion

        #region CollectedData

        public virtual DriveData getData()
        {
            return new DriveData(this);
        }

        #endregion

        #region Accessors

        internal virtual DirectoryInfo getPath()
        {
            return driveInfo.RootDirectory;
        }

        internal virtual string getDriveLetter()
        {
            // Root.Name of a root directory is the root path itself, for example E:\ on Windows.
            return driveInfo.RootDirectory.Root.Name;
        }

        #endregion



    }
}
