/*
 * Analytics event for a star rating. It sends the user id and the star count, and neither value is
 * checked here, so any string or int passes through.
 */
using System.Collections.Generic;

namespace Game.Data
{
    public sealed class RatingAnalyticsData : IAnalyticsData
    {
        string IAnalyticsData.EventName
        {
            get { return "Screen:Rate:Stars"; }
        }

        IDictionary<string, object> IAnalyticsData.EventDataDictionary
        {
            get
            {
                // Two keys are always present, even when UserId is null.
                return new Dictionary<string, object>()
                {
                    { "user_id", UserId },
                    { "stars_count", StarsCount }
                };
            }
        }

        public string UserId
        {
            get;
            set;
        }

        public int StarsCount
        {
            get;
            set;
        }
    }
}
