namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the method to be used to compress the payload data of the WebSocket Per-message Compression.
  /// </summary>
  public enum CompressionMethod : byte {
    /// <summary>
    /// Not compressed.
    /// </summary>
    None,
    /// <summary>
    /// DEFLATE.
    /// </summary>
    Deflate
  }
}
