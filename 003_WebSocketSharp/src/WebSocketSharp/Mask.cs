/*
 * Values of a WebSocket frame's mask bit, off or on.
 */
namespace WebSocketSharp
{
  internal enum Mask : byte {
    Off = 0x0,
    On = 0x1
  }
}
