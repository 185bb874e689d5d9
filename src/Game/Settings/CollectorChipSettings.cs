using System.Collections.Generic;

using UnityEngine;

using Game.Chips;

namespace Game.Settings
{
	/// <summary>
	/// Settings of the "CollectorChip": its timings, how the generated chips fly, and which
	/// chips it may turn.
	/// </summary>
	[CreateAssetMenu(fileName = "CollectorChipSettings", menuName = "Game/Settings/CollectorChipSettings")]
	public sealed class CollectorChipSettings : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private float m_activationDuration = 0.5f;

		[SerializeField]
		private float m_activationRatio = 0.5f;

		[SerializeField]
		[Tooltip("Units a second.")]
		private float m_chipReplaceVelocity = 10f;

		[SerializeField]
		private float m_chipReplaceRatio0 = 0.5f;

		[SerializeField]
		private float m_chipReplaceRatio1 = 0.25f;

		[SerializeField]
		private float m_iterationDuration = 0.25f;

		[SerializeField]
		private float m_iterationRatio = 0.5f;

		[SerializeField]
		private List<string> m_suitableChipAssetIds;

		#endregion

		#region Properties

		public float ActivationDuration
		{
			get { return m_activationDuration; }
		}

		public float ActivationRatio
		{
			get { return m_activationRatio; }
		}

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

		public float IterationDuration
		{
			get { return m_iterationDuration; }
		}

		public float IterationRatio
		{
			get { return m_iterationRatio; }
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
