using System;

namespace SurveyToGo.ControlLib.Pocket
{
	[Flags]
		public enum Corners 
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		/// <summary>
		/// All is the four corner bits combined: 1 | 2 | 4 | 8.
		/// </summary>
		All = 15
	}

	/// <summary>
	/// Enumeration type containing modified content alignment values.
	/// </summary>
	public enum MyContentAlignment
	{
		/// <summary>
		/// Content is vertically aligned at the top, and horizontally aligned on the left.
		/// </summary>
		TopLeft = 1,
		/// <summary>
		/// Content is vertically aligned at the top, and horizontally aligned at the center.
		/// </summary>
		TopCenter = 2,
		/// <summary>
		/// Content is vertically aligned at the top, and horizontally aligned on the right.
		/// </summary>
		TopRight = 4,
		/// <summary>
		/// Content is vertically aligned in the middle, and horizontally aligned on the left.
		/// </summary>
		MiddleLeft = 16,
		/// <summary>
		/// Content is vertically aligned in the middle, and horizontally aligned at the center.
		/// </summary>
		MiddleCenter = 32,
		/// <summary>
		/// Content is vertically aligned in the middle, and horizontally aligned on the right.
		/// </summary>
		MiddleRight = 64,
		/// <summary>
		/// Content is vertically aligned at the bottom, and horizontally aligned on the left.
		/// </summary>
		BottomLeft = 256,
		/// <summary>
		/// Content is vertically aligned at the bottom, and horizontally aligned at the center.
		/// </summary>
		BottomCenter = 512,
		/// <summary>
		/// Content is vertically aligned at the bottom, and horizontally aligned on the right.
		/// </summary>
		BottomRight = 1024
	}

	public enum eSPNumEditType
	{
		Currency,
		Decimal,
		Single,
		Double,
		SmallInteger,
		Integer,
		LargeInteger
	};
}
