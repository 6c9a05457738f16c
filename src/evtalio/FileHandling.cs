/*
 * Declares the delegate signatures for the program's events and enums for text file kind, number
 * precision and input value type. The row handlers take no arguments, marker moves carry
 * MarkerMovedEventArgs, folder-node opening carries TreeViewEventArgs from System.Windows.Forms,
 * and the rest use plain EventArgs.
 */
using System;
using System.Windows.Forms;

namespace evtalio
{
	public delegate void CurrentRowChangedEventHandler();

	public delegate void RowCountChangedEventHandler();
		
	public delegate void SelectedFileChangedEventHandler(object sender, EventArgs e);

	public delegate void FileNameChangedEventHandler(object sender, EventArgs e);

	public delegate void SelectedFolderChangedEventHandler(object sender, EventArgs e);

	public delegate void SwitchToGraphEventHandler(object sender, EventArgs e);

	public delegate void ExecuterFinishedEventHandler(object sender, EventArgs e);

	public delegate void MarkerMovedEventHandler(object sender, MarkerMovedEventArgs e);

	public delegate void OpenFolderNodeEventHandler(object sender, TreeViewEventArgs e);

	public enum TextFileType { Unknown, TextFile, InputFile, LogFile, DataFile, Binary, Error }

	public enum NumberFormat { Float, Double }


	public enum InputFileValueType { String, Integer, Float }
}
