namespace Game.Services
{
	/// <summary>
	/// Plays the game's sound effects by id.
	/// </summary>
	public interface IAudioServiceProvider
	{
		void PlayEffect(string _id);
	}
}
