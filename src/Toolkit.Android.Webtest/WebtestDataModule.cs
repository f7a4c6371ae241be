/*
 * Module that hosts the web test tool: it loads saved settings when constructed and saves them
 * again on Dispose. It exposes one test command that runs WebtestData.WebTest, enabled only while
 * an input file path is set.
 */
using System;

using VALDETEC.Toolkit.Data;
using VALDETEC.Toolkit.Sys;
using VALDETEC.Toolkit.Utility;

namespace Toolkit.Android.Webtest
{
	[DataModule("Android.WebTest", 
		Author = "VALDETEC", CreateDate = "2013-06-08",
		Description = "生成备份C#工程的nant文件的工具")]
	[ObjectContent("Android.WebTest", typeof(WebtestData))]
	[DataModuleCommand(CloseGesture="Alt+D")]
	class WebtestDataModule : BaseActionDataModule, IDisposable
	{
		internal const string REG_NAME = "Android.WebTest";
		
		#region ctor and Dispose
		private readonly WebtestData fWebtestData;
		
		public WebtestDataModule()
		{
			fWebtestData=new WebtestData();
			fWebtestData.LoadFromFile();
		}
		/// <summary>
		/// This is the only place settings are saved, so values edited in the UI are not written if
		/// the module is never disposed.
		/// </summary>
		public void Dispose()
		{
			fWebtestData.SaveToFile();
		}
		#endregion
		
		[DataModuleData]
		public WebtestData WebtestData
		{
			get
			{
				return fWebtestData;
			}
		}
		
		[ActionCommand("测试", Message = "测试成功",IconName="Images/png/006保存.png")]
		private void DoWebTest()
		{
			fWebtestData.WebTest();
		}

		[Action]
		private bool CanDoWebTest()
		{
			return StringUtil.IsNotEmpty(fWebtestData.InputFile);
		}
	}
}
