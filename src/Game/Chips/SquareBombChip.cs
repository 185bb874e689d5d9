using UnityEngine;

namespace Game.Chips
{
	public sealed class SquareBombChip : Chip
	{
	}
}
