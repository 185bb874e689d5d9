/*
 * Serializable array of customer entries built from a non-generic list.
 */
using System;
using System.Collections;
using UnityEngine;
 
namespace Game.Data
{
	[Serializable]
	public class CustomerInfoList
	{
		#region Fields

		[SerializeField]
		private CustomerInfo[] m_customerInfoArray;

		#endregion

		#region Constructors

		/// <summary>
		/// Copies the list's elements into a new array of the same length, so adding to or removing
		/// from the source later does not change it; a null list gives an empty array.
		/// </summary>
		public CustomerInfoList(IList _data)
		{
			if (_data == null)
			{
				m_customerInfoArray = new CustomerInfo[0];
				return;
			}

			m_customerInfoArray = new CustomerInfo[_data.Count];
			_data.CopyTo(m_customerInfoArray, 0);
		}

		#endregion

		#region Properties

		public int Length
		{
			get { return CustomerInfoArray.Length; }
		}

		public CustomerInfo[] CustomerInfoArray
		{
			get
			{
				if (m_customerInfoArray == null)
				{
					m_customerInfoArray = new CustomerInfo[0];
				}

				return m_customerInfoArray;
			}
		}

		#endregion
	}
}
