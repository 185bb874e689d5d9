using Game.Settings;

namespace Game.Services
{
	/// <summary>
	/// Gives the game's global settings.
	/// </summary>
	public interface IGameServiceProvider
	{
		GlobalSettings GlobalSettings { get; }
	}
}
