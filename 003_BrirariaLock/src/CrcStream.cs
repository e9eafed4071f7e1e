/*
 * Wraps another stream and keeps a running CRC-32 over every byte passing through it in either
 * direction, using the standard reflected polynomial 0xEDB88320 and a 256-entry table built in the
 * constructor. Capability, length and positioning members forward to the inner stream unchanged.
 * Read, ReadByte, Write and WriteByte forward first and then feed the transferred bytes into one
 * shared register, so the checksum follows transfer order and ignores seeks.
 */
using System.IO;
namespace Briraria.Lock
{
    class CrcStream: Stream
    {
        Stream stream;
        uint[] LookUpTable = new uint[256];
        uint poly = 0xEDB88320;
        /// <summary>
        /// Starts at all ones and is never reset, so one instance checksums one continuous byte
        /// sequence.
        /// </summary>
        uint crc32 = 0xFFFFFFFF;
        /// <summary>
        /// Precomputes the remainder for each byte value by eight shift-and-xor steps; entry 128
        /// shifts seven times without a xor and then ends equal to poly itself.
        /// </summary>
        private void Init()
        {
            uint temp;
            for (uint i = 0; i <= 0xFF; i++)
            {
                temp = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((temp & 1) == 1)
                    {
                        temp = ((temp >> 1) ^ poly);
                    }
                    else temp >>= 1;
                }
                LookUpTable[i] = temp;
            }
        }

        /// <summary>
        /// Advances the register one byte at a time through the table and returns its complement,
        /// the finished CRC of everything so far. The register itself stays uncomplemented so later
        /// calls continue the same sum.
        /// </summary>
        public uint GetCRC32(byte[] b, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                crc32 = (crc32 >> 8) ^ LookUpTable[(crc32 & 0xFF) ^ b[offset + i]];
            }
            return crc32 ^ 0xFFFFFFFF;
        }

        public uint GetCRC32(byte b)
        {
            crc32 = (crc32 >> 8) ^ LookUpTable[(crc32 & 0xFF) ^ b];
            return crc32 ^ 0xFFFFFFFF;
        }

        /// <summary>
        /// Raw register, not the complemented value GetCRC32 returns; it is 0xFFFFFFFF before any
        /// byte has passed.
        /// </summary>
        public uint CRC32
        {
            get
            {
                return crc32;
            }
        }

        public CrcStream(Stream stream):base()
        {
            this.Init();
            this.stream = stream;
        }

        public override bool CanRead
        {
            get
            {
                return stream.CanRead;
            }
        }

        public override bool CanTimeout
        {
            get
            {
                return stream.CanTimeout;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return stream.CanSeek;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return stream.CanWrite;
            }
        }

        public override long Length
        {
            get
            {
                return stream.Length;
            }
        }

        public override long Position
        {
            get
            {
                return stream.Position;
            }
            set
            {
                stream.Position = value;
            }
        }

        public override void Flush()
        {
            stream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return stream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            stream.SetLength(value);
        }

        /// <summary>
        /// Only the retcount bytes actually read are added, so short reads and end of stream (0) do
        /// not distort the checksum.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int retcount = stream.Read(buffer, offset, count);
            GetCRC32(buffer, offset, retcount);
            return retcount;
        }

        public override int ReadByte()
        {
            int ret = stream.ReadByte();
            if (ret != -1)
                GetCRC32((byte)ret);
            return ret;
        }

        /// <summary>
        /// The register is updated after the inner write, so bytes of a write that throws are not
        /// counted.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
            GetCRC32(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            stream.WriteByte(value);
            GetCRC32(value);
        }

        public override void Close()
        {
            stream.Close();
            base.Close();
        }
    }
}
