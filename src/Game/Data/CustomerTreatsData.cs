/*
 * Pairs a treat's target asset id with the sprite that shows it, both set in the inspector and
 * exposed read-only.
 */
using System;
using UnityEngine;

namespace Game.Data
{
	[Serializable]
	public sealed class CustomerTreatsData
	{
		#region Fields

		[SerializeField]
		private string m_targetAssetId;

		[SerializeField]
		private Sprite m_treatSprite;

		#endregion

		#region Properties

		/// <summary>
		/// Идентификатор вкусняшки.
		/// </summary>
		public string TargetAssetId
		{
			get { return m_targetAssetId; }
		}

		/// <summary>
		/// Спрайт вкусняшки.
		/// </summary>
		public Sprite TreatSprite
		{
			get { return m_treatSprite; }
		}

		#endregion
	}
}
