using System;
using System.Collections;

using UnityEngine;

using Framework.Types;

using Game.Chips;
using Game.Events;
using Game.Services;
using Game.Slots;
using Game.Types;

namespace Game.Fields
{
	/// <summary>
	/// Base of the playing fields: which slots are neighbours, and how a chip is destroyed on
	/// the field.
	/// </summary>
	public abstract class Field : MonoBehaviour
	{
		#region Properties

		protected IContentServiceProvider ContentServiceProvider
		{
			get
			{
				ServiceLocator serviceLocator = Singleton<ServiceLocator>.Instance;
				return serviceLocator.ContentServiceProvider;
			}
		}

		protected IEventServiceProvider EventServiceProvider
		{
			get
			{
				ServiceLocator serviceLocator = Singleton<ServiceLocator>.Instance;
				return serviceLocator.EventServiceProvider;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// True when the two slots are orthogonal neighbours; diagonal and further cells and the
		/// same slot are not near.
		/// </summary>
		public bool IsNear(Slot _slot0, Slot _slot1)
		{
			Cell cell0 = _slot0.Cell;
			Cell cell1 = _slot1.Cell;
			int distanceX = Math.Abs(cell0.X - cell1.X);
			int distanceY = Math.Abs(cell0.Y - cell1.Y);
			return distanceX + distanceY == 1;
		}

		/// <summary>
		/// Destroys _chip on this field: the chip is locked from the call on; after _delay
		/// seconds it is taken out of its slot, IChipDestroyHandler.OnChipDestroy is raised, the
		/// chip is destroyed through the content service, then _callback runs where one is given.
		/// </summary>
		public YieldInstruction DoChipDestroy(Chip _chip, EChipDestroyType _chipDestroyType, Action _callback, float _delay)
		{
			return StartCoroutine(DoChipDestroyRoutine(_chip, _chipDestroyType, _callback, _delay));
		}

		/// <summary>
		/// The chip is destroyed at once, so it stops listening before anyone else can raise an
		/// event it would answer without a slot.
		/// </summary>
		private IEnumerator DoChipDestroyRoutine(Chip _chip, EChipDestroyType _chipDestroyType, Action _callback, float _delay)
		{
			using (AutoLocker.Create(_chip))
			{
				if (_delay > 0f)
				{
					yield return new WaitForSeconds(_delay);
				}

				Slot slot = _chip.Slot;
				slot.Chip = null;
				_chip.Slot = null;

				IEventServiceProvider eventServiceProvider = EventServiceProvider;
				eventServiceProvider.Invoke<IChipDestroyHandler>(_handler => _handler.OnChipDestroy(slot, _chip, _chipDestroyType));

				IContentServiceProvider contentServiceProvider = ContentServiceProvider;
				contentServiceProvider.Destroy(_chip, true);
			}

			if (_callback != null)
			{
				_callback();
			}
		}

		#endregion
	}
}
