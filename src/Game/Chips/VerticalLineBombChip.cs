using UnityEngine;

namespace Game.Chips
{
	public sealed class VerticalLineBombChip : Chip
	{
	}
}
