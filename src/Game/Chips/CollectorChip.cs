/*
 * Runs a board chip that fills up as adjacent chips are destroyed or a blast reaches it, and then
 * sends copies of a configured chip to replace other chips. A blast reaction or an adjacent
 * destroy event starts the update routine. That routine plays a sound and either raises the space
 * counter and redraws the sprite, or, when the counter is full, resets it and activates.
 * Activation gathers suitable chips from the field, picks up to SpaceMax of them at random and
 * runs one replace coroutine per pick at the same time. Each replace flies a new chip from here to
 * its target before the field swaps it in. Locks on the slot, this chip and the chips involved are
 * held while routines run, and the IsLocked checks make the chip ignore further triggers
 * meanwhile.
 */
using System.Collections;
using UnityEngine;

using Framework.Types;

using Game.Fields;
using Game.Settings;
using Game.Slots;
using Game.Gameplays;
using Game.Services;
using Game.Events;
using Game.Types;
using Game.Effects;

namespace Game.Chips
{
	public sealed class CollectorChip : Chip, IBlastReaction, IChipDestroyHandler
	{
		#region Fields

		/// <summary>
		/// Supplies the flight velocity and skew ratios for replacements, and the filter that
		/// decides which chips may be replaced.
		/// </summary>
		[SerializeField]
		private CollectorChipSettings m_collectorChipSettings;

		[SerializeField]
		[Tooltip("Идентификатор генерируемой фишки.")]
		private string m_generatedChipAssetId;

		/// <summary>
		/// Fill level shown by the sprite; Start and OnValidate bound it to SPACE_MIN..SPACE_MAX,
		/// and DoUpdateRoutine raises it by one per trigger until it reports full.
		/// </summary>
		[ReadOnly]
		[SerializeField]
		[Tooltip("Счетчик места.")]
		private Int32Counter m_spaceCounter;

		/// <summary>
		/// UpdateSprite shows element 0 at the minimum fill and the last element at the maximum, so
		/// the sprites should be ordered from empty to full.
		/// </summary>
		[SerializeField]
		[Tooltip("Массив спрайтов.")]
		private Sprite[] m_spriteArray;

		private const int SPACE_MIN = 0;
		/// <summary>
		/// Also caps how many chips one activation replaces, because the pick loop in
		/// DoActivateRoutine runs at most SpaceMax times.
		/// </summary>
		private const int SPACE_MAX = 3;

		#endregion

		#region Properties

		/// <summary>
		/// Настройки фишки типа "CollectorChip".
		/// </summary>
		private CollectorChipSettings CollectorChipSettings
		{
			get { return m_collectorChipSettings; }
		}

		/// <summary>
		/// Идентификатор генерируемой фишки.
		/// </summary>
		private string GeneratedChipAssetId
		{
			get { return m_generatedChipAssetId; }
		}

		/// <summary>
		/// Счетчик места.
		/// </summary>
		private Int32Counter SpaceCounter
		{
			get
			{
				// Created on first access when the serialized field is null, so callers never
				// receive null.
				if (m_spaceCounter == null)
				{
					m_spaceCounter = new Int32Counter();
				}

				return m_spaceCounter;
			}
		}

		/// <summary>
		/// Максимальное значение, которое может принимать счетчик места.
		/// </summary>
		public int SpaceMax
		{
			get { return SPACE_MAX; }
		}

		/// <summary>
		/// Минимальное значение, которое может принимать счетчик места.
		/// </summary>
		public int SpaceMin
		{
			get { return SPACE_MIN; }
		}

		/// <summary>
		/// Массив спрайтов.
		/// </summary>
		private Sprite[] SpriteArray
		{
			get
			{
				// A null serialized array is replaced by an empty one.
				if (m_spriteArray == null)
				{
					m_spriteArray = new Sprite[0];
				}

				return m_spriteArray;
			}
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

		/// <summary>
		/// Applies the same bounds in the editor that Start applies at runtime, so a value typed
		/// into the inspector is clamped to them.
		/// </summary>
		protected override void OnValidate()
		{
			base.OnValidate();

			// Обновляем счетчик.
			Int32Counter spaceCounter = SpaceCounter;
			spaceCounter.MinValue = SpaceMin;
			spaceCounter.MaxValue = SpaceMax;
			spaceCounter.Clamp();
		}

		/// <summary>
		/// Bounds must be set before the first UpdateSprite, because the sprite index is derived
		/// from CurrentValue divided by MaxValue.
		/// </summary>
		private void Start()
		{
			// Обновляем счетчик.
			Int32Counter spaceCounter = SpaceCounter;
			spaceCounter.MinValue = SpaceMin;
			spaceCounter.MaxValue = SpaceMax;
			spaceCounter.Clamp();

			// Обновляем спрайт.
			UpdateSprite();
		}

		#endregion

		#region IBlastReaction Implementation

		/// <summary>
		/// Returns null while locked, so a blast that hits the chip during an update or activation
		/// starts nothing new and gives the caller nothing to wait on; otherwise it returns the
		/// update coroutine for the caller to yield on.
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
		/// Runs for every chip destroyed anywhere, but only a destroy in a slot next to this one,
		/// per Field.IsNear, advances the counter, whatever the destroy type. The started coroutine
		/// is not returned, so the destroying code does not wait for it.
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
		/// Chooses the sprite for the current fill level and does nothing when there is no renderer
		/// at index 0.
		/// </summary>
		private void UpdateSprite()
		{
			SpriteRenderer spriteRenderer = GetSpriteRenderer(0);
			if (spriteRenderer != null)
			{
				Int32Counter spaceCounter = SpaceCounter;
				// Example: CurrentValue 2 with MaxValue 3 gives a ratio of about 0.667.
				float ratio = (float)spaceCounter.CurrentValue / spaceCounter.MaxValue;
				Sprite[] spriteArray = SpriteArray;
				int n = spriteArray.Length;
				// Highest valid index, held at 0 for an empty array so the product below cannot go
				// negative.
				int index = Mathf.Clamp(n - 1, 0, int.MaxValue);
				// Continuing the example with four sprites: 3 times 0.667 floors to 2, so element
				// 2 is shown; a full counter gives ratio 1 and element 3.
				int newIndex = Mathf.FloorToInt(index * ratio);
				// For an empty array newIndex is 0, which fails this test, so the renderer's
				// sprite is cleared.
				Sprite sprite = newIndex < n ? spriteArray[newIndex] : null;
				spriteRenderer.sprite = sprite;
			}
		}

		/// <summary>
		/// Filter for activation targets: it excludes this chip, any chip of the same colour and
		/// any chip whose asset id is already the generated one, then defers to the settings' own
		/// test.
		/// </summary>
		private bool IsSuitableChip(Chip _chip)
		{
			if (_chip == this)
			{
				return false;
			}
			else
			{
				Framework.Types.EColor color = Color;
				Framework.Types.EColor chipColor = _chip.Color;

				if (color == chipColor)
				{
					return false;
				}
				else
				{
					CollectorChipSettings collectorChipSettings = CollectorChipSettings;
					return collectorChipSettings.IsSuitableChip(_chip) && _chip.AssetId != m_generatedChipAssetId;
				}
			}
		}

		/// <summary>
		/// Slot and chip locks are held until every replacement finishes, which keeps the collector
		/// out of further triggers meanwhile. If FillEntityList returns false, the routine ends
		/// without redrawing or replacing anything.
		/// </summary>
		private IEnumerator DoActivateRoutine()
		{
			Slot slot = Slot;
			Cell cell = slot.Cell;
			SquareField field = cell.Field;

			using (AutoLocker.Create(slot))
			using (AutoLocker.Create(this))
			using (AutoList<Chip> chipList = AutoList<Chip>.Create())
			{
				if (field.FillEntityList(chipList, IsSuitableChip))
				{
					using (AutoList<YieldInstruction> instructionList = AutoList<YieldInstruction>.Create())
					{
						// Redraws after the reset done in DoUpdateRoutine, so the sprite falls
						// back to the reset level as the chips fly out.
						UpdateSprite();

						// Runs SPACE_MAX times, or fewer when fewer chips were found; each pick is
						// removed so no chip is replaced twice.
						for (int i = 0; i < SpaceMax && chipList.Count > 0; i++)
						{
							Chip chip = chipList.GetRandomElement();
							// Each replacement starts at once, so all flights run in parallel
							// rather than one after another.
							YieldInstruction instruction = DoChipReplace(chip);
							instructionList.Add(instruction);

							chipList.Remove(chip);							
						}

						int instructionListCount = instructionList.Count;

						if (instructionListCount > 0)
						{
							// Waits for all started replacements together before the using blocks
							// release the locks.
							yield return this.DoWait(instructionList);
						}
						else
						{
							yield return null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Flies a newly created generated chip from this chip's position to the target, then has
		/// the field swap it into the target's place. Both positions are read before any waiting,
		/// so the flight path uses where the chips stood when the routine began.
		/// </summary>
		private IEnumerator DoChipReplaceRoutine(Chip _chip1)
		{

			IContentServiceProvider contentServiceProvider = ContentServiceProvider;

			CollectorChip chip0 = this;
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
				// With worldPositionStays false, the new chip keeps its local position, rotation
				// and scale relative to the collector.
				chip2Transform.SetParent(chip0Transform, false);

				using (AutoLocker.Create(chip1))
				using (AutoLocker.Create(chip2))
				{
					CollectorChipSettings collectorChipSettings = CollectorChipSettings;

					float velocity = collectorChipSettings.ChipReplaceVelocity;
					float ratio0 = collectorChipSettings.ChipReplaceRatio0;
					float ratio1 = collectorChipSettings.ChipReplaceRatio1;

					Vector3 position0 = chip0TransformPosition;
					Vector3 position1 = chip1TransformPosition;

					Vector3 movement = position1 - position0;
					float movementMagnitude = movement.magnitude;
					// The flight time is derived from the travel distance and the configured
					// velocity.
					float duration = Framework.Utility.GetDuration(movementMagnitude, velocity);

					// Offsets the flying chip's sorting order by 1024 for the whole using block,
					// which covers both the flight and the field swap.
					using (AutoSortingOrderOffset.Create(chip2, 1024))
					{
						YieldInstruction instruction0 = chip2.DoAnimationMoveSkew(position0, position1, ratio0, ratio1, duration);
						yield return instruction0;

						Slot slot1 = chip1.Slot;
						Cell cell1 = slot1.Cell;
						SquareField field = cell1.Field;
						// The target's field is looked up only after the flight has finished, and
						// the swap is tagged COLLECTOR_CHIP.
						YieldInstruction instruction1 = field.DoChipReplace(chip1, chip2, EChipReplaceType.COLLECTOR_CHIP);
						yield return instruction1;
						
					}
				}
			}
		}

		/// <summary>
		/// Non-activating step: holds the slot and chip locks for one frame while the sprite is
		/// redrawn for the raised counter.
		/// </summary>
		private IEnumerator DoIterateRoutine()
		{
			Slot slot = Slot;

			using (AutoLocker.Create(slot))
			using (AutoLocker.Create(this))
			{
				UpdateSprite();

				yield return null;
			}
		}

		/// <summary>
		/// Picks one of two sound effects at random. The counter then grows by one per trigger
		/// until IsFull reports true, and the next trigger resets it and activates instead of
		/// growing it.
		/// </summary>
		private IEnumerator DoUpdateRoutine()
		{
			IAudioServiceProvider audioServiceProvider = AudioServiceProvider;
			audioServiceProvider.PlayEffect(Framework.Utility.GetRandomBoolean() ? "Chips/CollectorChip0" : "Chips/CollectorChip1");

			Int32Counter spaceCounter = SpaceCounter;


			if (spaceCounter.IsFull)
			{
				// The reset happens before activation starts, so the redraw inside
				// DoActivateRoutine shows the reset level.
				spaceCounter.Reset();
				yield return DoActivate();
			}
			else
			{
				spaceCounter.CurrentValue++;
				yield return DoIterate();
			}
		}
		
		/// <summary>
		/// Each Do* wrapper starts its routine as a Unity coroutine and returns the Coroutine,
		/// which callers can yield on to wait for it to finish.
		/// </summary>
		private YieldInstruction DoActivate()
		{
			return StartCoroutine(DoActivateRoutine());
		}

		private YieldInstruction DoChipReplace(Chip _chip)
		{
			return StartCoroutine(DoChipReplaceRoutine(_chip));
		}

		private YieldInstruction DoIterate()
		{
			return StartCoroutine(DoIterateRoutine());
		}

		private YieldInstruction DoUpdate()
		{
			return StartCoroutine(DoUpdateRoutine());
		}
	}
}
