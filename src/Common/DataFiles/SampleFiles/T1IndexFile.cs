/*
 * Loads the whole index into memory when constructed: after skipping a 50-byte header it reads
 * two-byte entries, second then minute, until the file ends, numbering them by position. Lookups
 * then run against that list, with getEntryAt scanning for a minute and second pair.
 */
using System;
using SDCardProjectLibrary.Common.Utils;
using System.IO;
using System.Collections.Generic;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public class T1IndexFile
    {
        private FileInfo file;
        private List<T1IndexEntry> entries;

        public T1IndexFile(String path)
        {
            if (path == null)
                throw new Exception("Failed creating t1 index file. Invalid path.");

            this.file = new FileInfo(path);

            initialize();
        }

        private void initialize()
        {
            initializeEntriesList();
        }

        private void initializeEntriesList()
        {
            if (entries == null)
            {
                entries = new List<T1IndexEntry>();
                BinaryReader reader = openBinaryReader();
                try
                {
                    int index = 0;
                    // The loop only ends by exception: EndOfStreamException from ReadByte is the
                    // normal stop, while any other error is logged and rethrown after the reader
                    // is closed.
                    while (true)
                    {
                        T1IndexEntry entry = createNewT1IndexEntry(reader, index);
                        entries.Add(entry);
                        index++;
                    }
                }
                catch (EndOfStreamException) {}
                catch (Exception exc)
                {
                    Logging.informUser(exc);
                    throw;
                }
                finally 
                { 
                    reader.Close(); 
                }
            }
        }

        private T1IndexEntry createNewT1IndexEntry(BinaryReader reader, int index)
        {
            if (reader == null)
                throw new Exception("Failed creating new t1 index entry. Invalid reader.");

            // If only one byte remains, the second is read but the minute read throws, so that
            // half entry is dropped.
            int second = reader.ReadByte();
            int minute = reader.ReadByte();

            // The bytes arrive as second then minute, but the constructor takes minute first.
            return new T1IndexEntry(minute, second, index);
        }

        private BinaryReader openBinaryReader()
        {
            FileStream stream = this.file.OpenRead();
            stream.Position = 50;
            BinaryReader reader = new BinaryReader(stream);
            return reader;
        }

        public IEnumerable<T1IndexEntry> getEntries()
        {
            return entries;
        }

        internal T1IndexEntry getEntryAt(int minute, int second)
        {
            // The first entry matching both values wins; with no match this throws instead of
            // returning null.
            foreach (T1IndexEntry entry in entries)
                if ((entry.getMinute() == minute) && (entry.getSecond() == second))
                    return entry;
            throw new Exception(String.Format("No entry for min ({0}) sec ({1})", minute, second));
        }
    }
}
