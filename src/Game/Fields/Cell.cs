namespace Game.Fields
{
	/// <summary>
	/// One square of a SquareField at column X and row Y.
	/// </summary>
	public sealed class Cell
	{
		#region Fields

		private readonly SquareField m_field;

		private readonly int m_x;

		private readonly int m_y;

		#endregion

		#region Constructors

		public Cell(SquareField _field, int _x, int _y)
		{
			m_field = _field;
			m_x = _x;
			m_y = _y;
		}

		#endregion

		#region Properties

		public SquareField Field
		{
			get { return m_field; }
		}

		public int X
		{
			get { return m_x; }
		}

		public int Y
		{
			get { return m_y; }
		}

		#endregion
	}
}
