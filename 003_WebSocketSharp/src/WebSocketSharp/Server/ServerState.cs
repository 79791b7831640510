/*
 * Server lifecycle states, from ready through started and shutting down to stopped.
 */
namespace WebSocketSharp.Server
{
  internal enum ServerState {
    Ready,
    Start,
    ShuttingDown,
    Stop
  }
}
