/*
 * Wraps one data file found on disk together with the timestamp, id and device type that describe
 * it, plus a flag marking hour files. The constructor rejects a null file, id or device type, so
 * the match methods can call ToUpper on the stored strings without their own null checks; the
 * DateTime is taken as given. The match methods each compare one part, leaving callers to combine
 * them into a filter, and the get methods hand the same parts back.
 */
using System;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles
{
    public class DataFile
    {
        private DateTime fileDT;
        private FileInfo fileInfo;
        private string id;
        private string deviceType;
        private bool hourFile;

        /// <summary>
        /// Shorter form for files that are not hour files; it forwards with the flag set to false.
        /// </summary>
        public DataFile(DateTime dt, FileInfo file, string id, string deviceType) : this(dt, file, id, deviceType, false) { }

        public DataFile(DateTime dt, FileInfo file, string id, string deviceType, bool isHourFile)
        {

            if (file == null)
                throw new Exception("Failed creating data file. Invalid file object.");

            if (id == null)
                throw new Exception("Failed creating data file. Invalid id.");

            if (deviceType == null)
                throw new Exception("Failed creating data file. Invalid device type string.");

            fileDT = dt;
            fileInfo = file;
            this.id = id;
            this.deviceType = deviceType;
            hourFile = isHourFile;
        }

        public bool isHourFile()
        {
            return hourFile;
        }

        internal bool deviceTypeMatches(string deviceTypeName)
        {
            if (deviceTypeName == null)
                throw new Exception("Failed chacking if device type matches. Invalid device type name.");

            // Both sides are upper-cased, so "abc" and "ABC" match; a null argument throws rather
            // than returning false.
            return deviceType.ToUpper() == deviceTypeName.ToUpper();
        }

        internal bool idMatches(string id)
        {
            if (id == null)
                throw new Exception("Failed checking id match. Invalid id.");

            return this.id.ToUpper() == id.ToUpper();
        }

        internal bool yearMatches(int year)
        {
            return fileDT.Year == year;
        }

        internal bool monthMatches(int month)
        {
            return fileDT.Month == month;
        }

        internal bool dayMatches(int day)
        {
            return fileDT.Day == day;
        }

        internal FileInfo getFile()
        {
            return fileInfo;
        }

        internal bool hourMatches(int hour)
        {
            return fileDT.Hour == hour;
        }

        internal string getDeviceType()
        {
            return deviceType;
        }

        internal string getID()
        {
            return id;
        }

        internal int getYear()
        {
            // Returns the year as an offset from 2000, so a file dated 2015 gives 15, while
            // yearMatches still compares the full year.
            return fileDT.Year - 2000;
        }

        internal int getMonth()
        {
            return fileDT.Month;
        }

        internal int getDay()
        {
            return fileDT.Day;
        }

        internal int getHour()
        {
            return fileDT.Hour;
        }
    }
}
