/*
 * Analytics event for buying extra time, keyed by level rather than by purchase kind.
 */
using System.Collections.Generic;

namespace Game.Data
{
    public sealed class PurchaseTimeAnalyticsData : IAnalyticsData
    {
        string IAnalyticsData.EventName
        {
            get { return "Resource:Purchase:Time"; }
        }

        IDictionary<string, object> IAnalyticsData.EventDataDictionary
        {
            get
            {
                // LevelId is boxed as an int, and an unset LevelId is sent as 0.
                return new Dictionary<string, object>()
                {
                    { "level_id", LevelId }
                };
            }
        }

        public int LevelId
        {
            get;
            set;
        }
    }
}
