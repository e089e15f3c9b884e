namespace Unity.IO.Compression {
    /// <summary>
    /// The bytes still to be written: Count bytes of Buffer from StartIndex.
    /// </summary>
    internal class DeflateInput {

        public byte[] Buffer { get; set; }

        public int StartIndex { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Moves past n bytes that have been written out.
        /// </summary>
        public void ConsumeBytes(int n) {
            StartIndex += n;
            Count -= n;
        }
    };
}
