/*
 * Test item whose request body is the raw bytes of the file named in the ImageFile element. The
 * file is read again on each request, and the item keeps the inherited POST method.
 */
using System.IO;

using VALDETEC.Toolkit.Xml;

namespace Toolkit.Android.Webtest
{
    public class ImageConfigItem:BaseConfigItem
	{
		#region mImageFile
		private string mImageFile;
		[XmlElement]
		public string ImageFile
		{
			get
			{
				return mImageFile;
			}
			protected set
			{
				mImageFile = value;
			}
		}
		#endregion

		public override byte[] CreatePostData()
		{
			return File.ReadAllBytes(ImageFile);
		}
	}
}
