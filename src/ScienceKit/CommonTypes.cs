/*
 * Declares enums for chart label orientation and position and curve style; horizontal orientation
 * variants use zero or negative values.
 */
namespace ScienceKit
{
	public enum LabelOrientation
	{
		Horizontal = 0,
		HorizontalCollMoveDown = -1,
		HorizontalCollMoveUp = -2,
		VerticalUp = 1,
		Slanted = 2
	}

	public enum LabelPosition
	{
		Centered = 0,
		Above = 1,
		Below = 2,
		Left = 3,
		Right = 4
	}

	public enum CurveStyle
	{
		Points = 0,
		Lines = 1,
		PointsAndLines = 2
	}	
}
