namespace WebSocketSharp.Net
{
  /// <summary>
  /// Contains the values of the HTTP authentication schemes.
  /// </summary>
  /// <remarks>
  /// This enumeration supports the following bitwise operators:
  /// <list type="alphabet">
  ///     <item>
  ///       <description>AND operator</description>
  ///     </item>
  ///     <item>
  ///       <description>XOR operator</description>
  ///     </item>
  ///     <item>
  ///       <description>OR operator</description>
  ///     </item>
  ///     <item>
  ///       <description>NOT operator</description>
  ///     </item>
  /// </list>
  /// </remarks>
  public enum AuthenticationSchemes {
    /// <summary>
    /// No authentication is allowed.
    /// </summary>
    None,
    /// <summary>
    /// Equivalent to numeric value 1. Digest authentication.
    /// </summary>
    Digest   = 1,
    /// <summary>
    /// Equivalent to numeric value 8. Basic authentication.
    /// </summary>
    Basic    = 8,
    /// <summary>
    /// Equivalent to numeric value 32768. Anonymous authentication.
    /// </summary>
    Anonymous = 0x8000
  }
}
