/*
 * Lists input file types; unknown is zero, the default value.
 */
namespace evtalio
{
	public enum InputFileType { unknown, nn3, nnp, nnn, nn3kw, nn3db, nnpdb }
}
