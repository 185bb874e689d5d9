namespace Game.Types
{
	/// <summary>
	/// Why a chip is destroyed: matched, next to a match, or transformed.
	/// </summary>
	public enum EChipDestroyType
	{
		MATCH,
		MATCH_NEAR,
		TRANSFORM
	}
}
