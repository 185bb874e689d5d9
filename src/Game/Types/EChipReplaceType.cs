namespace Game.Types
{
	/// <summary>
	/// Which chip turns another chip into its generated chip.
	/// </summary>
	public enum EChipReplaceType
	{
		COLLECTOR_CHIP,
		SPRAY_CHIP
	}
}
