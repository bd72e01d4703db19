/*
 * Holds a device's identifiers, source path and list of target paths in public fields that
 * XmlSerializer can write and read. getData wraps the device in a new DeviceData on every call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SDCardProjectLibrary.Devices.CollectedData;

namespace SDCardProjectLibrary.Devices
{
    [Serializable]
    public class Device
    {   
        #region Properties
        public string uniqID;
        public string tanim;
        public string cihazNo;
        public string sourcePath;
        public string targetPath;
        public string deviceType;
        /// <summary>
        /// Each list element is written as a targetPath XML element.
        /// </summary>
        [XmlArrayItem("targetPath")]
        public List<string> targetPaths;
        #endregion

        #region Constructor
        public Device()
        {
            // The list is created here so the count checks work on a fresh device, and
            // deserialization goes through this parameterless constructor as well.
            targetPaths = new List<string>();
        }
        #endregion

        public override string ToString()
        {
            // Any display that relies on ToString shows tanim.
            return tanim;
        }

        internal bool hasNorvavanDirectory()
        {
            return true;
        }

        public bool hasNoTargetPath()
        {
            return targetPaths.Count == 0;
        }

        public bool hasOneTargetPath()
        {
            return targetPaths.Count == 1;
        }

        internal List<string> getTargetPaths()
        {
            // Returns the live list, so a caller's changes alter this device's target paths.
            return targetPaths;
        }

        public string getTargetPathAt(int index)
        {
            // Valid indices run from 0 to Count - 1. With two paths, index 2 throws.
            if (index < 0 || index >= targetPaths.Count)
            {
                throw new Exception("Failed getting target path at index. Invalid index.");
            }

            return targetPaths[index];
        }

        public void addTargetPath(string targetPath)
        {
            if (targetPath == null)
            { throw new Exception("Failed adding target path. Invalid target path."); }

            // Duplicate paths are accepted.
            targetPaths.Add(targetPath);
        }

        public string getID()
        {
            return uniqID;
        }

        public string getName()
        {
            return tanim;
        }

        public DeviceData getData()
        {
            return new DeviceData(this);
        }

        internal string getDeviceType()
        {
            return deviceType;
        }
    }
}
