namespace JaltaZo.Meldedex.Compression
{
	#region AdaptiveHuffmanTreeNodeType enum
    /// <summary>Describes the type of node in the adaptive Huffman tree.</summary>
    internal enum AdaptiveHuffmanTreeNodeType
    {
        NYT,
        /// <summary>
        /// Node kind that marks where the coded data ends, not a value.
        /// </summary>
        EndOfStream,
        Value,
        Internal
    }
	#endregion
}
