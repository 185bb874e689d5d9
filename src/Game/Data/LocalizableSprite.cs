/*
 * Pairs a sprite with the system language it is for; the language defaults to English unless set
 * in the inspector.
 */
using System;
using UnityEngine;

namespace Game.Data
{
	[Serializable]
	public class LocalizableSprite
	{
		#region Fields

		[SerializeField]		
		private Sprite m_sprite;

		[SerializeField]
		private SystemLanguage m_language = SystemLanguage.English;

		#endregion

		#region Properties

		public SystemLanguage Language
		{
			get { return m_language; }
		}

		public Sprite Sprite
		{
			get { return m_sprite; }
		}

		#endregion
	}
}
