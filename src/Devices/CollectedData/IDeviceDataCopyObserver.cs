/*
 * Callback given each copied file with the total item count and the current index.
 */
using System.IO;

namespace SDCardProjectLibrary.Devices.CollectedData
{
    public interface IDeviceDataCopyObserver
    {
        void fileCopied(FileInfo file, int maxItems, int currentItemIndex);
    }
}
