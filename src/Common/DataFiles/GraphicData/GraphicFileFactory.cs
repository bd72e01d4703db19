/*
 * Builds a GraphicFile from a directory path and a file name, throwing before construction if
 * either argument is null.
 */
using System;
namespace SDCardProjectLibrary.Common.DataFiles.GraphicData
{
    public class GraphicFileFactory
    {              
        public static GraphicFile readGraphicFile(String path,String fileName)
        {
            if (path == null)
            {
                throw new Exception("Failed reading graphic file. Invalid path.");
            }
            if (fileName == null)
            {
                throw new Exception("Failed reading graphic file. Invalid file name.");
            }
            return new GraphicFile(path, fileName);
        }

    }
}
