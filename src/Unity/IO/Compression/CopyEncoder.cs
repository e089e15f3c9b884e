using System;

namespace Unity.IO.Compression {
    /// <summary>
    /// Writes deflate stored (BTYPE 00) blocks: a header, then LEN, NLEN and raw bytes.
    /// </summary>
    internal class CopyEncoder {

        const int PaddingSize = 5; // Number of required bytes for the copy encoder.
        const int MaxUncompressedBlockSize = 65536; // 64K
        
        ////////////////////////////////////////////////////////////////////////
        // Name:        CopyEncoder::CopyEncoder
        // Description: The constructor of the 'copy' encoder, which keeps
        //              no state.
        ////////////////////////////////////////////////////////////////////////
        public CopyEncoder() {
        }

        ////////////////////////////////////////////////////////////////////////
        // Name:        CopyEncoder::GetBlock
        // Description: Writes one stored (uncompressed) block holding as much
        //              of the input as fits into the output.
        ////////////////////////////////////////////////////////////////////////
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal) {
            int storedLen = 0;

            // An interesting special case for copy compression is the empty file.
            // Then the endBlockFlag will be sent, but no data.  The flushing of partial
            // buffers will always occur without extra help.

            if(input != null) {
                // Reserves room for the header and length fields, so the block always fits in the
                // output.
                storedLen = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);

                // The cap works out to 65535, the largest value LEN's 16 bits can hold.
                if(storedLen > ((MaxUncompressedBlockSize - PaddingSize)+ (PaddingSize-1))) {
                    // At most 64K in one copy BLOCK (padding should add up to under 64K though)
                    storedLen = ((MaxUncompressedBlockSize - PaddingSize)+ (PaddingSize-1));
                }
            }

            if(isFinal) {
                // Three bits, LSB first: BFINAL in bit 0 and a zero BTYPE above it.
                output.WriteBits(3, 1); // BFINAL = 1, BTYPE=00 -- binary: 011 (lsb first)
            } else  {
                output.WriteBits(3, 0); // BFINAL = 0, BTYPE=00 -- binary: 000 (lsb first)
            }

            // Since the header only accounts for full Bytes, we need padding here.
            output.FlushBits();

            // Write Len and NLen for stored bytes
            WriteLenNLen((ushort)storedLen, output);

            if(input != null && storedLen > 0) {
                output.WriteBytes(input.Buffer, input.StartIndex, storedLen);
                input.ConsumeBytes(storedLen);
            }
        }


        ////////////////////////////////////////////////////////////////////////
        // Name:        CopyEncoder::WriteLenNLen
        // Description: Writes out the two interleaved (LenNLen) 16-bit words.
        ////////////////////////////////////////////////////////////////////////
        private void WriteLenNLen(ushort len, OutputBuffer output) {
            output.WriteUInt16(len);            // Put Len into the stream
            // NLEN is the ones' complement of LEN, used by decoders to validate it; LEN 5 gives
            // 0xFFFA.
            ushort nlen = (ushort)~len;
            output.WriteUInt16(nlen);           // Put NLen into the stream
        }
    };
}
