// Stands in for the VALDETEC Toolkit library (VALDETEC.Toolkit.Data), which no registry serves.
using System;
using System.ComponentModel;

namespace VALDETEC.Toolkit.Data
{
	public enum FieldLayout { STACK }

	public class NotifyPropertyObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public abstract class BaseActionDataModule
	{
	}

	public class DataModuleAttribute : Attribute
	{
		public string Name { get; private set; }
		public string Author { get; set; }
		public string CreateDate { get; set; }
		public string Description { get; set; }

		public DataModuleAttribute(string name)
		{
			Name = name;
		}
	}

	public class ObjectContentAttribute : Attribute
	{
		public ObjectContentAttribute(string name, Type type)
		{
		}
	}

	public class DataModuleCommandAttribute : Attribute
	{
		public string CloseGesture { get; set; }
	}

	public class DataModuleDataAttribute : Attribute
	{
	}

	public class ActionCommandAttribute : Attribute
	{
		public string Message { get; set; }
		public string IconName { get; set; }

		public ActionCommandAttribute(string text)
		{
		}
	}

	public class ActionAttribute : Attribute
	{
	}

	public class FieldLayoutAttribute : Attribute
	{
		public FieldLayoutAttribute(FieldLayout layout)
		{
		}
	}

	public class FieldDisplayAttribute : Attribute
	{
		public string Hint { get; set; }
		public bool ReadOnly { get; set; }
	}
}
