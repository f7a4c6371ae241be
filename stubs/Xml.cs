// Stands in for the VALDETEC Toolkit library (VALDETEC.Toolkit.Xml), which no registry serves.
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using VALDETEC.Toolkit.Sys;

namespace VALDETEC.Toolkit.Xml
{
	public class XmlAttributeAttribute : Attribute
	{
		public object DefaultValue { get; set; }
	}

	public class XmlElementAttribute : Attribute
	{
	}

	public class ObjectXmlElementAttribute : Attribute
	{
		public bool IsMultiple { get; set; }
		public string LocalName { get; set; }
		public Type ObjectType { get; set; }
	}

	public class ToolkitConfigXml
	{
		public void LoadFromFile(string fileName)
		{
			using (XmlReader reader = XmlUtil.GetXmlReader(fileName))
			{
				XmlUtil.ReadCompleteXml(reader, ToolkitConst.ROOT_NODE, this);
			}
		}

		public void SaveToStringBuilder(StringBuilder sb)
		{
			using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
			{
				XmlUtil.WriteXml(writer, this);
			}
		}
	}

	public static class XmlUtil
	{
		public static XmlReader GetXmlReader(string fileName)
		{
			return XmlReader.Create(fileName);
		}

		public static void ReadCompleteXml(XmlReader reader, string rootNode, object obj)
		{
			XElement root = XElement.Load(reader);
			if (root.Name.LocalName != rootNode)
				throw new XmlException("The root element is " + root.Name + ", not " + rootNode);
			ReadObject(root, obj);
		}

		public static void WriteXml(XmlWriter writer, object obj)
		{
			WriteObject(new XElement(ToolkitConst.ROOT_NODE), obj).WriteTo(writer);
		}

		private static void ReadObject(XElement element, object obj)
		{
			foreach (PropertyInfo property in obj.GetType().GetProperties())
			{
				var attribute = property.GetCustomAttribute<XmlAttributeAttribute>();
				var list = property.GetCustomAttribute<ObjectXmlElementAttribute>();
				if (attribute != null)
				{
					string text = (string)element.Attribute(property.Name);
					Type type = property.PropertyType;
					if (text != null)
						property.SetValue(obj, type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type));
					else if (attribute.DefaultValue != null)
						property.SetValue(obj, attribute.DefaultValue);
				}
				else if (property.IsDefined(typeof(XmlElementAttribute)))
					property.SetValue(obj, (string)element.Element(property.Name));
				else if (list != null)
				{
					foreach (XElement child in element.Elements(list.LocalName))
					{
						object item = Activator.CreateInstance(list.ObjectType);
						ReadObject(child, item);
						((IList)property.GetValue(obj)).Add(item);
					}
				}
			}
		}

		private static XElement WriteObject(XElement element, object obj)
		{
			foreach (PropertyInfo property in obj.GetType().GetProperties())
			{
				object value = property.GetValue(obj);
				var list = property.GetCustomAttribute<ObjectXmlElementAttribute>();
				if (value == null)
					continue;
				if (property.IsDefined(typeof(XmlAttributeAttribute)))
					element.Add(new XAttribute(property.Name, value));
				else if (property.IsDefined(typeof(XmlElementAttribute)))
					element.Add(new XElement(property.Name, value));
				else if (list != null)
				{
					foreach (object item in (IEnumerable)value)
						element.Add(WriteObject(new XElement(list.LocalName), item));
				}
			}
			return element;
		}
	}
}
