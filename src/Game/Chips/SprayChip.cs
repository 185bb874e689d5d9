/*
 * Runs a chip that, on a blast reaction or the destruction of an adjacent chip, plays a sound and
 * turns one other chip on the field into a configured chip. Activation locks its slot and itself,
 * plays a smoke effect and picks one suitable chip at random. It then runs its crumple animation
 * alongside a replacement coroutine that flies a new chip from here to the target before the field
 * swaps it in. There is no counter, so every trigger that arrives while the chip is unlocked
 * activates it.
 */
using System.Collections;
using UnityEngine;

using Framework.Types;

using Game.Fields;
using Game.Effects;
using Game.Gameplays;
using Game.Services;
using Game.Types;
using Game.Settings;
using Game.Events;
using Game.Slots;

namespace Game.Chips
{
	public sealed class SprayChip : Chip, IBlastReaction, IChipDestroyHandler
	{
		#region Fields

		/// <summary>
		/// Supplies the activation and replacement durations, the skew ratios and the filter for
		/// which chips may be replaced.
		/// </summary>
		[SerializeField]
		private SprayChipSettings m_sprayChipSettings;

		[SerializeField]
		[Tooltip("Идентификатор генерируемой фишки.")]
		private string m_generatedChipAssetId;

		#endregion

		#region Properties

		/// <summary>
		/// Настройки фишки типа "SprayChip".
		/// </summary>
		private SprayChipSettings SprayChipSettings
		{
			get { return m_sprayChipSettings; }
		}

		/// <summary>
		/// Идентификатор генерируемой фишки.
		/// </summary>
		private string GeneratedChipAssetId
		{
			get { return m_generatedChipAssetId; }
		}

		#endregion

		#region MonoBehaviour

		private void OnDisable()
		{
			IEventServiceProvider eventServiceProvider = EventServiceProvider;
			eventServiceProvider.RemoveListener<IChipDestroyHandler>(this);
		}

		private void OnEnable()
		{
			IEventServiceProvider eventServiceProvider = EventServiceProvider;
			eventServiceProvider.AddListener<IChipDestroyHandler>(this);
		}

		#endregion

		#region IBlastReaction Implementation

		/// <summary>
		/// Returns null while locked, so a repeated blast during activation starts nothing;
		/// otherwise the caller can yield on the returned coroutine.
		/// </summary>
		YieldInstruction IBlastReaction.DoReact()
		{
			if (((ILockable)this).IsLocked)
			{
				return null;
			}
			else
			{
				return DoUpdate();
			}
		}

		#endregion

		#region IChipDestroyHandler Implementation

		/// <summary>
		/// Every adjacent destroy, of any type, triggers a full activation; the coroutine is not
		/// returned, so the event sender does not wait for it.
		/// </summary>
		void IChipDestroyHandler.OnChipDestroy(Slot _slot, Chip _chip, EChipDestroyType _chipDestroyType)
		{
			if (((ILockable)this).IsLocked)
			{
				return;
			}

			Field field = Field;
			Slot slot = Slot;

			if (!field.IsNear(slot, _slot))
			{
				return;
			}

			DoUpdate();
		}

		#endregion

		/// <summary>
		/// Excludes this chip and every chip that shares this chip's asset id, so a spray never
		/// targets another chip of its own asset; the settings decide the rest.
		/// </summary>
		private bool IsSuitableChip(Chip _chip)
		{
			if (_chip == this)
			{
				return false;
			}
			else
			{
				SprayChipSettings sprayChipSettings = SprayChipSettings;
				return sprayChipSettings.IsSuitableChip(_chip) && _chip.AssetId != AssetId;
			}
		}

		private IEnumerator DoActivateRoutine()
		{
			SprayChip chip0 = this;
			Transform chip0Transform = chip0.Transform;
			Vector3 chip0TransformPosition = chip0Transform.position;

			Slot slot = Slot;
			Cell cell = slot.Cell;
			SquareField field = cell.Field;

			using (AutoLocker.Create(slot))
			using (AutoLocker.Create(this))
			{
				// The smoke effect plays even when no suitable chip is found.
				Effect effect = field.CreateSmokeEffect(chip0TransformPosition);
				effect.Play();

				using (AutoList<Chip> chipList = AutoList<Chip>.Create())
				{
					// When FillEntityList returns false, the routine ends after the smoke without
					// crumpling or replacing anything.
					if (field.FillEntityList(chipList, IsSuitableChip))
					{
						
						SprayChipSettings sprayChipSettings = SprayChipSettings;
						float duration = sprayChipSettings.ActivationDuration;
						Chip chip1 = chipList.GetRandomElement();
						// Both instructions start before either is waited on, so the crumple and
						// the replacement run together; yielding on them in turn waits for
						// whichever finishes later.
						YieldInstruction instruction0 = chip0.DoAnimationCrumple(duration);
						YieldInstruction instruction1 = DoChipReplace(chip1);
						yield return instruction0;
						yield return instruction1;
						
					}
				}
			}
		}

		/// <summary>
		/// Flies a new generated chip from here to the target and then has the field swap it in,
		/// tagged SPRAY_CHIP. The flight time is the fixed ChipReplaceDuration from settings and
		/// does not depend on distance.
		/// </summary>
		private IEnumerator DoChipReplaceRoutine(Chip _chip1)
		{

			IContentServiceProvider contentServiceProvider = ContentServiceProvider;

			SprayChip chip0 = this;
			Transform chip0Transform = chip0.Transform;
			Vector3 chip0TransformPosition = chip0Transform.position;

			Chip chip1 = _chip1;
			Transform chip1Transform = chip1.Transform;
			Vector3 chip1TransformPosition = chip1Transform.position;

			using (AutoLocker.Create(chip0))
			{
				string chip2AssetId = GeneratedChipAssetId;
				Chip chip2 = contentServiceProvider.Create<Entity>(chip2AssetId, true) as Chip;
				Transform chip2Transform = chip2.Transform;
				// With worldPositionStays false, the new chip keeps its local transform values
				// relative to the spray chip.
				chip2Transform.SetParent(chip0Transform, false);

				using (AutoLocker.Create(chip1))
				using (AutoLocker.Create(chip2))
				{
					SprayChipSettings sprayChipSettings = SprayChipSettings;

					float ratio0 = sprayChipSettings.ChipReplaceRatio0;
					float ratio1 = sprayChipSettings.ChipReplaceRatio1;

					Vector3 position0 = chip0TransformPosition;
					Vector3 position1 = chip1TransformPosition;

					float duration = sprayChipSettings.ChipReplaceDuration;

					// The sorting order is offset by 1024 for the whole using block, which covers
					// both the flight and the swap.
					using (AutoSortingOrderOffset.Create(chip2, 1024))
					{
						YieldInstruction instruction0 = chip2.DoAnimationMoveSkew(position0, position1, ratio0, ratio1, duration);
						yield return instruction0;

						Slot slot1 = chip1.Slot;
						Cell cell1 = slot1.Cell;
						SquareField field = cell1.Field;
						YieldInstruction instruction1 = field.DoChipReplace(chip1, chip2, EChipReplaceType.SPRAY_CHIP);
						yield return instruction1;
					}
				}
			}
		}

		/// <summary>
		/// Each update goes straight to activation after the sound, with no intermediate step.
		/// </summary>
		private IEnumerator DoUpdateRoutine()
		{
			IAudioServiceProvider audioServiceProvider = AudioServiceProvider;
			audioServiceProvider.PlayEffect("Chips/SprayChip");
			yield return DoActivate();
		}

		private YieldInstruction DoActivate()
		{
			return StartCoroutine(DoActivateRoutine());
		}

		private YieldInstruction DoChipReplace(Chip _chip)
		{
			return StartCoroutine(DoChipReplaceRoutine(_chip));
		}

		private YieldInstruction DoUpdate()
		{
			return StartCoroutine(DoUpdateRoutine());
		}
	}
}
