/*
 * Builds an analytics record for booster use in a level, named Level:Booster:Use; each read of its
 * data builds a new dictionary from the level id, booster type and booster count.
 */
using System.Collections.Generic;

namespace Game.Data
{
	public sealed class LevelBoosterAnalyticsData : IAnalyticsData
	{
		string IAnalyticsData.EventName
		{
			get { return "Level:Booster:Use"; }
		}

		IDictionary<string, object>	IAnalyticsData.EventDataDictionary
		{
			get
			{
				return new Dictionary<string, object>
				{
					{ "level_id", LevelId },
					{ "level_buy_booster_type", LevelBuyBoosterType },
					{ "level_buy_booster_count", LevelBuyBoosterCount }
				};
			}
		}

		public int LevelId
		{
			get;
			set;
		}

		public string LevelBuyBoosterType
		{
			get;
			set;
		}

		public int LevelBuyBoosterCount
		{
			get;
			set;
		}
	}
}
