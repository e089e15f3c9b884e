using System;

namespace Unity.IO.Compression {
    /// <summary>
    /// Collects deflate output in a caller's array: bits are packed least significant first until
    /// a byte is full; whole bytes and 16-bit words go straight in, once the bits are flushed.
    /// </summary>
    internal class OutputBuffer {

        private byte[] byteBuffer;
        private int end;
        private uint bitBuf;
        private int bitCount;

        /// <summary>
        /// Starts writing at the beginning of output.
        /// </summary>
        public void UpdateBuffer(byte[] output) {
            byteBuffer = output;
            end = 0;
            bitBuf = 0;
            bitCount = 0;
        }

        public int BytesWritten {
            get { return end; }
        }

        public int FreeBytes {
            get { return byteBuffer.Length - end; }
        }

        /// <summary>
        /// The bytes that the bits not yet written will take.
        /// </summary>
        public int BitsInBuffer {
            get { return (bitCount + 7) / 8; }
        }

        public void WriteBits(int n, uint bits) {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8) {
                byteBuffer[end++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        /// <summary>
        /// Pads the last partial byte with zero bits and writes it.
        /// </summary>
        public void FlushBits() {
            if (bitCount > 0) {
                byteBuffer[end++] = (byte)bitBuf;
            }
            bitBuf = 0;
            bitCount = 0;
        }

        /// <summary>
        /// Little-endian.
        /// </summary>
        public void WriteUInt16(ushort value) {
            byteBuffer[end++] = (byte)value;
            byteBuffer[end++] = (byte)(value >> 8);
        }

        public void WriteBytes(byte[] bytes, int offset, int count) {
            Array.Copy(bytes, offset, byteBuffer, end, count);
            end += count;
        }
    };
}
