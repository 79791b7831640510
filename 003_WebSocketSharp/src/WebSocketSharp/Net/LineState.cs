/*
 * Records line-ending progress while reading: nothing yet, a CR, or an LF.
 */
namespace WebSocketSharp.Net
{
  internal enum LineState {
    None,
    Cr,
    Lf
  }
}
