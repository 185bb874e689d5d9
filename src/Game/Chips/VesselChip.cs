using UnityEngine;

namespace Game.Chips
{
	public sealed class VesselChip : Chip
	{
	}
}
