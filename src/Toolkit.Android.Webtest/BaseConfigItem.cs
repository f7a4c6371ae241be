/*
 * Describes one HTTP test request loaded from XML and sends it. MakeRequest builds the full URL
 * from a base URL, the item's Url and an optional token. It takes the HTTP method and body from
 * the subclass and passes them to TestWebSite, which returns the response body as text. Subclasses
 * supply the body through CreatePostData and may override HttpMethod, which defaults to POST.
 */
using System.IO;
using System.Net;
using System.IO.Compression;
using System.Text;

using VALDETEC.Toolkit.Data;
using VALDETEC.Toolkit.WpfApp;
using VALDETEC.Toolkit.Sys;
using VALDETEC.Toolkit.Utility;
using VALDETEC.Toolkit.Xml;

namespace Toolkit.Android.Webtest
{
    public abstract class BaseConfigItem
	{
		#region mUseToken
		private bool mUseToken;
		[XmlAttribute(DefaultValue = true)]
		public bool UseToken
		{
			get
			{
				return mUseToken;
			}
			protected set
			{
				mUseToken = value;
			}
		}
		#endregion
		
		#region mUrl
		private string mUrl;
		[XmlAttribute]
		public string Url
		{
			get
			{
				return mUrl;
			}
			protected set
			{
				mUrl = value;
			}
		}
		#endregion
		
		#region mGZipOutput
		private bool mGZipOutput;
		///<summary>
		///网页输出是否被压缩了
		///</summary>
		[XmlAttribute]
		public bool GZipOutput
		{
			get
			{
				return mGZipOutput;
			}
			protected set
			{
				mGZipOutput = value;
			}
		}
		#endregion
		
		public abstract byte[] CreatePostData();
		
		public virtual RequestMethod HttpMethod
		{
			get
			{
				return RequestMethod.POST;
			}
		}
		public string MakeRequest(string baseUrl,string token)
		{
			StringBuilder url=new StringBuilder(baseUrl);
			url.Append(Url);
			if(UseToken)
				url.Append("&Token=").Append(token);
			
			return TestWebSite(url.ToString(),HttpMethod,GZipOutput,CreatePostData());
		}

		/// <summary>
		/// The body is written only for POST, with a form-urlencoded content type; for GET postData
		/// is ignored. The response is read whole as text, through a GZip decompressor when
		/// gzipOutput is set. An error status or network failure throws out of GetResponse.
		/// </summary>
		private static string TestWebSite(string url,RequestMethod method, bool gzipOutput,byte[] postData)
		{
			WebRequest request = WebRequest.Create(url);
			request.Method = method.ToString();
			
			if(method==RequestMethod.POST)
			{
				request.ContentType ="application/x-www-form-urlencoded";
				request.ContentLength=postData.Length;
				using(Stream newStream=request.GetRequestStream())    // post数据
				{
					newStream.Write(postData, 0, postData.Length);
				}
			}
			WebResponse response = request.GetResponse();
			using (Stream stream = response.GetResponseStream())
			{
				if (gzipOutput)
				{
					using (GZipStream zip = new GZipStream(stream, CompressionMode.Decompress))
					{
						using (StreamReader reader = new StreamReader(zip))
							return reader.ReadToEnd();
					}
				}
				else
				{
					using (StreamReader reader = new StreamReader(stream))
						return reader.ReadToEnd();
				}
			}
		}
		
		protected BaseConfigItem()
		{
		}
		
	}
}
