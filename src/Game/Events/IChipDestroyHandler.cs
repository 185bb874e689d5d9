using Game.Chips;
using Game.Slots;
using Game.Types;

namespace Game.Events
{
	/// <summary>
	/// Told through the event service each time a chip is destroyed on a field, with the slot it
	/// stood in.
	/// </summary>
	public interface IChipDestroyHandler
	{
		void OnChipDestroy(Slot _slot, Chip _chip, EChipDestroyType _chipDestroyType);
	}
}
