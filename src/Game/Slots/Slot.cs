using Framework.Types;

using Game.Chips;
using Game.Fields;

namespace Game.Slots
{
	/// <summary>
	/// The place in a cell where a chip stands; it can be locked while a chip is being moved in
	/// or out of it.
	/// </summary>
	public sealed class Slot : ILockable
	{
		#region Fields

		private readonly Cell m_cell;

		private Chip m_chip;

		private int m_lockCount;

		#endregion

		#region Constructors

		public Slot(Cell _cell)
		{
			m_cell = _cell;
		}

		#endregion

		#region Properties

		public Cell Cell
		{
			get { return m_cell; }
		}

		/// <summary>
		/// The chip standing in the slot; null when it is empty.
		/// </summary>
		public Chip Chip
		{
			get { return m_chip; }
			set { m_chip = value; }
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
	}
}
