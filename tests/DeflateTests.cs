/*
 * Checks that CopyEncoder writes Deflate stored blocks. Each test points the shared OutputBuffer
 * at a fresh array through Start and passes a DeflateInput to GetBlock. It then checks how much
 * input was consumed and decodes the written bytes with a DeflateStream to compare them with the
 * original data.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using Xunit;

public class DeflateTests
{
    private readonly CopyEncoder encoder = new CopyEncoder();
    private readonly OutputBuffer output = new OutputBuffer();
    private byte[] written;

    [Fact]
    public void AFinalStoredBlockInflatesBackToItsInput()
    {
        byte[] data = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
        Start(400);
        DeflateInput input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
        encoder.GetBlock(input, output, true);
        Assert.Equal(0, input.Count);
        // A stored block adds five bytes ahead of its data, so 300 input bytes become 305 written
        // bytes, which fit the 400-byte buffer.
        Assert.Equal(data.Length + 5, output.BytesWritten);
        Assert.Equal(data, Inflate());
    }

    [Fact]
    public void ABlockHoldsAtMost65535BytesAndWhatFitsTheOutput()
    {
        byte[] data = Enumerable.Range(0, 70000).Select(i => (byte)(i % 251)).ToArray();
        Start(80000);
        DeflateInput input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
        encoder.GetBlock(input, output, false);
        // The first block stops at the stored-block limit of 65535 bytes, which leaves 70000 −
        // 65535 = 4465 bytes for the final block.
        Assert.Equal(70000 - 65535, input.Count);
        Assert.Equal(65535, input.StartIndex);
        encoder.GetBlock(input, output, true);
        Assert.Equal(0, input.Count);
        Assert.Equal(data, Inflate());

        // Reusing the same OutputBuffer depends on UpdateBuffer starting the written count over,
        // or the 20-byte check below could not hold.
        Start(20);
        input = new DeflateInput { Buffer = data, StartIndex = 0, Count = 100 };
        encoder.GetBlock(input, output, false);
        Assert.Equal(20, output.BytesWritten);
        // Only 20 − 5 = 15 data bytes fit after the header, so 100 − 15 = 85 input bytes stay
        // unconsumed.
        Assert.Equal(85, input.Count);
    }

    [Fact]
    public void EmptyInputGivesAnEmptyBlock()
    {
        Start(8);
        // A null input with the final flag still writes a five-byte header, and that header
        // inflates to nothing.
        encoder.GetBlock(null, output, true);
        Assert.Equal(5, output.BytesWritten);
        Assert.Empty(Inflate());
    }

    private void Start(int size)
    {
        written = new byte[size];
        output.UpdateBuffer(written);
    }

    private byte[] Inflate()
    {
        // Only the first BytesWritten bytes are decoded, and the rest of the array is left out.
        using (DeflateStream stream = new DeflateStream(new MemoryStream(written, 0, output.BytesWritten), CompressionMode.Decompress))
        using (MemoryStream result = new MemoryStream())
        {
            stream.CopyTo(result);
            return result.ToArray();
        }
    }
}
