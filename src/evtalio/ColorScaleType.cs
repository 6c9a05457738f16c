/*
 * Lists color scales: all colors, blue-green-red and grey scale.
 */
namespace evtalio
{
	public enum ColorScaleType { AllColors, BlueGreenRed, GreyScale }
}
