using UnityEngine;

using Game.Data;

namespace Game.Services
{
	/// <summary>
	/// Plays sound effects found by id in the AudioClipInfoList asset, on an AudioSource of its
	/// own object.
	/// </summary>
	public sealed class AudioServiceProvider : IAudioServiceProvider
	{
		#region Fields

		private const string AUDIO_CLIP_INFO_LIST_PATH = "AudioClipInfoList";

		private AudioSource m_audioSource;

		#endregion

		#region Properties

		/// <summary>
		/// Made again when its object has been destroyed.
		/// </summary>
		private AudioSource AudioSource
		{
			get
			{
				if (m_audioSource == null)
				{
					GameObject gameObject = new GameObject("AudioServiceProvider");
					m_audioSource = gameObject.AddComponent<AudioSource>();
				}

				return m_audioSource;
			}
		}

		/// <summary>
		/// The asset is loaded on each read.
		/// </summary>
		private AudioClipInfoList AudioClipInfoList
		{
			get { return Resources.Load<AudioClipInfoList>(AUDIO_CLIP_INFO_LIST_PATH); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Plays the first clip listed under _id once; an unknown id plays nothing.
		/// </summary>
		public void PlayEffect(string _id)
		{
			AudioClipInfoList audioClipInfoList = AudioClipInfoList;
			AudioClipInfo audioClipInfo;
			if (!audioClipInfoList.TryGet(_id, out audioClipInfo))
			{
				return;
			}

			AudioClip audioClip = audioClipInfo.AudioClip;
			AudioSource audioSource = AudioSource;
			audioSource.PlayOneShot(audioClip);
		}

		#endregion
	}
}
