/*
 * A serializable list of Video records with no members of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TickerChartLive.Services.DisableConfuserRenaming
{
	[Serializable()]
	public class VideosCollection: List<Video>
	{

	}
}
