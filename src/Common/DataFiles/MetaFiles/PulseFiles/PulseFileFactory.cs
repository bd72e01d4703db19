/*
 * Builds a PulseFile for the entry named pls inside the given directory, joined with a backslash;
 * only a null path is rejected.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.PulseFiles
{
    public class PulseFileFactory
    {
        public static PulseFile readPulseFile(String path)
        {
            if (path == null) throw new Exception("Failed reading pulse file. Invalid path.");

            String filePath = String.Format("{0}\\pls", path);

            return new PulseFile(filePath);
        }
    }
}
