/*
 * Values of a WebSocket frame's FIN bit; Final marks the last fragment.
 */
namespace WebSocketSharp
{
  internal enum Fin : byte {
    More = 0x0,
    Final = 0x1
  }
}
