/*
 * Input document for a test run: it holds the base URL and token shared by all items, plus lists
 * of Request and Image items. Test sends each item in turn and collects the responses into a
 * ResultXml. Items run one after another, with every Request item before any Image item. Nothing
 * catches a failing request, so its exception ends the whole run.
 */
using System.Collections.Generic;

using VALDETEC.Toolkit.Xml;

namespace Toolkit.Android.Webtest
{
    public class InputXml:ToolkitConfigXml
	{
		private readonly List<RequestConfigItem> fRequestList;
		private readonly List<ImageConfigItem> fImageList;

		#region Token
		private string mToken;
		[XmlAttribute]
		public string Token
		{
			get
			{
				return mToken;
			}
			private set
			{
				mToken = value;
			}
		}
		#endregion
		
		#region BaseUrl
		private string mBaseUrl;
		[XmlAttribute]
		public string BaseUrl
		{
			get
			{
				return mBaseUrl;
			}
			private set
			{
				mBaseUrl = value;
			}
		}
		#endregion
		
		[ObjectXmlElement(IsMultiple=true,LocalName="Request",ObjectType=typeof(RequestConfigItem))]
        public List<RequestConfigItem> RequestList
        {
            get
            {
                return fRequestList;
            }
        }
		[ObjectXmlElement(IsMultiple=true,LocalName = "Image",ObjectType = typeof(ImageConfigItem))]
		public List<ImageConfigItem> ImageList
		{
			get
			{
				return fImageList;
			}
		}
		
		public InputXml()
		{
			fRequestList = new List<RequestConfigItem>();
			fImageList=new List<ImageConfigItem>();
		}
		
		/// <summary>
		/// Each result records the item's relative Url, not the full URL that was actually sent.
		/// </summary>
		private void AddItem(ResultXml xml, BaseConfigItem item)
		{
			string result = item.MakeRequest(BaseUrl, Token);
			var config = new ResultConfig()
			{
				Url = item.Url,
				Result = result
			};
			
			xml.ResultList.Add(config);
		}
		
		/// <summary>
		/// The returned document holds one entry per item, in the order the items were sent.
		/// </summary>
		public ResultXml Test()
		{
			var xml=new ResultXml();
			
			foreach(var item in RequestList)
				AddItem(xml,item);
			foreach(var item in ImageList)
				AddItem(xml,item);
			
			return xml;
		}
	}
}
