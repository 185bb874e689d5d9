/*
 * Stores a long XORed with a fixed key; Crypt is its own inverse, so Value applies it on both set
 * and get, and a new instance reads 0.
 */
using UnityEngine;

namespace Game.Data
{
	[System.Serializable]
	public class EncryptedLong
	{
		#region Fields

		private static readonly long KEY = 1003192075855597024L;

		[SerializeField]
		private long m_data;

		#endregion

		#region Constructors

		public EncryptedLong()
		{
			m_data = Crypt(0L);
		}

		#endregion

		#region Properties

		public long Value
		{
			get { return Crypt(m_data); }
			set { m_data = Crypt(value); }
		}

		#endregion

		#region Methods

		public static long Crypt(long _value)
		{
			return _value ^ KEY;
		}

		#endregion
	}
}
