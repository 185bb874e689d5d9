using UnityEngine;

namespace Game.Services
{
	/// <summary>
	/// Makes entities by instantiating the prefab that Resources holds under the asset id, and
	/// destroys their objects.
	/// </summary>
	public sealed class ContentServiceProvider : IContentServiceProvider
	{
		#region Methods

		/// <summary>
		/// A copy of the prefab _assetId, active or not as asked, answered as its T component
		/// (null when it has none).
		/// </summary>
		public T Create<T>(string _assetId, bool _isActive) where T : Entity
		{
			GameObject prefab = Resources.Load<GameObject>(_assetId);
			GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
			gameObject.SetActive(_isActive);
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Destroys the entity's object, at once or at the end of the frame.
		/// </summary>
		public void Destroy(Entity _entity, bool _isImmediate)
		{
			GameObject gameObject = _entity.gameObject;
			if (_isImmediate)
			{
				UnityEngine.Object.DestroyImmediate(gameObject);
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}

		#endregion
	}
}
