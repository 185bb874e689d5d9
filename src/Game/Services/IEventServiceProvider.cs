using System;

namespace Game.Services
{
	/// <summary>
	/// Listeners by the handler interface T they answer, and the raise that calls them.
	/// </summary>
	public interface IEventServiceProvider
	{
		void AddListener<T>(T _listener) where T : class;

		void RemoveListener<T>(T _listener) where T : class;

		void Invoke<T>(Action<T> _action) where T : class;
	}
}
