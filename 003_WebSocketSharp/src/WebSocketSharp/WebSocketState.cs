namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the WebSocket connection state. This enumeration contains the <see cref="WebSocket.ReadyState"/> values.
  /// </summary>
  public enum WebSocketState : ushort {
    /// <summary>
    /// Equivalent to numeric value 0. Indicates that the connection has not yet been established.
    /// </summary>
    Connecting,
    /// <summary>
    /// Equivalent to numeric value 1. Indicates that the connection has been established
    /// , and the communication is possible.
    /// </summary>
    Open,
    /// <summary>
    /// Equivalent to numeric value 2. Indicates that the connection is going through the closing
    /// handshake.
    /// </summary>
    Closing,
    /// <summary>
    /// Equivalent to numeric value 3. Indicates that the connection has been closed or could not
    /// be established.
    /// </summary>
    Closed
  }
}
