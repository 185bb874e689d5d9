using UnityEngine;

namespace Game.Settings
{
	/// <summary>
	/// The game's global settings asset, loaded from Resources by the game service.
	/// </summary>
	[CreateAssetMenu(fileName = "GlobalSettings", menuName = "Game/Settings/GlobalSettings")]
	public sealed class GlobalSettings : ScriptableObject
	{
	}
}
