using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Game.Chips;
using Game.Effects;
using Game.Services;
using Game.Slots;
using Game.Types;

namespace Game.Fields
{
	/// <summary>
	/// A field of Width x Height cells, each with its slot, the cell (x, y) standing at the local
	/// position (x, y). Chips are put into slots, found, replaced and destroyed here.
	/// </summary>
	public sealed class SquareField : Field
	{
		#region Fields

		[SerializeField]
		private int m_width;

		[SerializeField]
		private int m_height;

		[SerializeField]
		private string m_smokeEffectAssetId;

		private Slot[] m_slots;

		#endregion

		#region Properties

		public int Width
		{
			get { return m_width; }
		}

		public int Height
		{
			get { return m_height; }
		}

		private string SmokeEffectAssetId
		{
			get { return m_smokeEffectAssetId; }
		}

		#endregion

		#region MonoBehaviour

		/// <summary>
		/// Makes the cells and their slots row by row, from the serialized size.
		/// </summary>
		private void Awake()
		{
			int width = Width;
			int height = Height;

			m_slots = new Slot[width * height];

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					m_slots[y * width + x] = new Slot(new Cell(this, x, y));
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The slot of the cell (_x, _y), or null outside the field.
		/// </summary>
		public Slot GetSlot(int _x, int _y)
		{
			int width = Width;
			int height = Height;
			if (_x < 0 || _x >= width || _y < 0 || _y >= height)
			{
				return null;
			}

			return m_slots[_y * width + _x];
		}

		/// <summary>
		/// Puts _chip into _slot: the chip is parented to the field and placed at the slot's cell.
		/// </summary>
		public void SetChip(Slot _slot, Chip _chip)
		{
			_slot.Chip = _chip;
			_chip.Slot = _slot;

			Cell cell = _slot.Cell;
			Transform chipTransform = _chip.Transform;
			chipTransform.SetParent(transform, false);
			chipTransform.localPosition = new Vector3(cell.X, cell.Y, 0f);
		}

		/// <summary>
		/// Adds to _list each chip on the field that passes _predicate, row by row; true when any
		/// did.
		/// </summary>
		public bool FillEntityList(IList<Chip> _list, Predicate<Chip> _predicate)
		{
			bool isAnyAdded = false;

			Slot[] slots = m_slots;
			int n = slots.Length;
			for (int i = 0; i < n; i++)
			{
				Slot slot = slots[i];
				Chip chip = slot.Chip;
				if (chip != null && _predicate(chip))
				{
					_list.Add(chip);
					isAnyAdded = true;
				}
			}

			return isAnyAdded;
		}

		/// <summary>
		/// _chip1 takes _chip0's slot and place, and _chip0 is destroyed through the content
		/// service. A replace is not a destroy: no IChipDestroyHandler event is raised.
		/// </summary>
		public YieldInstruction DoChipReplace(Chip _chip0, Chip _chip1, EChipReplaceType _chipReplaceType)
		{
			return StartCoroutine(DoChipReplaceRoutine(_chip0, _chip1));
		}

		/// <summary>
		/// An Effect made from the smoke asset, standing at _position.
		/// </summary>
		public Effect CreateSmokeEffect(Vector3 _position)
		{
			IContentServiceProvider contentServiceProvider = ContentServiceProvider;
			string smokeEffectAssetId = SmokeEffectAssetId;
			Effect effect = contentServiceProvider.Create<Effect>(smokeEffectAssetId, true);

			Transform effectTransform = effect.Transform;
			effectTransform.position = _position;
			return effect;
		}

		/// <summary>
		/// The old chip is destroyed at once, so it stops listening to events as soon as it has
		/// left its slot.
		/// </summary>
		private IEnumerator DoChipReplaceRoutine(Chip _chip0, Chip _chip1)
		{
			Slot slot = _chip0.Slot;
			_chip0.Slot = null;
			SetChip(slot, _chip1);

			IContentServiceProvider contentServiceProvider = ContentServiceProvider;
			contentServiceProvider.Destroy(_chip0, true);
			yield break;
		}

		#endregion
	}
}
