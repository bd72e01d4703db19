/*
 * Keeps the list of known devices as one process-wide instance, persisted as XML in a subfolder of
 * the user's Personal folder. getInstance loads it on first use, or creates an empty repository
 * and writes the file if none exists. Both create methods add a device and save at once, and the
 * find methods scan the list in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
namespace SDCardProjectLibrary.Devices
{
    [Serializable] public class DeviceRepo 
    {                
        private static DeviceRepo instance = null;
        
        /// <summary>
        /// Public field so that XmlSerializer writes and reads it; it is the whole persisted state.
        /// </summary>
        public List<Device>devices;
        
        /// <summary>
        /// XmlSerializer needs this parameterless public constructor when it deserializes.
        /// </summary>
        public DeviceRepo()
        {
            this.devices = new List<Device>();
        }

        public static DeviceRepo getInstance()
        {
            // The XML file is read only while no instance is held, so later changes to the file
            // are not seen by this process.
            if (instance == null)
            {
                String xmlFileName = getDeviceXMLFileName();
                FileInfo file = new FileInfo(xmlFileName);
                if (file.Exists)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DeviceRepo));
                    StreamReader reader = new StreamReader(xmlFileName);
                    try
                    {
                        instance = (DeviceRepo)serializer.Deserialize(reader);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                else
                {
                    instance = new DeviceRepo();
                    // The folder is created first because StreamWriter cannot create a file in a
                    // missing directory.
                    if (!file.Directory.Exists)
                    {
                        file.Directory.Create();
                    }
                    instance.save();
                }
            }
            return instance;
        }

        private static String getDeviceXMLFileName()
        {
            String xmlFileName = String.Format("{0}\\NorvavanCihaz\\cihazNew.xml",
                Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            return xmlFileName;
        }

        public override String ToString()
        {
            String deviceRepoString = "devices\n";
            foreach (Device device in devices)
            {
                deviceRepoString += "device\n";
                deviceRepoString += device.ToString();
            }
            return deviceRepoString;
        }

        public Device findDeviceByID(String id)
        {
            if (id == null)
            {
                throw new Exception("Failed finding device by id. Invalid id.");
            }
            foreach (Device device in devices)
            {
                // Uses ordinal string equality and returns the first match; when nothing matches
                // it throws rather than returning null.
                if (device.uniqID == id)
                {
                    return device;
                }
            }
            throw new Exception("No device found");
        }

        public IEnumerable<Device> findAllDevices()
        {
            return this.devices;
        }

        public Device createNewDevice(String tanim)
        {
            if (tanim == null)
            {
                throw new Exception("Failed creating new device. Invalid 'tanim'.");
            }
            Device dev = new Device();
            dev.tanim = tanim;
            // A new GUID string keeps the id distinct without searching the existing list.
            dev.uniqID = Guid.NewGuid().ToString();
            this.devices.Add(dev);
            this.save();
            return dev;
        }

        public Device createNewDevice(String tanim, String id)
        {
            if (tanim == null)
            {
                throw new Exception("Failed creating new device. Invalid 'tanim'.");
            }
            Device dev = new Device();
            dev.tanim = tanim;
            // This overload takes the id as given, so uniqueness is left to the caller.
            dev.uniqID = id;
            this.devices.Add(dev);
            this.save();
            return dev;
        }

        public void save()
        {
            String fileName = getDeviceXMLFileName();
            XmlSerializer serializer = new XmlSerializer(typeof(DeviceRepo));
            StreamWriter streamWriter = new StreamWriter(fileName);
            // Serializes the whole repository and overwrites the file, so every create rewrites
            // all devices.
            serializer.Serialize(streamWriter, this);
            streamWriter.Close();
        }


        public Device findDeviceByName(String deviceName)
        {
            if (deviceName == null)
            {
                throw new Exception("Failed finding device by name. Invalid device name.");
            }
            foreach (Device dev in devices)
            {
                // The create methods accept duplicate names, so this returns the first device with
                // the given name.
                if (dev.tanim == deviceName)
                {
                    return dev;
                }
            }
            throw new Exception("No device found");
        }
    }
}
