using System.Collections.Generic;

using UnityEngine;

using Game.Chips;

namespace Game.Settings
{
	/// <summary>
	/// Base of the special chips' settings: how their generated chips' flight bends, and the asset
	/// ids of the chips they may turn.
	/// </summary>
	public abstract class ChipSettings : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private List<string> m_suitableChipAssetIds;

		[SerializeField]
		private float m_chipReplaceRatio0 = 0.5f;

		[SerializeField]
		private float m_chipReplaceRatio1 = 0.25f;

		#endregion

		#region Properties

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
