/*
 * Bindable state of the test tool: the path of the input XML and the text of the last result, with
 * change notification for the UI. WebTest loads the input file, sends every request in it and
 * stores the result XML as a string. SaveToFile and LoadFromFile persist these values to a fixed
 * file in the settings folder.
 */
using System.ComponentModel;
using System.IO;
using System.Xml;

using VALDETEC.Toolkit.Data;
using VALDETEC.Toolkit.WpfApp;
using VALDETEC.Toolkit.Sys;
using VALDETEC.Toolkit.Utility;
using VALDETEC.Toolkit.Xml;

namespace Toolkit.Android.Webtest
{	
	class WebtestData : NotifyPropertyObject
	{
		#region fInputFile

		string fInputFile;
		[XmlAttribute]
		[Description("输入文件")]
		[FieldLayout(FieldLayout.STACK)]
		[WpfCtrl(WpfCtrlType.FILE_PATH, 200)]
		[FieldDisplay(Hint="Web返回的结果",ReadOnly=true)]
		public string InputFile
		{
		    get
		    {
				return fInputFile;
			}
			// Setting the same value returns early, so no change notification is raised.
			set
			{
				if (fInputFile == value)
					return;

				fInputFile = value;
				OnPropertyChanged("InputFile");
			}
		}
		#endregion
		#region fResultFile

		string fResultFile;
		[Description("结果")]
		[FieldLayout(FieldLayout.STACK)]
		[WpfCtrl(WpfCtrlType.TEXTBOX, 300)]
		[FieldDisplay(Hint = "输出结果", ReadOnly = true)]
		public string ResultFile
		{
			get
			{
				return fResultFile;
			}
			set
			{
				if (fResultFile == value)
					return;

				fResultFile = value;
				OnPropertyChanged("ResultFile");
			}
		}
		#endregion

		private static readonly string SAVE_PATH = ModuleUtil.GetFilePath(@"SuiteSetting\android.webtest.xml", WpfFilePathPosition.UNIQUE_SETTING);

		/// <summary>
		/// Any exception from loading or sending propagates out of this method and leaves
		/// ResultFile unchanged.
		/// </summary>
		public void WebTest()
		{
			var xml = new InputXml();
			xml.LoadFromFile(fInputFile);
			
			ResultXml result=xml.Test();
			
			var sb=new System.Text.StringBuilder();
			result.SaveToStringBuilder(sb);
			ResultFile=sb.ToString();
		}
		
		public void SaveToFile()
		{
			FileUtil.ConfirmPath(Path.GetDirectoryName(SAVE_PATH));
			using (XmlWriter writer = XmlWriter.Create(SAVE_PATH))
			{
				XmlUtil.WriteXml(writer, this);
			}
		}
		/// <summary>
		/// A missing settings file is not an error; the current values stay as they are.
		/// </summary>
		public void LoadFromFile()
		{
			if (File.Exists(SAVE_PATH))
			{
				using (XmlReader reader = XmlUtil.GetXmlReader(SAVE_PATH))
				{
					XmlUtil.ReadCompleteXml(reader, ToolkitConst.ROOT_NODE, this);
				}
			}
		}
	}
}
