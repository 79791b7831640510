namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the byte order of the data.
  /// </summary>
  public enum ByteOrder {
    /// <summary>
    /// Indicates the little endian.
    /// </summary>
    Little,
    /// <summary>
    /// Indicates the big endian.
    /// </summary>
    Big
  }
}
