/*
 * Reads a binary graphic file made of a 50-byte header followed by fixed 2-byte records, each
 * turned into a GraphicData through the BaseDataFile reader helpers. Record positions come from
 * calculateOffset and the count from the file length, so any record can be reached by seeking.
 * getAllEntries reuses one reader for all records while getEntryAt opens a fresh one per call;
 * both close their reader in a finally block.
 */
using System.IO;
using System.Collections.Generic;
using SDCardProjectLibrary.Common.Utils;

namespace SDCardProjectLibrary.Common.DataFiles.GraphicData
{
    public class GraphicFile : BaseDataFile
    {
        private FileInfo file;

        public GraphicFile(string path, string name)
        {
            if (path == null)
                throw new System.Exception("Failed creating graphic file. Invalid file path.");

            if (name == null)
                throw new System.Exception("Failed creating graphic file. Invalid file name.");

            // The path is joined with a backslash, so "E:\log" and "g01" give "E:\log\g01"; the
            // file is not opened here.
            this.file = new System.IO.FileInfo(string.Format("{0}\\{1}", path, name));
        }

        protected System.IO.FileInfo getFile()
        {
            return this.file;
        }


        // file read stuff

        public IEnumerable<GraphicData> getAllEntries()
        {
            List<GraphicData> result = new List<GraphicData>();
            BinaryReader reader = openBinaryReader(file.OpenRead());
            try
            {
                // getRecordCount is evaluated again on every pass of the loop.
                for (int i = 0; i < getRecordCount(); i++)
                {
                    long offset = calculateOffset(i);
                    GraphicData entry = readEntryAtOffset(reader, offset);
                    result.Add(entry);
                }
            }
            finally
            {
                reader.Close();
            }

            return result;
        }

        public GraphicData getEntryAt(int index)
        {
            long offset = calculateOffset(index);
            BinaryReader reader = openBinaryReaderAtOffset(file.OpenRead(), offset);
            try
            {
                GraphicData result = readEntry(reader);
                return result;
            }
            finally
            {
                reader.Close();
            }
        }

        public bool hasEntryAt(int index)
        {
            // A file shorter than the 50-byte header yields a negative count, so this returns
            // false for every index.
            return ((index >= 0) && (index < getRecordCount()));
        }

        protected GraphicData readEntry(BinaryReader reader)
        {
            if (reader == null)
                throw new System.Exception("Failed reading graphic file entry. Invalid reader object.");

            GraphicData result = new GraphicData();
            try
            {
                // Hitting the end of the stream mid-record is ignored and the entry comes back
                // with whatever was filled; other errors are logged and rethrown with their stack
                // trace kept.
                readData(result, reader);
            }
            catch (EndOfStreamException)
            {
                // nothing
            }
            catch (System.Exception exc)
            {
                Logging.informUser(exc);
                throw;
            }            

            return result;
        }

        private GraphicData readEntryAtOffset(BinaryReader reader, long offset)
        {
            if (reader == null)
                throw new System.Exception("Failed reading entry at offset. Invalid reader.");

            if (!reader.BaseStream.CanSeek)
                throw new System.Exception("Failed reading entry at offset. Stream not seekable.");

            reader.BaseStream.Seek(offset, SeekOrigin.Begin);

            return readEntry(reader);
        }

        protected long calculateOffset(int index)
        {
            // Record 3, for example, starts at 3 * 2 + 50 = 56.
            return ((index * 2) + 50);
        }

        public int getRecordCount()
        {
            long fileLength = getFile().Length - 50;          // first 50 bytes contains the file header
            // Integer division drops a trailing partial record, so a 55-byte file gives 5 / 2 = 2
            // records.
            return (int)(fileLength / 2);                   // graphic file record size is 2 bytes
        }

        public void readData(GraphicData data, BinaryReader reader)
        {

            if (data == null)
                throw new System.Exception("Failed reading alarm data. Invalid data object.");

            if (reader == null)
                throw new System.Exception("Failed reading alarm data. Invalid reader object.");

            data.GraphicsPointData = readUInt16(reader);
        }
    }
}
