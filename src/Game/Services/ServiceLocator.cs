/*
 * Makes one game, content, event and audio service provider when the locator is constructed and
 * keeps them in readonly fields. Each property therefore hands out that same instance, typed by
 * its interface, for as long as the locator lives. So the event provider's listener lists last
 * exactly as long as the locator does.
 */
namespace Game.Services
{
	/// <summary>
	/// Holds the game's services; reached as Singleton&lt;ServiceLocator&gt;.Instance.
	/// </summary>
	public sealed class ServiceLocator
	{
		#region Fields

		private readonly IGameServiceProvider m_gameServiceProvider = new GameServiceProvider();

		private readonly IContentServiceProvider m_contentServiceProvider = new ContentServiceProvider();

		private readonly IEventServiceProvider m_eventServiceProvider = new EventServiceProvider();

		private readonly IAudioServiceProvider m_audioServiceProvider = new AudioServiceProvider();

		#endregion

		#region Properties

		public IGameServiceProvider GameServiceProvider
		{
			get { return m_gameServiceProvider; }
		}

		public IContentServiceProvider ContentServiceProvider
		{
			get { return m_contentServiceProvider; }
		}

		public IEventServiceProvider EventServiceProvider
		{
			get { return m_eventServiceProvider; }
		}

		public IAudioServiceProvider AudioServiceProvider
		{
			get { return m_audioServiceProvider; }
		}

		#endregion
	}
}
