/*
 * States for reading chunked input, covering chunk data, trailers and the end.
 */
namespace WebSocketSharp.Net
{
  internal enum InputChunkState {
    None,
    Data,
    DataEnded,
    Trailer,
    End
  }
}
