using System.Collections.Generic;

using UnityEngine;

using Game.Chips;

namespace Game.Settings
{
	/// <summary>
	/// Settings of the "SprayChip": its timings, how the generated chip flies, and which chips it
	/// may turn.
	/// </summary>
	[CreateAssetMenu(fileName = "SprayChipSettings", menuName = "Game/Settings/SprayChipSettings")]
	public sealed class SprayChipSettings : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private float m_activationDuration = 0.5f;

		[SerializeField]
		private float m_chipReplaceRatio0 = 0.5f;

		[SerializeField]
		private float m_chipReplaceRatio1 = 0.25f;

		[SerializeField]
		private float m_chipReplaceDuration = 0.5f;

		[SerializeField]
		private List<string> m_suitableChipAssetIds;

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

		/// <summary>
		/// How long the generated chip's flight takes, whatever the distance.
		/// </summary>
		public float ChipReplaceDuration
		{
			get { return m_chipReplaceDuration; }
		}

		private List<string> SuitableChipAssetIds
		{
			get
			{
				if (m_suitableChipAssetIds == null)
				{
					m_suitableChipAssetIds = new List<string>();
				}

				return m_suitableChipAssetIds;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// True when the chip's asset id is one of the suitable ones.
		/// </summary>
		public bool IsSuitableChip(Chip _chip)
		{
			List<string> suitableChipAssetIds = SuitableChipAssetIds;
			string assetId = _chip.AssetId;
			return suitableChipAssetIds.Contains(assetId);
		}

		#endregion
	}
}
