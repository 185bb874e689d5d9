using System.Collections.Generic;

using UnityEngine;

using Game.Chips;

namespace Game.Settings
{
	/// <summary>
	/// Base of the special chips' settings: the asset ids of the chips they may turn.
	/// </summary>
	public abstract class ChipSettings : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private List<string> m_suitableChipAssetIds;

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
