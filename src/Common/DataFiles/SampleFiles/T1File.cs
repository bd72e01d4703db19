using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SDCardProjectLibrary.Common.DataFiles;
using System.Windows;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles {
    public abstract class T1File : BaseDataFile, IT1File {
        private FileInfo file;
        private T1IndexFile indexFile;

        /// <summary>
        /// Prepares an instance of a T1File for reading its info.
        /// </summary>
        /// <param name="path">The path to the t1 file itself.</param>
        /// <param name="indexFile">The index file read for the interval that the t1 file represents.</param>
        public T1File(string path, T1IndexFile indexFile) {
            // Only null is checked; a path that does not exist still constructs and fails on the
            // first read.
            if (path == null) {
                throw new Exception("Failed creating T1 file. Invlaid path.");
            }
            this.indexFile = indexFile;
            if (this.indexFile == null) {
                throw new Exception("Failed creating t1 file. Invalid index file.");
            }
            // FileInfo is captured once; each read opens a new stream, so the file may change
            // between calls.
            this.file = new FileInfo(path);
        }

        /// <summary>
        /// Should only be called by a subclass and not the client. Subclasses should know how to 
        /// read their own entries.
        /// </summary>
        /// <param name="reader">The reader that gives us access to the underlying file.</param>
        /// <returns>The object that can be viewed this file sample as.</returns>
        protected abstract TimedData readEntry(BinaryReader reader);
        /// <summary>
        /// Subclasses should calculate their own offsets.
        /// </summary>
        /// <param name="index">Which entry index should we be calculating the offset at.</param>
        /// <returns>The offset in the file at that index.</returns>
        protected abstract long calculateOffset(int index);
        /// <summary>
        /// Gets the size in bytes for a single timed data entry. 
        /// </summary>
        /// <returns>The size of each timed data entry in bytes.</returns>
        protected abstract long getSize();
        /// <summary>
        /// Gives us the timed data as a byte buffer.
        /// </summary>
        /// <param name="data">The data we are going to serialize into a byte array.</param>
        /// <returns>An array of the serialized bytes.</returns>
        public abstract byte[] getBytes(TimedData data);

        /// <summary>
        /// Reads the timed sample entry at the given offset.
        /// </summary>
        /// <param name="reader">The reader that gives us the byte buffer access.</param>
        /// <param name="offset">The offset that points to where we will read the entry.</param>
        /// <returns>The timed data entry at the desired byte stream offset.</returns>
        private TimedData readEntryAtOffset(BinaryReader reader, long offset) {
            if (reader == null) {
                throw new Exception("Failed reading entry at offset. Invalid reader.");
            }
            // Random access by offset needs seeking; a forward-only stream is rejected here
            // instead of returning the wrong record.
            if (!reader.BaseStream.CanSeek) {
                throw new Exception("Failed reading entry at offset. Stream not seekable.");
            }
            // The seek is absolute from the start of the stream, so it works the same wherever an
            // earlier read left the position.
            reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            return readEntry(reader);
        }

        /// <summary>
        /// Gets all of the timed data entries for a given time interval.
        /// </summary>
        /// <param name="begin">The beginning time of the interval.</param>
        /// <param name="end">The ending time of the interval.</param>
        /// <returns>A list of timed data entries that fall within that interval.</returns>
        public IEnumerable<TimedData> getEntriesForInterval(DateTime begin, DateTime end, DateTime baseDT) {
            List<TimedData> results = new List<TimedData>();
            // One timestamp is taken before the loop so every record from this call carries the
            // same read time.
            DateTime now = DateTime.Now;
            BinaryReader reader = openBinaryReader(this.file.OpenRead());
            try {
                int entryIndex;
                long entryOffset;
                TimedData data;
                // Results follow the order of the index entries rather than the byte order of the data
                // file, and each entry seeks to its own offset.
                foreach (T1IndexEntry entry in indexFile.getEntries()) {
                    if (entryFallsIntoInterval(entry, begin, end, baseDT)) {
                        entryIndex = entry.getIndex();
                        // The offset comes only from the index entry's position and the subclass
                        // layout; the index file is what decides which records exist.
                        entryOffset = calculateOffset(entryIndex);
                        data = readEntryAtOffset(reader, entryOffset);
                        // Tagging happens after readEntry, so subclasses need not know the source file
                        // or the read time.
                        data.FileCreationTime = now;
                        data.FileName = this.file.FullName;
                        results.Add(data);
                    }
                }
            } finally {
                reader.Close();
            }
            return results;
        }

        private bool entryFallsIntoInterval(T1IndexEntry entry, DateTime begin, DateTime end, DateTime baseDT) {
            if (entry == null) {
                throw new Exception("Failed checking interval. Invlaid entry.");
            }
            // Only minute and second come from the index entry; year through hour come from
            // baseDT, so every entry is treated as falling in the same hour as baseDT. Example:
            // baseDT 10:xx and entry 05:30 give 10:05:30.
            DateTime entryTime = new DateTime(baseDT.Year, baseDT.Month, baseDT.Day, baseDT.Hour, entry.getMinute(), entry.getSecond());
            // Both bounds are inclusive, so an entry exactly at begin or at end is returned.
            return begin <= entryTime && end >= entryTime;
        }

        /// <summary>
        /// Gets all of the entries for this file.
        /// </summary>
        /// <returns>A list containing all entries for the file.</returns>
        public IEnumerable<TimedData> getAllEntries() {
            List<TimedData> results = new List<TimedData>();
            DateTime now = DateTime.Now;
            BinaryReader reader = openBinaryReader(this.file.OpenRead());
            try {
                int entryIndex;
                long entryOffset;
                TimedData data;
                foreach (T1IndexEntry entry in indexFile.getEntries()) {
                    entryIndex = entry.getIndex();
                    entryOffset = calculateOffset(entryIndex);
                    data = readEntryAtOffset(reader, entryOffset);
                    data.FileCreationTime = now;
                    data.FileName = this.file.FullName;
                    results.Add(data);
                }
            } finally {
                reader.Close();
            }
            return results;
        }

        /// <summary>
        /// Gets an entry at a given minute and second.
        /// </summary>
        /// <param name="minute">The minute to check for.</param>
        /// <param name="second">The second to check for.</param>
        /// <returns>The timed entry at the given minute and second.</returns>
        public TimedData getEntryAt(int minute, int second) {
            // The index lookup runs before the data file is opened, so a missing entry fails
            // without opening a handle.
            T1IndexEntry entry = indexFile.getEntryAt(minute, second);
            int entryIndex = entry.getIndex();
            long entryOffset = calculateOffset(entryIndex);
            // The reader starts at the entry's offset, so readEntry is called directly, without
            // the seekability check.
            BinaryReader reader = openBinaryReaderAtOffset(this.file.OpenRead(), entryOffset);
            try {
                TimedData data = readEntry(reader);
                data.FileCreationTime = DateTime.Now;
                data.FileName = this.file.FullName;
                return data;
            } finally {
                reader.Close();
            }
        }

        /// <summary>
        /// Tells us if there is a data entry at a given minute and second.
        /// </summary>
        /// <param name="minute">The minute we want to check at.</param>
        /// <param name="second">The second we want to check at.</param>
        /// <returns>Whether or not there is entry data there.</returns>
        public bool hasEntryAt(int minute, int second) {
            T1IndexEntry entry = indexFile.getEntryAt(minute, second);
            int entryIndex = entry.getIndex();
            long entryOffset = calculateOffset(entryIndex);
            BinaryReader reader = openBinaryReaderAtOffset(this.file.OpenRead(), entryOffset);
            try {
                // The result is false only when readEntry returns null; how the lookup and the
                // subclass treat a missing slot decides whether this returns false or throws.
                return readEntry(reader) != null;
            } finally {
                reader.Close();
            }
        }
    }
}
