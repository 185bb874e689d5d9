/*
 * Declares a sealed Chip type that adds no members of its own.
 */
using UnityEngine;

namespace Game.Chips
{
	public sealed class DiagonalCrossBombChip : Chip
	{
	}
}
