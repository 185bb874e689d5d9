using UnityEngine;

using Framework.Types;

using Game.Services;

namespace Game
{
	/// <summary>
	/// Base of the game's objects made from assets (chips, effects): its asset id, its cached
	/// transform, its components and the services it reaches through the ServiceLocator.
	/// </summary>
	public class Entity : MonoBehaviour
	{
		#region Fields

		[SerializeField]
		private string m_assetId;

		private Transform m_transform;

		#endregion

		#region Properties

		/// <summary>
		/// The id of the asset this entity was made from.
		/// </summary>
		public string AssetId
		{
			get { return m_assetId; }
		}

		public Transform Transform
		{
			get
			{
				if (m_transform == null)
				{
					m_transform = transform;
				}

				return m_transform;
			}
		}

		public Animator Animator
		{
			get { return GetComponent<Animator>(); }
		}

		public ParticleSystem ParticleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		protected IAudioServiceProvider AudioServiceProvider
		{
			get
			{
				ServiceLocator serviceLocator = ServiceLocator;
				return serviceLocator.AudioServiceProvider;
			}
		}

		protected IContentServiceProvider ContentServiceProvider
		{
			get
			{
				ServiceLocator serviceLocator = ServiceLocator;
				return serviceLocator.ContentServiceProvider;
			}
		}

		protected IEventServiceProvider EventServiceProvider
		{
			get
			{
				ServiceLocator serviceLocator = ServiceLocator;
				return serviceLocator.EventServiceProvider;
			}
		}

		private ServiceLocator ServiceLocator
		{
			get { return Singleton<ServiceLocator>.Instance; }
		}

		#endregion

		#region MonoBehaviour

		/// <summary>
		/// Called by the editor when a serialized value changes; subclasses check their values
		/// here.
		/// </summary>
		protected virtual void OnValidate()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// The _index-th SpriteRenderer in this entity's hierarchy (inactive ones included), or
		/// null when there are not that many.
		/// </summary>
		public SpriteRenderer GetSpriteRenderer(int _index = 0)
		{
			SpriteRenderer[] spriteRendererArray = GetComponentsInChildren<SpriteRenderer>(true);
			int n = spriteRendererArray.Length;
			if (_index >= 0 && _index < n)
			{
				return spriteRendererArray[_index];
			}

			return null;
		}

		#endregion
	}
}
