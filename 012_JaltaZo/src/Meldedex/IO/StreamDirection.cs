namespace JaltaZo.Meldedex.IO
{
    #region Using Directives
    using JaltaZo.Meldedex.IO;
    using JaltaZo.Meldedex.Compression;
    #endregion

    /// <summary>Gets the direction of the stream, either read or write.</summary>
    public enum StreamDirection { Read, Write };
}
