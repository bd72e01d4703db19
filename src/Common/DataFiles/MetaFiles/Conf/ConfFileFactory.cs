/*
 * Turns a device-type string and a directory path into an object for one configuration file in
 * that directory. The public methods reject a null type or path, compare the type with DeviceType
 * member names, and pass the path to a private helper. That helper appends a backslash and a fixed
 * file name and constructs the matching file class from the full path. The conf.dat reader covers
 * all six device types, while the confa01.dat and confa02.dat readers accept only EA05. Each
 * rejection here throws a plain System.Exception.
 */
using System;
using SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    public class ConfFileFactory
    {
        /// <summary>
        /// Only the member names matter to the methods below, which compare against ToString(). The
        /// numeric values are never read here, but renaming a member changes which type string is
        /// accepted.
        /// </summary>
        public enum DeviceType
        {
            EA01 = 0,
            EA02 = 1,
            EA03 = 2,
            EA04 = 3,
            EA05 = 4,
            EA41 = 5,
        }

        /// <summary>
        /// Any type other than the exact, case-sensitive text EA05 throws even when the path is
        /// valid. For example, "ea05" fails because string == here compares ordinally.
        /// </summary>
        public static ConfA02File readConfA02File(string type, string path)
        {
            if (type == null)
            {
                throw new Exception("Failed reading confa02 file. Invalid type.");
            }
            else if (path == null)
            {
                throw new Exception("Failed reading confa02 file. Invalid path.");
            }

            if(type == DeviceType.EA05.ToString())
            {
                // With two string arguments this would call itself, but the single-argument call
                // resolves to the private overload that builds the confa02.dat path.
                return readConfA02File(path);
            }
            else
            {
                throw new Exception("Failed retrieving confA02.dat file. Unsupported device type!");
            }
        }

        /// <summary>
        /// This method makes the same checks as the confA02 reader: it accepts EA05 only, and the
        /// one-argument call below selects the private overload.
        /// </summary>
        public static ConfA01File readConfA01File(string type, string path)
        {
            if (type == null)
            {
                throw new Exception("Failed reading confa01 file. Invalid type.");
            }
            else if (path == null)
            {
                throw new Exception("Failed reading confa01 file. Invalid path.");
            }

            if (type == DeviceType.EA05.ToString())
            {
                return readConfA01File(path);
            }
            else
            {
                throw new Exception("Failed retrieving confA01.dat file. Unsupported device type!");
            }
        }

        public static IConfFile readConfFile(string type, string path)
        {
            if (type == null)
            {
                throw new Exception("Failed reading confa file. Invalid type.");
            }
            else if (path == null)
            {
                throw new Exception("Failed reading confa file. Invalid path.");
            }

            // The order of these tests does not change the result, because the type can equal at
            // most one member name. A type matching none of them, including an empty string,
            // reaches the final throw.
            if(type == DeviceType.EA05.ToString())
            {
                return readEA05ConfFile(path);
            }
            else if (type == DeviceType.EA04.ToString())
            {
                return readEA04ConfFile(path);
            }
            else if (type == DeviceType.EA03.ToString())
            {
                return readEA03ConfFile(path);
            }
            else if (type == DeviceType.EA02.ToString())
            {
                return readEA02ConfFile(path);
            }
            else if (type == DeviceType.EA01.ToString())
            {
                return readEA01ConfFile(path);
            }
            else if (type == DeviceType.EA41.ToString())
            {
                return readEA41ConfFile(path);
            }
            else
            {
                throw new Exception("Failed retrieving conf.dat file. Unsupported device type!");
            }
        }

        private static IConfFile readEA01ConfFile(string path)
        {
            // The helpers repeat the public null checks, so a helper called on its own still
            // rejects null. An empty path passes and yields the relative name \conf.dat.
            if (path == null)
            {
                throw new Exception("Failed reading ea01 conf file. Invalid path.");
            }
            // For example, path D:\card becomes D:\card\conf.dat. The separator is always a
            // backslash, and a trailing backslash on the input is not trimmed, so D:\card\ gives a
            // doubled one.
            string fullPath = string.Format("{0}\\conf.dat", path);

            return new EA01ConfFile(fullPath);
        }

        private static IConfFile readEA41ConfFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading ea41 conf file. Invalid path.");
            }
            string fullPath = string.Format("{0}\\conf.dat", path);

            return new EA41ConfFile(fullPath);
        }

        private static IConfFile readEA02ConfFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading ea02 conf file. Invalid path.");
            }
            string fullPath = string.Format("{0}\\conf.dat", path);

            return new EA02ConfFile(fullPath);
        }

        private static IConfFile readEA03ConfFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading ea03 conf file. Invalid path.");
            }
            string fullPath = string.Format("{0}\\conf.dat", path);

            return new EA03ConfFile(fullPath);
        }

        private static IConfFile readEA04ConfFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading ea04 conf file. Invalid path.");
            }
            string fullPath = string.Format("{0}\\conf.dat", path);

            return new EA04ConfFile(fullPath);
        }

        private static IConfFile readEA05ConfFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading ea05 conf file. Invalid path.");
            }
            string fullPath = string.Format("{0}\\conf.dat", path);

            return new EA05ConfFile(fullPath);
        }

        private static ConfA01File readConfA01File(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading confa01 file. Invalid path.");
            }
            // The file name here differs from the one used by the conf.dat helpers: a path of
            // D:\card gives D:\card\confa01.dat.
            string fullPath = string.Format("{0}\\confa01.dat", path);

            return new ConfA01File(fullPath);
        }

        private static ConfA02File readConfA02File(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed reading confa02 file. Invalid path.");
            }
            // In the same way, D:\card gives D:\card\confa02.dat.
            string fullPath = string.Format("{0}\\confa02.dat", path);

            return new ConfA02File(fullPath);
        }
    }
}
