/*
 * Gives data-file readers shared helpers for binary files. They open a BinaryReader over a
 * FileStream at a chosen offset, decode a fixed header from offset 0 into the cached Header
 * property, and read or write integers, floats and doubles through BitConverter in the machine's
 * byte order. Six-byte values are paired: readUInt64 reads six bytes into a 64-bit number, and
 * toBytes(UInt64) writes back only the low six bytes.
 */
using System;
using System.Text;
using System.IO;

namespace SDCardProjectLibrary.Common.DataFiles
{
    public class BaseDataFile
    {

        //Byte buffer operations

        protected BinaryReader openBinaryReader(FileStream fileStream)
        {
            if (fileStream == null)
                throw new Exception("Failed opening binary reader. Invalid file stream.");
            // Position 50 is 0x32, the first byte after the header that readHeader decodes: 0x22
            // plus 16 reserved bytes.
            fileStream.Position = 50;
            // The reader wraps the stream itself, so closing the reader also closes the file
            // stream.
            BinaryReader binaryReader = new BinaryReader(fileStream);
            return binaryReader;
        }

        protected BinaryReader openBinaryReaderAtOffset(FileStream fileStream, long offset)
        {
            if (fileStream == null)
                throw new Exception("Failed opening binary reader at offset. Invalid file stream.");
            // Position belongs to the stream, so moving it here also moves any other reader over
            // the same stream.
            fileStream.Position = offset;
            BinaryReader binaryReader = new BinaryReader(fileStream);
            return binaryReader;
        }

        //Header Operations

        protected Header Header
        {
            get;
            set;
        }

        /// <summary>
        /// Both branches close the stream. The first call does it through reader.Close, which
        /// disposes the underlying FileStream, so a caller that wants record data must open a new
        /// stream afterwards.
        /// </summary>
        protected void readHeader(FileStream fileStream)
        {
            if (fileStream == null)
                throw new Exception("Failed reading header. Invalid file stream.");
            // The header is read once per object and cached. Later calls only close the stream
            // passed in.
            if (Header == null)
            {
                // Reading starts at 0 wherever the stream was. Each read below advances by its
                // field width, which gives the offsets noted at the right.
                BinaryReader reader = openBinaryReaderAtOffset(fileStream, 0);
                Header header = new Header();
                header.countryCode = this.readUInt16(reader);//0x00
                header.companyCode = this.readUInt16(reader);//0x02
                header.productCode = this.readUInt32(reader);//0x04
                header.barCodeCheck = this.readUInt16(reader);//0x08
                header.fileSystemVersion = this.readUInt16(reader);//0x0a

                header.UserDefineDeviceNumberH = this.readUInt16(reader);//0x0c
                header.UserDefineDeviceNumberL = this.readUInt16(reader);//0x0e

                header.fileRecortTableType = this.readUInt16(reader);//0x10

                header.fileStartRecordTime_YearMonth = this.readUInt16(reader);//0x12
                header.fileStartRecordTime_dayHour = this.readUInt16(reader);//0x14
                header.fileStartRecordTime_minuteSecond = this.readUInt16(reader);//0x16


                header.fileLastRecordTime_YearMonth = this.readUInt16(reader);//0x18
                header.fileLastRecordTime_dayHour = this.readUInt16(reader);//0x1a
                header.fileLastRecordTime_minuteSecond = this.readUInt16(reader);//0x1c

                // 0x1e plus 4 bytes ends at 0x22, where 16 reserved bytes take the header up to
                // 0x32 (50).
                header.fileRecordNumber = this.readUInt32(reader);//0x1e
                header.reserved = this.readBytes(reader, 16);//0x22
                reader.Close();
                // Header is assigned only after every field has been read, so an exception
                // mid-read leaves it null and a later call reads again.
                Header = header;
            }
            else
                fileStream.Close();
        }

        //Data access

        protected byte[] readBytes(BinaryReader reader, int count)
        {
            if (reader == null)
                throw new Exception("Failed reading byte array. Invalid reader.");
            // If the stream holds fewer than count bytes, Read fills what it can and the rest of
            // the array stays zero. A count of zero gives an empty array.
            byte[] res = new byte[count];
            reader.Read(res, 0, count);
            return res;
        }

        protected void skipBytes(BinaryReader reader, int count)
        {
            if (reader == null)
                throw new Exception("Failed skipping bytes. Invalid reader.");
            // The position advances by reading into a throwaway buffer of the requested size, so
            // it moves by at most count bytes.
            byte[] res = new byte[count];
            reader.Read(res, 0, count);
        }

        protected byte readByte(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading byte. Invalid reader.");
            // Unlike the helpers below, ReadByte throws EndOfStreamException at the end of the
            // stream instead of yielding zero.
            return reader.ReadByte();
        }

        protected UInt16 readUInt16(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading 16 bit unsigned int. Invalid reader.");
            byte[] buffer = new byte[2];
            reader.Read(buffer, 0, 2);
            // BitConverter uses the machine's byte order, so on a little-endian machine the bytes
            // 34 12 give 0x1234.
            return BitConverter.ToUInt16(buffer, 0);
        }

        protected float readFloat(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading float. Invalid reader.");
            byte[] buffer = new byte[4];
            reader.Read(buffer, 0, 4);
            return BitConverter.ToSingle(buffer, 0);
        }

        protected double readDouble(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading double. Invalid reader.");
            byte[] buffer = new byte[8];
            reader.Read(buffer, 0, 8);
            return BitConverter.ToDouble(buffer, 0);
        }

        protected UInt32 readUInt32(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading 32 bit unsinged integer. Invalid reader.");
            byte[] buffer = new byte[4];
            reader.Read(buffer, 0, 4);
            return BitConverter.ToUInt32(buffer, 0);
        }

        protected UInt64 readUInt64(BinaryReader reader)
        {
            if (reader == null)
                throw new Exception("Failed reading 64 bit unsinged integer. Invalid reader.");
            byte[] buffer = new byte[8];
            // Only six bytes are read and bytes 6 and 7 stay zero, so the result is a 48-bit
            // value. For example, 01 00 00 00 00 00 gives 1 on a little-endian machine.
            reader.Read(buffer, 0, 6);
            buffer[6] = buffer[7] = 0;
            return BitConverter.ToUInt64(buffer, 0);
        }

        //Conversions

        protected byte[] toBytes(float f)
        {
            byte[] buffer = BitConverter.GetBytes(f);
            if (buffer.Length != 4)
                throw new Exception("Failed converting float to bytes. Invalid size.");
            return buffer;
        }

        protected byte[] toBytes(byte b)
        {
            byte[] buffer = new byte[1];
            buffer[0] = b;
            return buffer;
        }

        protected byte[] toBytes(UInt16 ui16)
        {
            byte[] buffer = BitConverter.GetBytes(ui16);
            if (buffer.Length != 2)
                throw new Exception("Failed converting unit16 to bytes. Invalid size.");
            return buffer;
        }

        protected byte[] toBytes(UInt32 ui32)
        {
            byte[] buffer = BitConverter.GetBytes(ui32);
            if (buffer.Length != 4)
                throw new Exception("Failed converting unit32 to bytes. Invalid size.");
            return buffer;
        }

        protected byte[] toBytes(UInt64 ui64)
        {
            //since the byte count for this if the first 6 bytes we select the lower
            //significant to drop the 2 high significant
            byte[] buffer = BitConverter.GetBytes(ui64);
            if (buffer.Length != 8)
                throw new Exception("Failed converting unit64 to bytes. Invalid size.");
            // On a little-endian machine these six are the low-order bytes, matching what
            // readUInt64 reads back. Bits above bit 47 are dropped, so 0x1000000000001 is written
            // as 01 00 00 00 00 00.
            byte[] result = new byte[6];
            result[0] = buffer[0];
            result[1] = buffer[1];
            result[2] = buffer[2];
            result[3] = buffer[3];
            result[4] = buffer[4];
            result[5] = buffer[5];
            return result;
        }
    }

}
