/*
 * Output document for a test run: ResultXml holds a list of Result elements. Each ResultConfig
 * pairs a request's relative Url with the response text it returned.
 */
using System.Collections.Generic;

using VALDETEC.Toolkit.Xml;

namespace Toolkit.Android.Webtest
{
    public class ResultXml:ToolkitConfigXml
	{
		private readonly List<ResultConfig> fList;
		
		[ObjectXmlElement(IsMultiple=true,LocalName="Result",ObjectType=typeof(ResultConfig))]
		public List<ResultConfig> ResultList
		{
			get
			{
				return fList;
			}
		}

		/// <summary>
		/// The list is created once and exposed only through a getter, so callers add to it in
		/// place.
		/// </summary>
		public ResultXml()
		{
			fList = new List<ResultConfig>();
		}
	}
	
	public class ResultConfig
	{
		#region Url
		private string mUrl;
		[XmlElement]
		public string Url
		{
			get
			{
				return mUrl;
			}
			set
			{
				mUrl = value;
			}
		}
		#endregion
		
		#region Result
		private string mResult;
		[XmlElement]
		public string Result
		{
			get
			{
				return mResult;
			}
			set
			{
				mResult = value;
			}
		}
		#endregion
	}
}
