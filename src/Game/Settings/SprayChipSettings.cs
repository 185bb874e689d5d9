using UnityEngine;

namespace Game.Settings
{
	/// <summary>
	/// Settings of the "SprayChip": its timings, how the generated chip flies, and which chips it
	/// may turn.
	/// </summary>
	[CreateAssetMenu(fileName = "SprayChipSettings", menuName = "Game/Settings/SprayChipSettings")]
	public sealed class SprayChipSettings : ChipSettings
	{
		#region Fields

		[SerializeField]
		private float m_activationDuration = 0.5f;

		[SerializeField]
		private float m_chipReplaceDuration = 0.5f;

		#endregion

		#region Properties

		/// <summary>
		/// How long the spray takes to crumple.
		/// </summary>
		public float ActivationDuration
		{
			get { return m_activationDuration; }
		}

		/// <summary>
		/// How long the generated chip's flight takes, whatever the distance.
		/// </summary>
		public float ChipReplaceDuration
		{
			get { return m_chipReplaceDuration; }
		}

		#endregion
	}
}
