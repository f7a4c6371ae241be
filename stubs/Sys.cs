// Stands in for the VALDETEC Toolkit library (VALDETEC.Toolkit.Sys), which no registry serves.
namespace VALDETEC.Toolkit.Sys
{
	public static class ToolkitConst
	{
		public const string ROOT_NODE = "Toolkit";
	}
}
