/*
 * Builds the reader object for a device's t1.dat sample file and its i_t1.dat index file, both
 * taken from the same directory. The caller gives a device type, either as the nested DeviceType
 * enum or as its name string, plus a directory path. The string overload maps the name to the enum
 * and calls the enum overload, which picks one private builder per type. Each builder opens the
 * index first, then hands it to the type-specific T1 file object, which is returned as IT1File.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public class T1FileFactory
    {
        /// <summary>
        /// Dispatches on the enum value. A null path is rejected before any type test, and a value
        /// outside the six listed members falls through to the final throw.
        /// </summary>
        public static IT1File createT1File(DeviceType type, string path)
        {
            if (path == null) { throw new Exception("Failed creating t1 file. Invalid path."); }
            
            if (type == DeviceType.EA05)
            {
                return createEA05T1File(path);
            }
            else if (type == DeviceType.EA04)
            {
                return createEA04T1File(path);
            }
            else if (type == DeviceType.EA03)
            {
                return createEA03T1File(path);
            }
            else if (type == DeviceType.EA02)
            {
                return createEA02T1File(path);
            }
            else if (type == DeviceType.EA01)
            {
                return createEA01T1File(path);
            }
            else if (type == DeviceType.EA41)
            {
                return createEA41T1File(path);
            }
            throw new Exception("unknown device type");

        }

        private static IT1File createEA05T1File(string path)
        {
            if (path == null) { throw new Exception("Failed creating ea05 t1 file. Invalid path."); }
            
            // Paths are joined with a backslash and fixed file names, so a path of root\17 gives
            // root\17\t1.dat and root\17\i_t1.dat.
            string t1FilePath = string.Format("{0}\\t1.dat", path);
            string indexFilePath = string.Format("{0}\\i_t1.dat", path);

            // The index object is built first because the T1 file constructor takes it as an
            // argument.
            T1IndexFile indexFile = new T1IndexFile(indexFilePath);
            return new EA05T1File(t1FilePath,indexFile);
        }

        private static IT1File createEA04T1File(string path)
        {
            if (path == null) { throw new Exception("Failed creating ea04 t1 file. Invalid path."); }
            
            string t1FilePath = string.Format("{0}\\t1.dat", path);
            string indexFilePath = string.Format("{0}\\i_t1.dat", path);

            T1IndexFile indexFile = new T1IndexFile(indexFilePath);
            return new EA04T1File(t1FilePath,indexFile);
        }

        private static IT1File createEA03T1File(string path)
        {
            if (path == null) { throw new Exception("Failed creating ea03 t1 file. Invalid path."); }
            
            string t1FilePath = string.Format("{0}\\t1.dat", path);
            string indexFilePath = string.Format("{0}\\i_t1.dat", path);

            T1IndexFile indexFile = new T1IndexFile(indexFilePath);
            return new EA03T1File(t1FilePath, indexFile);
        }

        private static IT1File createEA02T1File(string path)
        {
            if (path == null) { throw new Exception("Failed creating ea02 t1 file. Invalid path."); }
            
            string t1FilePath = string.Format("{0}\\t1.dat", path);
            string indexFilePath = string.Format("{0}\\i_t1.dat", path);

            T1IndexFile indexFile = new T1IndexFile(indexFilePath);
            return new EA02T1File(t1FilePath, indexFile);
        }

         /// <summary>
         /// Matches the name against each enum member's ToString using case-sensitive string
         /// equality. So "EA03" selects EA03, while "ea03" or a null type reaches the unknown
         /// device type exception.
         /// </summary>
         public static IT1File createT1File(string type, string path)
        {
            if(path == null){throw new Exception("Failed creating t1 file (1). Invalid path.");}
            
            if (type == DeviceType.EA05.ToString()){ return createT1File(DeviceType.EA05, path); }
            else if (type == DeviceType.EA04.ToString()) { return createT1File(DeviceType.EA04, path); }
            else if (type == DeviceType.EA03.ToString()) { return createT1File(DeviceType.EA03, path); }
            else if (type == DeviceType.EA02.ToString()) { return createT1File(DeviceType.EA02, path); }
            else if (type == DeviceType.EA01.ToString()) { return createT1File(DeviceType.EA01, path); }
            else if (type == DeviceType.EA41.ToString()) { return createT1File(DeviceType.EA41, path); }
            throw new Exception("unknown device type");
        }

        private static EA01T1File createEA01T1File(string path)
        {
            if (path == null) { throw new Exception("Failed creating ea01 t1 file. Invalid path."); }
            
             string t1FilePath = string.Format("{0}\\t1.dat", path);
            string indexFilePath = string.Format("{0}\\i_t1.dat", path);

            T1IndexFile indexFile = new T1IndexFile(indexFilePath);
            return new EA01T1File(t1FilePath,indexFile);
        }

        /// <summary>
        /// Declared to return EA01T1File while constructing EA41T1File, so EA41T1File must convert
        /// to EA01T1File for this to compile. Callers of the public method still see it only as
        /// IT1File.
        /// </summary>
        private static EA01T1File createEA41T1File(string path)
        {
            if (path == null) { throw new Exception("Failed creating ea41 t1 file. Invalid path."); }
            
            string t1FilePath = string.Format("{0}\\t1.dat", path);
            string indexFilePath = string.Format("{0}\\i_t1.dat", path);

            T1IndexFile indexFile = new T1IndexFile(indexFilePath);
            return new EA41T1File(t1FilePath,indexFile);
        }

        /// <summary>
        /// Nested in the factory. Its member names are also the exact strings accepted by the
        /// string overload of createT1File.
        /// </summary>
        public enum DeviceType
        {
            EA01,
            EA02,
            EA03,
            EA04,
            EA05,
            EA41
        }
    }
}
