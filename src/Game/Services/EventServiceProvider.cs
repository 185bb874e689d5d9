using System;
using System.Collections.Generic;

namespace Game.Services
{
	/// <summary>
	/// Keeps the listeners of each handler interface and calls them when an event of that
	/// interface is raised.
	/// </summary>
	public sealed class EventServiceProvider : IEventServiceProvider
	{
		#region Fields

		private readonly Dictionary<Type, List<object>> m_listenerDictionary = new Dictionary<Type, List<object>>();

		#endregion

		#region Methods

		public void AddListener<T>(T _listener) where T : class
		{
			Type type = typeof(T);
			List<object> listenerList;
			if (!m_listenerDictionary.TryGetValue(type, out listenerList))
			{
				listenerList = new List<object>();
				m_listenerDictionary.Add(type, listenerList);
			}

			listenerList.Add(_listener);
		}

		public void RemoveListener<T>(T _listener) where T : class
		{
			Type type = typeof(T);
			List<object> listenerList;
			if (m_listenerDictionary.TryGetValue(type, out listenerList))
			{
				listenerList.Remove(_listener);
			}
		}

		/// <summary>
		/// Calls _action on a snapshot of the listeners of T, so listeners may come and go while
		/// it runs.
		/// </summary>
		public void Invoke<T>(Action<T> _action) where T : class
		{
			Type type = typeof(T);
			List<object> listenerList;
			if (!m_listenerDictionary.TryGetValue(type, out listenerList))
			{
				return;
			}

			object[] listenerArray = listenerList.ToArray();
			int n = listenerArray.Length;
			for (int i = 0; i < n; i++)
			{
				_action((T)listenerArray[i]);
			}
		}

		#endregion
	}
}
