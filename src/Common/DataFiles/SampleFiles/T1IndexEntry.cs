/*
 * Holds one index record of a minute, a second and an index number. Each is set once by the
 * constructor and read through getters, with no setters to change it later.
 */
namespace SDCardProjectLibrary.Common.DataFiles.SampleFiles
{
    public class T1IndexEntry
    {
        private int minute;
        private int second;

        private int index;

        public T1IndexEntry(int min, int sec, int index)
        {
            this.minute = min;
            this.second = sec;
            this.index = index;
        }

        public int getMinute()
        {
            return this.minute;
        }

        public int getSecond()
        {
            return this.second;
        }

        public int getIndex()
        {
            return this.index;
        }
    }
}
