/*
 * Holds id-to-clip entries in an asset and searches them by id through TryGet.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Game.Data
{
	[CreateAssetMenu(fileName = "AudioClipInfoList", menuName = "Game/Data/AudioClipInfoList")]
	public sealed class AudioClipInfoList : ScriptableObject
	{
		#region Fields

		[SerializeField]
		private List<AudioClipInfo> m_list;

		#endregion

		#region Properties

		private List<AudioClipInfo> List
		{
			get
			{
				if (m_list == null)
				{
					m_list = new List<AudioClipInfo>();
				}

				return m_list;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Linear search using case-sensitive string equality; with duplicate ids the first entry
		/// wins. A miss sets the out value to null and returns false, and a null list reads as
		/// empty.
		/// </summary>
		public bool TryGet(string _id, out AudioClipInfo _audioClipInfo)
		{
			List<AudioClipInfo> list = List;
			int n = List.Count;
			if (n > 0)
			{
				for (int i = 0; i < n; i++)
				{
					AudioClipInfo audioClipInfo = list[i];

					if (audioClipInfo.Id == _id)
					{
						_audioClipInfo = audioClipInfo;
						return true;
					}
				}
			}

			_audioClipInfo = null;
			return false;
		}

		#endregion
	}
}
