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

		[SerializeField]
		private float m_chipReplaceRatio0 = 0.5f;

		[SerializeField]
		private float m_chipReplaceRatio1 = 0.25f;

		#endregion

		#region Properties

		/// <summary>
		/// The speed of a generated chip's flight, so its time grows with the distance.
		/// </summary>
		public float ChipReplaceVelocity
		{
			get { return m_chipReplaceVelocity; }
		}

		/// <summary>
		/// Where along the flight the arc bends, as a share of the way.
		/// </summary>
		public float ChipReplaceRatio0
		{
			get { return m_chipReplaceRatio0; }
		}

		/// <summary>
		/// How far sideways the arc bends, as a share of the distance.
		/// </summary>
		public float ChipReplaceRatio1
		{
			get { return m_chipReplaceRatio1; }
		}

		#endregion
	}
}
