using UnityEngine;

namespace Game.Settings
{
	/// <summary>
	/// Settings of the "CollectorChip": how the generated chips fly, and which chips it may
	/// turn.
	/// </summary>
	[CreateAssetMenu(fileName = "CollectorChipSettings", menuName = "Game/Settings/CollectorChipSettings")]
	public sealed class CollectorChipSettings : ChipSettings
	{
		#region Fields

		[SerializeField]
		private float m_chipReplaceVelocity = 10f;

		#endregion

		#region Properties

		/// <summary>
		/// The speed of a generated chip's flight, so its time grows with the distance.
		/// </summary>
		public float ChipReplaceVelocity
		{
			get { return m_chipReplaceVelocity; }
		}

		#endregion
	}
}
