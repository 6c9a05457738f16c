/*
 * Maps a number to a colour on one of three scales. Values at or below Minimum give black and
 * values at or above Maximum give white; values between follow the AllColors ramp, a
 * blue-green-red ramp or grey. Calc stores the channels in fields that GetColor and GetColorAsInt
 * read right after it, while GetColorAsIntOverlay reuses whatever the last Calc left there and
 * blends it toward white by a second value. The range setters keep each minimum below its maximum.
 */
using System;
using System.Drawing;

namespace evtalio
{
	/// <summary>
	/// Summary description for ColorScale.
	/// </summary>
	internal class ColorScale
	{
		#region Attributes

		ColorScaleType type;
		double          minimum = 0;
		double          maximum = 1;
		double          interval = 1;
		
		double          minimumOverlay = 0;
		double          maximumOverlay = 1;
		double          intervalOverlay = 1;

		/// <summary>
		/// Channels from 0 to 255 left by the last Calc. c and f hold the AllColors segment
		/// position and its fractional part.
		/// </summary>
		double          red;
		double          green;
		double          blue;
		double          c;
		double          f;

		#endregion

		#region Constructor
		public ColorScale()
		{}
		#endregion

		#region Properties

		public ColorScaleType Type 
		{
			set 
			{
				type = value;
			}
			get
			{
				return type;
			}
		}

		/// <summary>
		/// If the new minimum is not below the maximum, the maximum moves to minimum + 1, e.g.
		/// Minimum 5 with a maximum of 1 gives the range 5 to 6.
		/// </summary>
		public double Minimum 
		{
			set
			{
				minimum = value;
				if (minimum >= maximum)
				{
					maximum = minimum + 1;
				}
				interval = maximum - minimum;
			}
			get 
			{
				return minimum;
			}
		}

		/// <summary>
		/// Mirror rule: the minimum moves to maximum - 1 when needed.
		/// </summary>
		public double Maximum 
		{
			set
			{
				maximum = value;
				if (minimum >= maximum)
				{
					minimum = maximum - 1;
				}
				interval = maximum - minimum;
			}
			get 
			{
				return maximum;
			}
		}

		public double MinimumOverlay 
		{
			set
			{
				minimumOverlay = value;
				if (minimumOverlay >= maximumOverlay)
				{
					maximumOverlay = minimumOverlay + 1;
				}
				intervalOverlay = maximumOverlay - minimumOverlay;
			}
			get 
			{
				return minimumOverlay;
			}
		}

		public double MaximumOverlay 
		{
			set
			{
				maximumOverlay = value;
				if (minimumOverlay >= maximumOverlay)
				{
					minimumOverlay = maximumOverlay - 1;
				}
				intervalOverlay = maximumOverlay - minimumOverlay;
			}
			get 
			{
				return maximumOverlay;
			}
		}

		#endregion

		private const int Opaque = unchecked((int)0xFF000000);

		public int GetColorAsInt(double value)
		{
			Calc(value);
			// Packs the channels as 0xFFRRGGBB after rounding each one, e.g. red 255, green 128,
			// blue 0 gives 0xFFFF8000. The opaque alpha byte keeps the pixel visible where the
			// bitmap's 32bppRgb data is read with alpha (Mono's libgdiplus).
			return Opaque + (int)(blue+0.5) + 256 * (int)(green+0.5) + 65536 * (int)(red+0.5);
		}

		/// <summary>
		/// Maps the overlay value to 0..127.5 and mixes each channel toward white as channel * (256
		/// - val) / 256 + val. E.g. at the overlay maximum the factor is about 0.5, so black
		/// becomes grey 127.
		/// </summary>
		public int GetColorAsIntOverlay(double value)
		{
			double      tr;
			double      tg;
			double      tb;

			double val;

			if (value <= minimumOverlay)
			{
				val = 0;
			}
			else if (value >= maximumOverlay)
			{
				val = 255.0;
			}
			else
			{
				val = (value - minimumOverlay) / intervalOverlay * 255.0;
			}
			val *= 0.5;
			double s = (double)(256.0-val)/256.0;

			tr = (red+0.5) * s + val;
			tg = (green+0.5) * s + val;
			tb = (blue+0.5) * s + val;

			return Opaque + (int)tb + 256 * (int)tg + 65536 * (int)tr;
		}

		public Color GetColor(double value)
		{
			Calc(value);
			return Color.FromArgb((int)(red+0.5), (int)(green+0.5), (int)(blue+0.5));
		}

		public void Calc(double value)
		{
			int val;

			if (value <= minimum)
			{
				red = 0;
				green = 0;
				blue = 0;
				return;
			}
			else if (value >= maximum)
			{
				red = 255;
				green = 255;
				blue = 255;
				return;
			}
			else
			{
				switch (type)
				{
					// Five segments of the range: black to blue, blue to green, green to yellow,
					// yellow to red and red to white. E.g. the middle gives c 2.5 and f 0.5, so
					// red 127.5, green 227.5 and blue 0.
					case ColorScaleType.AllColors:
						c = (value - minimum) / interval * 5;
						f = c % 1.0;

						switch ((int)c)
						{
							case 5:
								red = 255;
								green = 255;
								blue = 255;
								break;
							case 4:
								red = 255;
								green = f * 255;
								blue = f * 255;
								break;
							case 3:
								red = 255;
								green = 255 - f * 255;
								blue = 0;
								break;
							case 2:
								red = f * 255;
								green = 200 + f * 55;
								blue = 0;
								break;
							case 1:
								red = 0;
								green = f * 200;
								blue = 255 - f * 255;
								break;
							default:
								red = 0;
								green = 0;
								blue = f * 255;
								break;
						}
						break;
					case ColorScaleType.BlueGreenRed:
						// val runs from 0 to 510. The lower half fades blue into green and the
						// upper half green into red, e.g. the middle (val 255) is pure green.
						val = (int)((value - minimum) / interval * 255 * 2);
						if (val < 256)
						{
							red = 0;
							green = val;
							blue = 255 - val;
						}
						else
						{
							red = val - 255;
							green = 255*2-val;
							blue = 0;
						}
						break;
					default:
						// Grey ramp with all three channels equal.
						red = (value - minimum) / interval * 255;
						green = red;
						blue = red;
						break;
				}
			}
		}
	}
}
