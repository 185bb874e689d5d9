/*
 * Stores an int XORed with a fixed key; Crypt is its own inverse, so Value applies it on both set
 * and get, and a new instance reads 0.
 */
using UnityEngine;

namespace Game.Data
{
	[System.Serializable]
	public class EncryptedInt
	{
		#region Fields

		private static readonly int KEY = 195936478;

		[SerializeField]
		private int m_data;

		#endregion

		#region Constructors

		public EncryptedInt()
		{
			m_data = Crypt(0);
		}

		#endregion

		#region Properties

		public int Value
		{
			get { return Crypt(m_data); }
			set { m_data = Crypt(value); }
		}

		#endregion

		#region Methods

		public static int Crypt(int _value)
		{
			return _value ^ KEY;
		}

		#endregion
	}
}
