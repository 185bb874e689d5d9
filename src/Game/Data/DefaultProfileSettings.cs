/*
 * Defines an asset, creatable from the Game/Data menu, that holds one Profile and exposes it
 * read-only.
 */
using UnityEngine;

using Game.Profiles;

namespace Game.Data
{
	[CreateAssetMenu(fileName = "New Default Profile Data", menuName = "Game/Data/DefaultProfileData")]
	public sealed class DefaultProfileSettings : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private Profile m_profile;

		#endregion

		#region Properties

		public Profile Profile
		{
			get { return m_profile; }
		}

		#endregion
	}
}
