/*
 * Test item with a text body whose HTTP method comes from the Method attribute, defaulting to
 * POST. Its body is the PostData element encoded as UTF-8.
 */
using System.Text;

using VALDETEC.Toolkit.Xml;

namespace Toolkit.Android.Webtest
{
	public enum RequestMethod { GET, POST }

    public class RequestConfigItem:BaseConfigItem
    {
    	#region Method
    	private RequestMethod mMethod;
    	[XmlAttribute(DefaultValue=RequestMethod.POST)]
    	public RequestMethod Method
    	{
    		get
    		{
    			return mMethod;
    		}
    		private set
    		{
    			mMethod = value;
    		}
    	}
    	#endregion
    	
    	#region PostData
    	private string mPostData;
    	[XmlElement]
    	public string PostData
    	{
    		get
    		{
    			return mPostData;
    		}
    		private set
    		{
    			mPostData = value;
    		}
    	}
    	#endregion
    	
    	public override RequestMethod HttpMethod
    	{
    		get
    		{
    			return Method;
    		}
    	}

    	/// <summary>
    	/// GET yields an empty array, which TestWebSite never writes. POST with no PostData sends
    	/// an empty body instead of failing on null.
    	/// </summary>
    	public override byte[] CreatePostData()
		{
			switch(Method)
			{
				case RequestMethod.GET:
					break;
				case RequestMethod.POST:
					return Encoding.UTF8.GetBytes(PostData ?? string.Empty);
			}
			return new byte[0];
		}
    }
}
