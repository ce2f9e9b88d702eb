/*
 * Tests mail sending, server-location validation and the product plug-in through the host program.
 * The mail test starts a local Python SMTP server with STARTTLS and authentication, trusts only
 * its freshly made certificate, and reads the messages it stores in a maildir. The validator tests
 * check the error text the host prints, and the order in which its checks fail. The product test
 * runs the host in a separate Mono process whose registry folder and manifest come from
 * environment variables, and moves files between runs to change what that process finds installed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Sage.Business.MINOVIO.Exceptions;
using Sage.Business.MINOVIO.ServerMigrator;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The SMTP sender (012), the server-location validator (011) and the SIM managed-product plug-in (003).</summary>
	public class MessagingAndServerTests
	{
		private static int FreePort()
		{
			// Port 0 lets the system pick a free loopback port; the listener is stopped so the
			// port is free for whoever binds it next.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>data/sendmail/smtpserver.py on 127.0.0.1 (STARTTLS, then AUTH as billing/secret), with a new self-signed
		/// certificate that this process is told to trust, keeping each message it receives in a maildir.</summary>
		private static Process StartSmtpServer(int port, string maildir)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(maildir));
			// openssl writes a new key and a self-signed certificate next to the maildir path; its
			// error stream is read to the end before waiting so the child cannot block on a full
			// pipe.
			Process openssl = Process.Start(new ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -keyout "
				+ maildir + ".key -out " + maildir + ".pem") { UseShellExecute = false, RedirectStandardError = true });
			openssl.StandardError.ReadToEnd();
			openssl.WaitForExit();
			string trusted = new X509Certificate2(maildir + ".pem").GetCertHashString();
			// Only a certificate with the same thumbprint as the one just generated is accepted;
			// this process-wide callback is reset in the finally of the test.
			ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == trusted;
			Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sendmail", "smtpserver.py")
				+ " " + port + " " + maildir + ".pem " + maildir + ".key " + maildir + " billing secret") { UseShellExecute = false });
			// Waits up to 100 tries of 100 ms for the server to accept a connection, then kills it
			// and gives up.
			for (int tries = 0; tries < 100; tries++)
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return server;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			server.Kill();
			throw new TimeoutException("The SMTP server did not start.");
		}

		private static string[] SendMail(int port, params string[] more)
		{
			// Server, port and sender are fixed, and the remaining key=value arguments follow.
			// Because the output ends with a newline, splitting leaves an empty last element.
			return HostRun.Run(new[] { "sendmail", "server=127.0.0.1", "port=" + port, "from=billing@example.test" }.Concat(more).ToArray()).Split('\n');
		}

		private static string DecodeSubject(string encoded)
		{
			// Takes the Q-encoded word from the Subject value. Underscores become spaces and each
			// =XX becomes the char of that byte, so "=C3=A7" gives the bytes C3 A7, which decode
			// as UTF-8 to "ç".
			Match word = Regex.Match(encoded, @"=\?utf-8\?Q\?(.*)\?=", RegexOptions.IgnoreCase);
			byte[] bytes = Regex.Replace(word.Groups[1].Value.Replace('_', ' '), "=([0-9A-F]{2})", m => ((char)Convert.ToByte(m.Groups[1].Value, 16)).ToString())
				.Select(c => (byte)c).ToArray();
			return Encoding.UTF8.GetString(bytes);
		}

		[Fact]
		public void SendMailReachesTheServer()
		{
			string maildir = Path.Combine(Path.GetTempPath(), "backend-tests", Guid.NewGuid().ToString("N"));
			string attachment = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sendmail", "invoice.txt");
			int port = FreePort();
			Process server = StartSmtpServer(port, maildir);
			try
			{
				string[] lines = SendMail(port, "to=ap@example.test,pm@example.test", "cc=cfo@example.test", "attach=" + attachment,
					"account=billing", "password=secret", "subject=Invoice 42 – reçu", "body=Grüße, the invoice is attached.");
				// A successful send prints the return line and an empty core data log.
				Assert.Equal(new[] { "SendEmail returned", "Core Data Log: no entries", "" }, lines);

				string[] mails = Directory.GetFiles(Path.Combine(maildir, "new"));
				Assert.Single(mails);
				string mail = File.ReadAllText(mails[0]).Replace("\r\n", "\n");
				// The envelope recipients include the Cc address as well as the two To addresses.
				Assert.Contains("X-RcptTo: ap@example.test, pm@example.test, cfo@example.test\n", mail);
				Assert.Contains("Cc: cfo@example.test\n", mail);
				Assert.Equal("Invoice 42 – reçu", DecodeSubject(Regex.Match(mail, "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value));
				Assert.Contains("filename=invoice.txt", mail);
				// Base64 in the mail is wrapped over lines, so line breaks are removed before
				// searching for the encoded attachment and body.
				Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(attachment)), mail.Replace("\n", ""));
				Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Grüße, the invoice is attached.")), mail.Replace("\n", ""));

				// Without a password the sender asks for the default credentials, which Mono does not have: an error is logged, no mail goes.
				lines = SendMail(port, "to=ap@example.test", "subject=S", "body=B");
				Assert.Contains(lines, l => l.EndsWith("\tError\tApplication\tSMTP Send\tQLM\tDefault credentials are not supported"));
				// No recipient list: nothing is sent and nothing is logged.
				Assert.Contains("Core Data Log: no entries", SendMail(port, "password=secret", "subject=S", "body=B"));
				// Neither of the two later sends added a message to the maildir.
				Assert.Single(Directory.GetFiles(Path.Combine(maildir, "new")));
			}
			finally
			{
				// The server is killed and waited for even when an assertion fails.
				server.Kill();
				server.WaitForExit();
				ServicePointManager.ServerCertificateValidationCallback = null;
			}
		}

		[Fact]
		public void AbsentServerIsLoggedAsWarningThroughTheBoard()
		{
			// Nothing listens on a fresh free port, so the connection fails and is logged as a
			// warning instead of an error.
			string[] lines = SendMail(FreePort(), "to=ap@example.test", "password=secret", "subject=S", "body=B");
			Assert.Equal("Core Data Log:", lines[1]);
			Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\tWarning\tApplication\tSMTP Send\tQLM\tThe connection to the SMTP server failed\. .*Exception: System\.Net\.Mail\.SmtpException", lines[2]);
			// Every non-empty line after the log entry is a continuation that starts with a tab.
			Assert.All(lines.Skip(3).Where(l => l.Length > 0), l => Assert.StartsWith("\t", l));
		}

		[Fact]
		public void ServerLocationChecksBeforeTheAccessCheck()
		{
			string root = Path.Combine(Path.GetTempPath(), "backend-tests", Guid.NewGuid().ToString("N"));
			// A path that is not UNC fails for the destination first, and "/" fails as an invalid
			// folder when "nounc" lifts the UNC rule.
			Assert.Equal("InvalidFolderException: The NEW server location " + root + " is not a UNC path (\\\\server\\share).\nexit 1\n",
				HostRun.Run("validate-location", root, "destination"));
			Assert.Equal("InvalidFolderException: The OLD server location / is not a valid folder.\nexit 1\n", HostRun.Run("validate-location", "/", "nounc"));
			// A path with an embedded NUL is rejected in process by the validator itself.
			Assert.Throws<InvalidFolderException>(() => new ServerLocationValidator { ServerLocation = "a\0b" }.ValidateServerLocation());

			// Every folder that gets past these checks stops at the ACL check, which Mono does not support: the root is not created.
			Assert.Equal("AccessDeniedException: You do not have the access the migration needs to the OLD server location " + root + ".\n"
				+ "  because PlatformNotSupportedException: Operation is not supported on this platform.\nexit 1\n", HostRun.Run("validate-location", root, "create", "nounc"));
			Assert.False(Directory.Exists(root));
		}

		/// <summary>Runs BackEndHost's product command in its own Mono process, on the registry folder and manifest given.</summary>
		private static string Product(string folder, params string[] args)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "BackEndHost.exe product " + string.Join(" ", args))
			{
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			// Both variables are set only in the child's environment, so the child's registry and
			// product manifest point at this folder.
			start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(folder, "registry");
			start.EnvironmentVariables["SIM_PRODUCT_MANIFEST"] = Path.Combine(folder, "ProductManifest.xml");
			using (Process process = Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		[Fact]
		public void ProductAnswersBeforeAndAfterInstall()
		{
			string folder = HostRun.CopyData("product");
			// With the manifest renamed and no registry values, the product reports itself as not
			// installed, with all fields empty.
			File.Move(Path.Combine(folder, "ProductManifest.xml"), Path.Combine(folder, "manifest.xml"));
			string before = Product(folder, "set-version", "9.8.1");
			Assert.Contains("IsInstalled=False\nInstalledVersion=\nServerAddress=\nSupportedVersion=\n", before);
			Assert.Contains("CloseProduct=Unsupported Operation\n", before);
			// The executable list is comma-separated and has 37 entries.
			Assert.Equal(37, Regex.Match(before, "Executables=(.*)").Groups[1].Value.Split(',').Length);

			string key = Path.Combine(folder, "registry", "LocalMachine", "software", "timberline", "general");
			Directory.CreateDirectory(key);
			// Moving the values file under the general key gives a server address, but the product
			// still counts as not installed without the manifest.
			File.Move(Path.Combine(folder, "values.xml"), Path.Combine(key, "values.xml"));
			Assert.Contains("IsInstalled=False\nInstalledVersion=\nServerAddress=ACCTSRV01\n", Product(folder));
			File.Move(Path.Combine(folder, "manifest.xml"), Path.Combine(folder, "ProductManifest.xml"));
			// With both the manifest and the registry values in place, the installed version comes
			// from them and the supported version comes from set-version.
			Assert.Contains("IsInstalled=True\nInstalledVersion=9.8.2\nServerAddress=ACCTSRV01\nSupportedVersion=9.8.1\n", Product(folder, "set-version", "9.8.1"));
			// A later run without set-version still reports the supported version set before.
			Assert.Contains("SupportedVersion=9.8.1\n", Product(folder));
		}
	}
}
