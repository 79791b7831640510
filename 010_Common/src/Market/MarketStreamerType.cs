/*
 * Streamer kinds; RealTime and Delayed carry the serialized names real-time and delayed.
 */
using System.Runtime.Serialization;
namespace Common.Market
{
	public enum MarketStreamerType
	{
		[EnumMember(Value = "real-time")]
		RealTime,
		[EnumMember(Value = "delayed")]
		Delayed,
		DStream
	}
}
