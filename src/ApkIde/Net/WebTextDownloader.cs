using System.Net;
using System.Text;
using System.IO;

namespace ApkIde.Net
{
	class WebTextDownloader
	{
		/// <summary>
		/// Blocks until the whole response body is read, then returns it decoded with the given
		/// encoding.
		/// </summary>
		public static string DownloadString(string url, Encoding encoding)
		{
			WebResponse wr = null;
			WebRequest wReq = WebRequest.Create(url);
			wReq.Timeout = 300000; //设置5分钟超时 
			// Throws WebException on timeout or failure status.
			wr = wReq.GetResponse();
			using (Stream stream = wr.GetResponseStream())
			{
				using (StreamReader sr = new StreamReader(stream, encoding))
				{
					return sr.ReadToEnd();
				}
			}
		}
	}
}
