/*
 * Pairs an audio clip with a string id, both set in the inspector and exposed read-only for lookup
 * by id.
 */
using System;

using UnityEngine;

namespace Game.Data
{
	[Serializable]
	public sealed class AudioClipInfo
	{
		#region Fields

		[SerializeField]
		private AudioClip m_audioClip;

		[SerializeField]
		private string m_id;

		#endregion

		#region Properties

		public AudioClip AudioClip
		{
			get { return m_audioClip; }
		}

		public string Id
		{
			get { return m_id; }
		}

		#endregion
	}
}
