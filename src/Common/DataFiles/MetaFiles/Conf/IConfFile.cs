/*
 * Contract for conf files read as indexed records: count, test an index, read one, or enumerate
 * all.
 */
using System.Collections.Generic;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Conf
{
    public interface IConfFile
    {
        int getRecordCount();

        IEnumerable<ConfData> getAllEntries();

        ConfData getEntryAt(int index);

        bool hasEntryAt(int index);
    }
}
