/*
 * Builds a DemandPeakFile for the file named dp inside a given directory, rejecting a null path.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.DemandPeak
{
    public class DemandPeakFactory
    {
        public static DemandPeakFile readDemandPeakFile(string path)
        {
            if (path == null)
            {
                throw new Exception("Failed creating demand peak file. Invalid path.");
            }

            // A directory path P becomes P\dp, joined with a literal backslash.
            string filePath = string.Format("{0}\\dp", path);

            return new DemandPeakFile(filePath);
        }
    }
}
