/*
 * Runs a chip that has itself destroyed when a chip next to it is destroyed by a match or a
 * transform. It listens for chip destroy events only while enabled and ignores them while locked.
 */
using UnityEngine;

using Game.Events;
using Game.Fields;
using Game.Slots;
using Game.Services;
using Game.Types;
using Game.Settings;
using Game.Gameplays;
using Framework.Types;

namespace Game.Chips
{
	public sealed class NeighborChip : Chip, IChipDestroyHandler
	{
		#region MonoBehaviour

		/// <summary>
		/// Subscribing in OnEnable and unsubscribing in OnDisable means a disabled chip receives no
		/// destroy events.
		/// </summary>
		private void OnEnable()
		{
			IEventServiceProvider eventServiceProvider = EventServiceProvider;
			eventServiceProvider.AddListener<IChipDestroyHandler>(this);
		}

		private void OnDisable()
		{
			IEventServiceProvider eventServiceProvider = EventServiceProvider;
			eventServiceProvider.RemoveListener<IChipDestroyHandler>(this);
		}

		#endregion

		#region IChipDestroyHandler Implementation

		/// <summary>
		/// Other destroy types fall through the switch and are ignored, including the MATCH_NEAR
		/// type this chip uses for its own destruction. The chip asks the field to destroy it
		/// rather than destroying itself directly.
		/// </summary>
		void IChipDestroyHandler.OnChipDestroy(Slot _slot, Chip _chip, EChipDestroyType _chipDestroyType)
		{
			if (((ILockable)this).IsLocked)
			{
				return;
			}

			switch (_chipDestroyType)
			{
				case EChipDestroyType.MATCH:
				case EChipDestroyType.TRANSFORM:
					Field field = Field;
					Slot slot = Slot;

					if (field.IsNear(slot, _slot) == true)
					{
						IAudioServiceProvider audioServiceProvider = AudioServiceProvider;
						audioServiceProvider.PlayEffect("Chips/NeighborChip");
						field.DoChipDestroy(this, EChipDestroyType.MATCH_NEAR, null, 0.1f);
					}
					break;
			}
		}

		#endregion
	}
}
