/*
 * Builds an analytics record for a level, sent under the fixed event name Level:Data. Each read of
 * its data builds a new dictionary that maps eight level_ keys to the current property values,
 * with value types boxed as objects. Callers set the plain auto-properties before the event is
 * read.
 */
using System.Collections.Generic;

namespace Game.Data
{
	public sealed class LevelAnalyticsData : IAnalyticsData
	{
		string IAnalyticsData.EventName
		{
			get { return "Level:Data"; }
		}

		IDictionary<string, object>	IAnalyticsData.EventDataDictionary
		{
			get
			{
				return new Dictionary<string, object>
				{
					{ "level_id", LevelId },
					{ "level_version", LevelVersion },
					{ "level_task", LevelTask },
					{ "level_result", LevelResult },
					{ "level_moves", LevelMoves },
					{ "level_time", LevelTime },
					{ "level_score", LevelScore },
					{ "level_buy",  LevelBuy }
				};
			}
		}

		public int LevelId
		{
			get;
			set;
		}

		public int LevelVersion
		{
			get;
			set;
		}

		public string LevelTask
		{
			get;
			set;
		}

		public bool LevelResult
		{
			get;
			set;
		}

		public int LevelMoves
		{
			get;
			set;
		}

		public float LevelTime
		{
			get;
			set;
		}

		public int LevelScore
		{
			get;
			set;
		}

		public int LevelBuy
		{
			get;
			set;
		}
	}
}
