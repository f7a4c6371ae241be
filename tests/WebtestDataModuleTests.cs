/*
 * Tests WebtestDataModule from outside. Run calls its private methods by reflection, and the input
 * is written to temporary files. Serve starts a loopback HTTP server that echoes each request, so
 * expected results can be read straight from the method, path and body the module sent. The cases
 * cover the result file, InputFile surviving into a new instance, the CanDoWebTest gate, and
 * failure on an HTTP error.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

using Xunit;

namespace Toolkit.Android.Webtest.Tests
{
	public class WebtestDataModuleTests
	{
		private static object Run(WebtestDataModule module, string methodName)
		{
			// Invoke wraps any exception the method throws in a TargetInvocationException, which
			// the error test unwraps.
			return typeof(WebtestDataModule).GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
		}

		private static string WriteFile(string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			return path;
		}

		// Answers each request with its method, path and body, gzipped where the path asks for it, 404 for /missing.
		private static HttpListener Serve(out string baseUrl)
		{
			// Port 0 lets the system pick a free port, and the TcpListener is stopped at once so
			// the HttpListener can take that port.
			var tcp = new TcpListener(IPAddress.Loopback, 0);
			tcp.Start();
			baseUrl = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/";
			tcp.Stop();
			var listener = new HttpListener();
			listener.Prefixes.Add(baseUrl);
			listener.Start();
			Task.Run(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context = listener.GetContext();
					string url = context.Request.RawUrl;
					string body = new StreamReader(context.Request.InputStream).ReadToEnd();
					context.Response.StatusCode = url.StartsWith("/missing") ? 404 : 200;
					Stream output = context.Response.OutputStream;
					if (url.Contains("gzip"))
						output = new GZipStream(output, CompressionMode.Compress);
					// A GET of /get?a=1 with no body echoes as "GET /get?a=1 []".
					output.Write(Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + url + " [" + body + "]"));
					output.Close();
				}
			});
			return listener;
		}

		private static WebtestDataModule TestInput(string baseUrl, string items)
		{
			var module = new WebtestDataModule();
			module.WebtestData.InputFile = WriteFile("<Toolkit BaseUrl=\"" + baseUrl + "\" Token=\"T1\">" + items + "</Toolkit>");
			return module;
		}

		[Fact]
		public void WebTestShowsTheAnswerOfEveryItem()
		{
			string image = WriteFile("IMAGE");
			using (Serve(out string baseUrl))
			{
				WebtestDataModule module = TestInput(baseUrl,
					"<Request Url=\"get?a=1\" Method=\"GET\" />" +
					"<Request Url=\"post?gzip=1\" GZipOutput=\"true\"><PostData>name=x</PostData></Request>" +
					"<Request Url=\"logout?d=4\" />" +
					"<Request Url=\"open?b=2\" Method=\"GET\" UseToken=\"false\" />" +
					"<Image Url=\"image?c=3\"><ImageFile>" + image + "</ImageFile></Image>");
				Run(module, "DoWebTest");

				// The expected lines require that items without a Method go out as POST and that
				// &Token=T1 is appended unless UseToken is false. An Image item must post its
				// file's content.
				var results = XDocument.Parse(module.WebtestData.ResultFile).Root.Elements("Result")
					.Select(result => result.Element("Url").Value + " => " + result.Element("Result").Value);
				Assert.Equal(new[]
				{
					"get?a=1 => GET /get?a=1&Token=T1 []",
					"post?gzip=1 => POST /post?gzip=1&Token=T1 [name=x]",
					"logout?d=4 => POST /logout?d=4&Token=T1 []",
					"open?b=2 => GET /open?b=2 []",
					"image?c=3 => POST /image?c=3&Token=T1 [IMAGE]"
				}, results);
			}
		}

		[Fact]
		public void InputFileIsKeptForTheNextModule()
		{
			string inputFile = Path.GetTempFileName();
			// The value is set on one instance and disposed, then expected back from a new
			// instance.
			using (var module = new WebtestDataModule())
				module.WebtestData.InputFile = inputFile;

			Assert.Equal(inputFile, new WebtestDataModule().WebtestData.InputFile);
		}

		[Fact]
		public void WebTestCanRunOnlyWithAnInputFile()
		{
			var module = new WebtestDataModule();
			// An empty InputFile must give false, while any non-empty name gives true, even one
			// naming no existing file.
			module.WebtestData.InputFile = "";
			Assert.False((bool)Run(module, "CanDoWebTest"));

			module.WebtestData.InputFile = "input.xml";
			Assert.True((bool)Run(module, "CanDoWebTest"));
		}

		[Fact]
		public void WebTestFailsWhenTheServerAnswersAnError()
		{
			using (Serve(out string baseUrl))
			{
				// The /missing request answers 404 after /get succeeds. The test expects a
				// WebException and a null ResultFile.
				WebtestDataModule module = TestInput(baseUrl, "<Request Url=\"get\" Method=\"GET\" /><Request Url=\"missing\" Method=\"GET\" />");

				var error = Assert.Throws<TargetInvocationException>(() => Run(module, "DoWebTest"));
				Assert.IsType<WebException>(error.InnerException);
				Assert.Null(module.WebtestData.ResultFile);
			}
		}
	}
}
