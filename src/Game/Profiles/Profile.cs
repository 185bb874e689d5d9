using System;

namespace Game.Profiles
{
	/// <summary>
	/// A player's profile, as the default profile asset holds it.
	/// </summary>
	[Serializable]
	public sealed class Profile
	{
	}
}
