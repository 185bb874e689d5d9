/*
 * Describes a customer: the target asset it wants, a minimum and maximum target count, and the
 * customer asset.
 */
using System;
using UnityEngine;
using Framework;
using Game.Gameplays;


namespace Game.Data
{
	[Serializable]
	public sealed class CustomerInfo
	{
		[SerializeField]
		private string m_targetAssetId;

		[SerializeField]
		private int m_minTarget;

		[SerializeField]
		private int m_maxTarget;

		[SerializeField]
		private string m_customerAssetId;
		
		/// <summary>
		/// A new instance draws one random count between the utility's limit constants and uses it
		/// for both MinTarget and MaxTarget, so the two are equal until a setter changes one.
		/// </summary>
		public CustomerInfo()
		{
			// Значение, которое должно быть сделано в количестве за текущий ход (moves).
			int minTarget = Utility.GetRandomInt32(CustomersGameplayUtility.CUSTOMER_TARGET_LIMIT_VALUE_MIN, CustomersGameplayUtility.CUSTOMER_TARGET_LIMIT_VALUE_MAX);
			MinTarget = minTarget;
			MaxTarget = MinTarget;
		}

		public string TargetAssetId
		{
			get { return m_targetAssetId; }
			set { m_targetAssetId = value; }
		}

		public int MaxTarget
		{
			get
			{
				return m_maxTarget;
			}

			set
			{
				m_maxTarget = value;
			}
		}

		public int MinTarget
		{
			get
			{
				return m_minTarget;
			}

			set
			{
				m_minTarget = value;
			}
		}

		public string CustomerAssetId
		{
			get { return m_customerAssetId; }
			set { m_customerAssetId = value; }
		}

		/// <summary>
		/// Joins the four fields with semicolons in the order target id, min, max, customer id; a
		/// null id appears as an empty field.
		/// </summary>
		public override string ToString()
		{
			return String.Format("{0};{1};{2};{3}", m_targetAssetId, m_minTarget, m_maxTarget, m_customerAssetId);
		}
	}
}
