/*
 * Checks a web address for a newer release without blocking the caller. Check stores the expected
 * name and running version, then starts an asynchronous request. When the request finishes, result
 * reads a two-line reply of name then version and raises NewVersionAvailable if the name matches
 * and a version is given that differs.
 */
using System;
using System.Net;
using System.IO;

namespace WiFiFoFum
{
	/// <summary>
	/// Summary description for Updater.
	/// </summary>
	public class Updater
	{
		private WebRequest request;
		private string currentVersion;
		public event NewVersionAvailable NewVersionAvailable;

		private string appname = null;

		public Updater()
		{

		}

		public void Check(string appname, string currentVersion, string checkurl)
		{
			this.currentVersion = currentVersion;
			this.appname = appname;
			request = WebRequest.Create(checkurl);
			request.BeginGetResponse(new AsyncCallback(result), null);
		}

		private void result(System.IAsyncResult res)
		{
			WebResponse response = null;
			try
			{
				response = request.EndGetResponse(res);
			}
			catch(Exception)
			{
				// A failed request ends the check quietly and raises no event.
				return;
			}

			StreamReader sr = new StreamReader(response.GetResponseStream());
			string name;
			string newVersion;
			try
			{
				name = sr.ReadLine();
				newVersion = sr.ReadLine();
			}
			catch(Exception)
			{
				// A connection that fails while the reply is read ends the check quietly too.
				return;
			}
			finally
			{
				sr.Close();
			}
			// Any difference counts, so a reply naming an older version also raises the event; a
			// reply without a version line raises none.
			if(name == appname && newVersion != null && newVersion != currentVersion )
				if(NewVersionAvailable != null)
					NewVersionAvailable(newVersion);
		}

		private void Cancel()
		{
			try 
			{
				request.Abort();
			} 
			catch{}
		}
	}
}
