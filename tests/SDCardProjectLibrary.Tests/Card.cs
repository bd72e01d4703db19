using System;
using System.IO;

namespace SDCardProjectLibrary.Tests
{
    /// <summary>
    /// Writes cards and data files into temporary folders: a 50-byte header (fileSystemVersion at
    /// 0x0a), then little-endian records.
    /// </summary>
    static class Card
    {
        public static string newFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "sdcard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static void writeFile(string path, ushort version, params byte[][] records)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                byte[] header = new byte[50];
                BitConverter.GetBytes(version).CopyTo(header, 0x0a);
                stream.Write(header, 0, header.Length);
                foreach (byte[] record in records)
                    stream.Write(record, 0, record.Length);
            }
        }

        /// <summary>
        /// A zeroed record of the given size with bytes placed at offset.
        /// </summary>
        public static byte[] record(int size, int offset, params byte[] bytes)
        {
            byte[] result = new byte[size];
            bytes.CopyTo(result, offset);
            return result;
        }

        /// <summary>
        /// A sample of the EA05 layout at 2014-03-09 05:minute:second, timestamp stored as month,
        /// year, hour, day, second, minute.
        /// </summary>
        public static byte[] sample(int minute, int second)
        {
            return record(492, 0, 3, 14, 5, 9, (byte)second, (byte)minute);
        }

        /// <summary>
        /// A copied card: UID\uid.xml and NORVAVAN\EA05\14\03\09 with every day file, a graphic
        /// file "g1" and the hour folder 05 holding samples at 05:10:00 and 05:10:30.
        /// </summary>
        public static string write(string id)
        {
            string root = newFolder();
            Directory.CreateDirectory(Path.Combine(root, "UID"));
            File.WriteAllText(Path.Combine(root, "UID", "uid.xml"),
                "<?xml version=\"1.0\"?><uid_data><uniqID>" + id + "</uniqID></uid_data>");
            string day = Path.Combine(root, "NORVAVAN", "EA05", "14", "03", "09");
            writeFile(Path.Combine(day, "conf.dat"), 0x100, record(489, 0, 3, 14), record(489, 0, 3, 14, 1));
            writeFile(Path.Combine(day, "confa01.dat"), 0x100, record(312, 6, 1));
            writeFile(Path.Combine(day, "confa02.dat"), 0x100, record(312, 6, 2));
            writeFile(Path.Combine(day, "ld"), 0x100, record(158, 6, BitConverter.GetBytes(230.5f)));
            writeFile(Path.Combine(day, "dp"), 0x100, record(11, 10, 0x21));
            writeFile(Path.Combine(day, "alr"), 0x100, record(16, 14, 0x21));
            writeFile(Path.Combine(day, "pls"), 0x100, record(7, 6, 0xC3), record(7, 6, 0x01));
            writeFile(Path.Combine(day, "g1"), 0x100, new byte[] { 1, 0, 2, 0, 3, 0 });
            writeFile(Path.Combine(day, "05", "t1.dat"), 0x100, sample(10, 0), sample(10, 30));
            writeFile(Path.Combine(day, "05", "i_t1.dat"), 0x100, new byte[] { 0, 10 }, new byte[] { 30, 10 });
            return root;
        }
    }
}
