/*
 * Event data that carries two integers, an X and a Y coordinate index, set by the constructor.
 */
using System;
using System.Windows.Forms;

namespace evtalio
{
	public class MarkerMovedEventArgs : EventArgs
	{
		public int XCoordIndex = 0;
		public int YCoordIndex = 0;

		/// <summary>
		/// Both fields stay public and writable after construction, so any code holding the object
		/// can change them.
		/// </summary>
		public MarkerMovedEventArgs(int XCoordIndex, int YCoordIndex)
		{
			this.XCoordIndex = XCoordIndex;
			this.YCoordIndex = YCoordIndex;
		}
	}


}
