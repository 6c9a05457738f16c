/*
 * Lists display modes: none, one 1D, one 2D and three 3D variants.
 */
namespace evtalio
{
	public enum DisplayType { none, xv1D, xy2D, xy3D, xz3D, yz3D }
}
