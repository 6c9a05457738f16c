/*
 * Draws a diagram onto a caller-owned Graphics: Start(Graphics) sizes the area from its clip
 * bounds, clears stored labels and rebuilds the coordinate transform, and Finish releases nothing.
 */
using System;
using System.Drawing;

namespace ScienceKit
{
	/// <summary>
	/// Summary description for DiagramControlGraphic.
	/// </summary>
	public class DiagramControlGraphic : DiagramControl
	{
		public override void Start()
		{
			throw new NotSupportedException();
		}

		public void Start(System.Drawing.Graphics graphics)
		{
			bmWidth  = (int)graphics.ClipBounds.Width;
			bmHeight = (int)graphics.ClipBounds.Height;

			gr = graphics;

			labelsCount = 0;

			SetCoordTransformation();
		}

		public override void Finish()
		{}
	}
}
