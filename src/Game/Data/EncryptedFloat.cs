/*
 * Keeps a float in serialized form with its bit pattern XORed by a fixed key, so the stored field
 * does not hold the plain value; Value masks on set and unmasks on get.
 */
using System.Runtime.InteropServices;

using UnityEngine;

namespace Game.Data
{
	[System.Serializable]
	public class EncryptedFloat
	{
		#region Fields

		private static readonly int KEY = 233573856;

		[SerializeField]
		private float m_data;

		#endregion

		#region Constructors

		public EncryptedFloat()
		{
			m_data = Crypt(0.0f);
		}

		#endregion

		#region Properties

		public float Value
		{
			get { return Crypt(m_data); }
			set { m_data = Crypt(value); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// XOR with the same key twice restores the original bits, so this one method both masks
		/// and unmasks.
		/// </summary>
		public static float Crypt(float _value)
		{
			FloatAsInt floatAsInt;
			// i is zeroed because every field of the struct must be assigned before i can be read;
			// f then overwrites those same four bytes.
			floatAsInt.i = 0;
			floatAsInt.f = _value;
			floatAsInt.i ^= KEY;
			return floatAsInt.f;
		}

		#endregion

		#region Nested Types

		[StructLayout(LayoutKind.Explicit)]
		private struct FloatAsInt
		{
			[FieldOffset(0)]
			public float f;

			[FieldOffset(0)]
			public int i;
		}

		#endregion
	}
}
