/*
 * Builds an AlarmFile for the file named "alr" inside the given folder, so "E:\log" becomes
 * "E:\log\alr"; a null folder throws.
 */
using System;

namespace SDCardProjectLibrary.Common.DataFiles.MetaFiles.Alarm
{
    public class AlarmFileFactory
    {
        public static AlarmFile readAlarmFile(string path)
        {
            if (path == null)
                throw new System.Exception("Failed reading alarm file. Invalid path.");

            string fullPath = string.Format("{0}\\alr", path);
            return new AlarmFile(fullPath);
        }
    }
}
