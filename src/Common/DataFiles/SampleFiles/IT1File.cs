/*
 * Contract for sample files whose entries are addressed by minute and second, with interval
 * queries against a base time.
 */
using System;
using System.Collections.Generic;

namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public interface IT1File
    {
        IEnumerable<TimedData> getEntriesForInterval(DateTime begin, DateTime end, DateTime baseDT);

        IEnumerable<TimedData> getAllEntries();

        TimedData getEntryAt(int min, int sec);

        bool hasEntryAt(int min, int sec);
    }
}
