namespace Game.Services
{
	/// <summary>
	/// Makes entities from their assets and destroys them.
	/// </summary>
	public interface IContentServiceProvider
	{
		T Create<T>(string _assetId, bool _isActive) where T : Entity;

		void Destroy(Entity _entity, bool _isImmediate);
	}
}
