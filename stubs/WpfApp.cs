// Stands in for the VALDETEC Toolkit library (VALDETEC.Toolkit.WpfApp), which no registry serves.
using System;

namespace VALDETEC.Toolkit.WpfApp
{
	public enum WpfFilePathPosition { UNIQUE_SETTING }

	public enum WpfCtrlType { FILE_PATH, TEXTBOX }

	public class WpfCtrlAttribute : Attribute
	{
		public WpfCtrlAttribute(WpfCtrlType type, int width)
		{
		}
	}
}
