using System.Collections;

using UnityEngine;

using Framework.Types;

using Game.Fields;
using Game.Slots;

namespace Game.Chips
{
	/// <summary>
	/// A chip on the field: its colour, the slot it stands in, a nested lock, and the animations
	/// the special chips play.
	/// </summary>
	public abstract class Chip : Entity, ILockable
	{
		#region Fields

		[SerializeField]
		private EColor m_color;

		private Slot m_slot;

		private int m_lockCount;

		#endregion

		#region Properties

		public EColor Color
		{
			get { return m_color; }
		}

		/// <summary>
		/// The slot the chip stands in; null while it stands in none.
		/// </summary>
		public Slot Slot
		{
			get { return m_slot; }
			set { m_slot = value; }
		}

		/// <summary>
		/// The field of the chip's slot.
		/// </summary>
		public Field Field
		{
			get
			{
				Slot slot = Slot;
				Cell cell = slot.Cell;
				return cell.Field;
			}
		}

		#endregion

		#region ILockable Implementation

		bool ILockable.IsLocked
		{
			get { return m_lockCount > 0; }
		}

		void ILockable.Lock()
		{
			m_lockCount++;
		}

		void ILockable.Unlock()
		{
			m_lockCount--;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Moves the chip from _position0 to _position1 in _duration seconds along an arc (a
		/// quadratic Bezier curve) whose bend point lies _ratio0 of the way along and is pushed
		/// sideways by _ratio1 of the distance; it ends exactly at _position1.
		/// </summary>
		public Coroutine DoAnimationMoveSkew(Vector3 _position0, Vector3 _position1, float _ratio0, float _ratio1, float _duration)
		{
			return StartCoroutine(DoAnimationMoveSkewRoutine(_position0, _position1, _ratio0, _ratio1, _duration));
		}

		/// <summary>
		/// Squashes the chip's local scale to half and brings it back in _duration seconds; it ends
		/// exactly at the scale it started from.
		/// </summary>
		public Coroutine DoAnimationCrumple(float _duration)
		{
			return StartCoroutine(DoAnimationCrumpleRoutine(_duration));
		}

		private IEnumerator DoAnimationMoveSkewRoutine(Vector3 _position0, Vector3 _position1, float _ratio0, float _ratio1, float _duration)
		{
			Transform chipTransform = Transform;

			Vector3 movement = _position1 - _position0;
			float movementMagnitude = movement.magnitude;

			// The side is square to the movement in the XY plane; a zero movement has none.
			Vector3 side = Vector3.Cross(movement, Vector3.forward);
			float sideMagnitude = side.magnitude;
			if (sideMagnitude > 0f)
			{
				side = side * (movementMagnitude * _ratio1 / sideMagnitude);
			}

			Vector3 bendPosition = _position0 + movement * _ratio0 + side;

			float time = 0f;
			while (time < _duration)
			{
				float t = time / _duration;
				float u = 1f - t;
				chipTransform.position = _position0 * (u * u) + bendPosition * (2f * u * t) + _position1 * (t * t);
				yield return null;
				time += Time.deltaTime;
			}

			chipTransform.position = _position1;
		}

		private IEnumerator DoAnimationCrumpleRoutine(float _duration)
		{
			Transform chipTransform = Transform;
			Vector3 scale = chipTransform.localScale;

			float time = 0f;
			while (time < _duration)
			{
				float t = time / _duration;
				chipTransform.localScale = scale * (t < 0.5f ? 1f - t : t);
				yield return null;
				time += Time.deltaTime;
			}

			chipTransform.localScale = scale;
		}

		#endregion
	}
}
