/*
 * Reads ea41 t1 sample file entries through the inherited EA01T1File logic, adding only a
 * null-reader check before each entry is parsed.
 */
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles {
	public class EA41T1File : EA01T1File {
		public EA41T1File(string path, T1IndexFile indexFile)
            : base(path, indexFile) {
		}


		protected override TimedData readEntry(BinaryReader reader)
		{
			if (reader == null) 
			{
				throw new Exception("Failed reading ea41 t1 file entry. Invalid reader.");
			}

			// The base class parses the entry, and its result is returned unchanged.
			TimedData data = base.readEntry(reader);

			return data;
        }
    }
}
