/*
 * Defines an analytics event with a caller-set name; each read of its data builds a fresh
 * dictionary holding LevelNum under level_num.
 */
using System.Collections;
using System.Collections.Generic;

namespace Game.Data
{
	public class AnalyticsData : IAnalyticsData
	{
		public string EventName {
			get;
			set;
		}

		IDictionary<string, object>	IAnalyticsData.EventDataDictionary
		{
			get
			{
				return new Dictionary<string, object>
				{
					{ "level_num", LevelNum }
				};
			}
		}

		public string LevelNum {
			get;
			set;
		}
	}
}
