/*
 * Analytics event for a booster given as a reward, whose payload names where it came from under
 * the "source" key.
 */
using System.Collections.Generic;

namespace Game.Data
{
    public sealed class RewardBoosterAnalyticsData : IAnalyticsData
    {
        string IAnalyticsData.EventName
        {
            get { return "Resource:Reward:Booster"; }
        }

        IDictionary<string, object> IAnalyticsData.EventDataDictionary
        {
            get
            {
                // Rebuilt on every read, and reachable only through IAnalyticsData because it is
                // an explicit member.
                return new Dictionary<string, object>()
                {
                    { "source", Source }
                };
            }
        }

        public string Source
        {
            get;
            set;
        }
    }
}
