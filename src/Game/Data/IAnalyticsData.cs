using System.Collections.Generic;

namespace Game.Data
{
	/// <summary>
	/// An analytics event: its name and its payload.
	/// </summary>
	public interface IAnalyticsData
	{
		string EventName { get; }

		IDictionary<string, object> EventDataDictionary { get; }
	}
}
