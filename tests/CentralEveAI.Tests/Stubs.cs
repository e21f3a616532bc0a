/*
 * Helpers shared by the tests. They find the folder holding the stub data by walking up from the
 * test binaries, read a full DataCore from it, and find controls by name. TempDirectory swaps the
 * process's current directory, and FileServer serves a folder over loopback HTTP from a background
 * thread. Because the current directory and Windows Forms are process-wide, the assembly attribute
 * runs the tests one at a time.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using EveAI;
using Xunit;

// The tests share the current directory and Windows Forms, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CentralEveAI.Tests
{
	static class Stubs
	{
		public static readonly string Root = FindRoot();
		public static readonly string DataFolder = Path.Combine(Root, "stubs", "data");
		public static readonly string ApiFolder = Path.Combine(Root, "stubs", "api");

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}

		public static DataCore ReadCore()
		{
			DataCore core = new DataCore();
			// Read with no arguments fills every list, as the counts in StaticDataTests show.
			new DataReader(core, DataFolder).Read();
			return core;
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			// The search includes nested controls; a missing name throws at [0].
			return (T)parent.Controls.Find(name, true)[0];
		}
	}

	/// <summary>
	/// Makes a new empty folder the current directory until disposed.
	/// </summary>
	sealed class TempDirectory : IDisposable
	{
		/// <summary>
		/// The old current directory is captured before the constructor changes it.
		/// </summary>
		readonly string old = Environment.CurrentDirectory;
		public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

		public TempDirectory()
		{
			Directory.CreateDirectory(Path);
			Environment.CurrentDirectory = Path;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = old;
			// The old directory is restored before deleting, because Windows cannot delete the
			// process's current directory.
			Directory.Delete(Path, true);
		}
	}

	/// <summary>
	/// Serves the files of a folder on 127.0.0.1 and remembers the last query string.
	/// </summary>
	sealed class FileServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly string folder;
		public readonly string Address;
		public string LastQuery;

		public FileServer(string folder)
		{
			this.folder = folder;
			// Port 0 makes the system pick a free port; the probe is stopped so that HttpListener
			// can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Address = "http://127.0.0.1:" + port;
			// HttpListener prefixes must end with a slash.
			listener.Prefixes.Add(Address + "/");
			listener.Start();
			// A background thread does not keep the process alive after the tests end.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					// Tests read this field after a request, to see what the client sent.
					LastQuery = context.Request.Url.Query;
					// The URL path is mapped onto the served folder; a missing file gets a 404
					// with an empty body.
					string file = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
					if (File.Exists(file))
					{
						byte[] body = File.ReadAllBytes(file);
						context.Response.OutputStream.Write(body, 0, body.Length);
					}
					else
						context.Response.StatusCode = 404;
					context.Response.Close();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
