/*
 * Holds one point value of graphic data, stored as an unsigned 16-bit number.
 */
using System;
namespace SDCardProjectLibrary.Common.DataFiles.GraphicData
{
    public class GraphicData
    {
        public UInt16 GraphicsPointData { get; set; }

        public GraphicData()
        { }
    }
}
