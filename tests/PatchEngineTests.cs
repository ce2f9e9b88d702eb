/*
 * Runs PatchEngine.exe under mono as a separate process against a throwaway copy of the test data,
 * then reads back what it printed, its exit code, file versions, the patch log and the machine's
 * state files. LayOut builds a fresh folder and may edit its manifest first. Run then starts the
 * engine in that folder, either with no display or inside a built Answerer program that clicks
 * through its dialogs. Log, Version and File0 read the results. Each test works in its own folder,
 * so tests share only the read-only files in the output folder. Log expects exactly one patch log,
 * so it is only read after a single run, or after earlier logs are deleted.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.CSharp;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>
	/// PatchEngine.exe (002) run as its users run it, on a copy of tests/data/patch: the patch beside the exe,
	/// an installed Sample.Accounting.dll 9.8.0.12 under Machine/Timberline, the registry under Registry.
	/// </summary>
	public class PatchEngineTests
	{
		/// <summary>
		/// Test output folder holding data, WinTools and PatchEngine.exe; these are only read and
		/// copied from, never run in place.
		/// </summary>
		private static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// Folder where the engine keeps the Backup and Files folders, the patch log and a copy of
		/// the manifest for the patch named Sample Update 1.
		/// </summary>
		private const string Updates = "Machine/Timberline/Accounting/Updates/Sample Update 1";
		private const string Installed = "Machine/Timberline/Accounting/Sample.Accounting.dll";

		// Runs PatchEngine.exe beside it, answers its dialogs in turn ("text:..." types into the text box and
		// chooses OK, any other answer chooses the button of that name) and prints each dialog's caption.
		private const string AnswererSource = @"
using System; using System.Collections.Generic; using System.Reflection; using System.Windows.Forms;
static class Answerer {
	[STAThread] static void Main(string[] answers) {
		int next = 0; List<Form> done = new List<Form>(); Timer timer = new Timer(); timer.Interval = 200;
		timer.Tick += delegate {
			foreach (Form form in Application.OpenForms) {
				if (!form.Modal || !form.Visible || done.Contains(form)) continue;
				done.Add(form);
				string answer = next < answers.Length ? answers[next++] : ""Cancel"";
				Console.WriteLine(form.Text + "" -> "" + answer);
				foreach (Control c in form.Controls) if (c is TextBox && answer.StartsWith(""text:"")) c.Text = answer.Substring(5);
				string button = answer.StartsWith(""text:"") ? ""OK"" : answer;
				foreach (Control c in form.Controls) if (c is Button && c.Text.Replace(""&"", """") == button) { ((Button)c).PerformClick(); return; }
			}
		};
		timer.Start();
		Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + ""PatchEngine.exe"").EntryPoint.Invoke(null, null);
	}
}";

		/// <summary>A fresh patch folder with PatchEngine.exe beside the manifest, which edit may change first.</summary>
		private static string LayOut(Action<XElement> edit = null)
		{
			// A new GUID-named folder per call, so tests running in parallel or repeated runs
			// never write into each other's trees.
			string root = Path.Combine(Path.GetTempPath(), "backend-tests", Guid.NewGuid().ToString("N"));
			CopyTree(Path.Combine(bin, "data", "patch"), root);
			CopyTree(Path.Combine(bin, "WinTools"), Path.Combine(root, "WinTools"));
			File.Copy(Path.Combine(bin, "PatchEngine.exe"), Path.Combine(root, "PatchEngine.exe"));
			// The registry copy stores the @ROOT@ placeholder; swapping in this folder's absolute
			// path makes registry paths point into this copy rather than the source data.
			string values = Path.Combine(root, "Registry/LocalMachine/software/timberline/general/values.xml");
			File.WriteAllText(values, File.ReadAllText(values).Replace("@ROOT@", root));
			if (edit != null)
			{
				// The manifest is loaded and saved only when an edit is given; edit changes the
				// element in place, and the save happens before any run reads it.
				XElement patch = XElement.Load(Path.Combine(root, "PatchManifest.xml"));
				edit(patch);
				patch.Save(Path.Combine(root, "PatchManifest.xml"));
			}
			return root;
		}

		/// <summary>
		/// Copies files first, then recurses into subfolders; File.Copy does not overwrite, so a
		/// name already present in the target throws.
		/// </summary>
		private static void CopyTree(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string folder in Directory.GetDirectories(from))
				CopyTree(folder, Path.Combine(to, Path.GetFileName(folder)));
		}

		/// <summary>Runs PatchEngine.exe in the folder (with answers: under the dialog answerer, on the display); gives what it printed and its exit code.</summary>
		private static string Run(string root, string arguments, params string[] answers)
		{
			string program = "PatchEngine.exe " + arguments;
			if (answers.Length > 0)
			{
				// Answerer.exe is written into the patch folder because it loads PatchEngine.exe
				// from its own base directory. The engine then runs inside the Answerer process,
				// so the timer can see the engine's forms in Application.OpenForms.
				CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }, Path.Combine(root, "Answerer.exe"), false);
				options.GenerateExecutable = true;
				CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(options, AnswererSource);
				Assert.False(built.Errors.HasErrors, string.Join("\n", built.Errors.Cast<CompilerError>()));
				// Each answer is quoted so that an answer such as text:ACME Co stays a single
				// argument to Answerer.
				program = "Answerer.exe " + string.Join(" ", answers.Select(a => "\"" + a + "\""));
			}
			// MONO_REGISTRY_PATH redirects the registry to the copy, and PATH puts WinTools first.
			// MONO_IOMAP=all lets mono map backslashes and differing case in paths.
			// LD_LIBRARY_PATH names Shared, which must exist before the run starts.
			ProcessStartInfo start = new ProcessStartInfo("mono", program);
			start.WorkingDirectory = root;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "Registry");
			start.EnvironmentVariables["PATH"] = Path.Combine(root, "WinTools") + ":" + Environment.GetEnvironmentVariable("PATH");
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			start.EnvironmentVariables["LD_LIBRARY_PATH"] = Path.Combine(root, "Machine/Timberline/Shared");
			// With no answers to give, DISPLAY is removed so no window can open. Runs with answers
			// keep the display their forms need.
			if (answers.Length == 0)
				start.EnvironmentVariables.Remove("DISPLAY");
			using (Process process = Process.Start(start))
			{
				// Standard output is read asynchronously before waiting, so a full pipe cannot
				// block the child while this thread waits on it.
				Task<string> output = process.StandardOutput.ReadToEndAsync();
				// Two minutes (120000 ms); on timeout the process is killed and the test fails
				// with whatever output was read.
				if (!process.WaitForExit(120000))
				{
					process.Kill();
					Assert.True(false, "PatchEngine.exe did not end: " + output.Result);
				}
				// Output is followed directly by exit N. A run that printed nothing gives exactly
				// "exit 0", and an Answerer run gives lines like "Company -> text:ACME\n" before
				// it.
				return output.Result + "exit " + process.ExitCode;
			}
		}

		/// <summary>The messages of the patch log (written beside the backup folder, named after the patch).</summary>
		private static string Log(string root)
		{
			// Single throws on zero or several matches, so a second run in the same folder needs
			// its earlier log deleted before Log is called.
			string log = Directory.GetFiles(Path.Combine(root, Updates), "Sample Update 1 *.xml").Single();
			return string.Join("\n", XElement.Load(log).Descendants("Message").Select(m => m.Value));
		}

		private static string Version(string root, string file)
		{
			return FileVersionInfo.GetVersionInfo(Path.Combine(root, file)).FileVersion;
		}

		private static XElement File0(XElement patch)
		{
			// First PatchFile of the first Product; tests edit it directly, or use its Parent to
			// append more PatchFile entries to the same Files list.
			return patch.Element("Products").Element("Product").Element("Files").Element("PatchFile");
		}

		[Fact]
		public void SilentApplyBacksUpDeploysRunsTheStagesAndLogs()
		{
			string root = LayOut();
			// Exactly "exit 0" also proves the silent run printed nothing.
			Assert.Equal("exit 0", Run(root, "/S:AD"));

			// Installed file upgraded, old version kept under Backup in one Snapshot folder, and
			// the new file also kept under Files.
			Assert.Equal("9.8.1.0", Version(root, Installed));
			Assert.Equal("9.8.0.12", Version(root, Updates + "/Backup/Accounting/Sample.Accounting.dll"));
			Assert.Single(Directory.GetDirectories(Path.Combine(root, Updates, "Backup"), "Snapshot *"));
			Assert.Equal("9.8.1.0", Version(root, Updates + "/Files/Accounting/Sample.Accounting.dll"));
			string log = Log(root);
			Assert.Contains("Client machine state has been determined to be: file_meets_min_ver, file_meets_max_ver, file_meets_ver_requirement, file_is_not_up_to_date", log);
			Assert.Contains("File Successfully Deployed: [AccountingFolder]/Sample.Accounting.dll", log);
			Assert.Contains("Successfully executed NGen.exe on " + root + "/" + Installed, log);

			string machine = File.ReadAllText(Path.Combine(root, "Machine/machine.log"));
			Assert.Contains("service TimberlineDataServer stopped", machine);
			Assert.Contains("registered COM server " + root + "/" + Installed, machine);
			// The data server comes back only after the native image step in the machine log.
			Assert.True(machine.IndexOf("service TimberlineDataServer started") > machine.IndexOf("native image of"));
			Assert.Equal("Running", File.ReadAllText(Path.Combine(root, "Machine/Services/TimberlineDataServer")));
			Assert.Contains("Sample Update 1", File.ReadAllText(Path.Combine(root, "Registry/LocalMachine/software/timberline/general/values.xml")));
			XElement suite = XElement.Load(Path.Combine(root, "Machine/Timberline/ProductManifest.xml")).Element("Suite");
			Assert.Equal("9.8.1", (string)suite.Elements("Application").Single(a => (string)a.Attribute("Name") == "PR").Attribute("PatchVersion"));
			Assert.Equal("9.8.1", (string)suite.Element("SIMManagedProduct").Attribute("Version"));
			Assert.True(File.Exists(Path.Combine(root, Updates, "PatchLog.xsl")));
			// The manifest copied into Updates still names the pre-patch TargetVersion.
			Assert.Equal("9.8.0.12", (string)XElement.Load(Path.Combine(root, Updates, "PatchManifest.xml")).Descendants("TargetVersion").Single());
		}

		[Fact]
		public void DialogModeAsksForTheCustomVariablesAndReportsCompletion()
		{
			string root = LayOut(patch =>
			{
				// A TEXT_INPUT dialog fills [Company], and a PRE_INITIAL_CHECKS action then
				// touches a file whose path uses that variable.
				patch.Add(new XElement("CustomDialogs", new XElement("CustomDialog", new XElement("DialogType", "TEXT_INPUT"),
					new XElement("DialogText", "Company code:"), new XElement("Caption", "Company"), new XElement("VariableName", "[Company]"))));
				patch.Add(new XElement("ExternalActions", new XElement("ExternalAction", new XElement("Name", "Mark"), new XElement("Key", "PRE_INITIAL_CHECKS"),
					new XElement("FileName", "touch"), new XElement("Arguments", "\"[AccountingFolder]/[Company].done\""))));
			});

			// The custom dialog comes before the welcome dialog, and each line is caption ->
			// answer as printed by Answerer.
			Assert.Equal("Company -> text:ACME\nReady to Install Sample Update 1 -> OK\nUpdate Complete -> OK\nexit 0", Run(root, "", "text:ACME", "OK", "OK"));
			Assert.Equal("9.8.1.0", Version(root, Installed));
			// ACME.done exists only if the typed text replaced [Company] in the action's
			// arguments.
			Assert.True(File.Exists(Path.Combine(root, "Machine/Timberline/Accounting/ACME.done")));
		}

		[Fact]
		public void CancelledWelcomeLeavesTheMachineAlone()
		{
			string root = LayOut();
			// Cancelling the first dialog still exits 0 and still writes a log, but no requirement
			// checking is logged.
			Assert.Equal("Ready to Install Sample Update 1 -> Cancel\nexit 0", Run(root, "", "Cancel"));
			Assert.Equal("9.8.0.12", Version(root, Installed));
			Assert.DoesNotContain("STAGE STARTED:  Checking Requirements", Log(root));
		}

		[Fact]
		public void AnAppliedPatchAsksBeforeApplyingAgain()
		{
			string root = LayOut();
			// The first, silent run applies the patch. Deleting Files and its log lets the second
			// run's log be read alone and shows whether anything was redeployed.
			Run(root, "/S:AD");
			Directory.Delete(Path.Combine(root, Updates, "Files"), true);
			foreach (string log in Directory.GetFiles(Path.Combine(root, Updates), "Sample Update 1 *.xml"))
				File.Delete(log);

			// Answering No to Update Already Applied ends the run without recreating Files.
			Assert.Equal("Ready to Install Sample Update 1 -> OK\nUpdate Already Applied -> No\nexit 0", Run(root, "", "OK", "No"));
			Assert.Contains("file_meets_min_ver, file_meets_max_ver, file_is_up_to_date", Log(root));
			Assert.False(Directory.Exists(Path.Combine(root, Updates, "Files")));
		}

		[Theory]
		[InlineData("9.8.0.50", "9.8.0.99", "At least one file is too old for this update to be applied.")]
		[InlineData("9.8.0.0", "9.8.0.5", "At least one file is too new for this update to be applied.")]
		public void AMachineOutsideTheVersionRangeIsNotUpdated(string min, string max, string reason)
		{
			string root = LayOut(patch => { File0(patch).SetElementValue("MinVersion", min); File0(patch).SetElementValue("MaxVersion", max); });
			Assert.Equal("exit 0", Run(root, "/S:AD"));
			Assert.Contains(reason, Log(root));
			Assert.Equal("9.8.0.12", Version(root, Installed));
			// Rejection comes before any backup is taken.
			Assert.False(Directory.Exists(Path.Combine(root, Updates, "Backup")));
		}

		[Theory]
		[InlineData(new[] { "/S:AD" }, "exit 0")]
		[InlineData(new[] { "", "OK", "Abort", "Yes", "OK", "No" }, "Ready to Install Sample Update 1 -> OK\nSample Update 1 -> Abort\nExit Installation? -> Yes\nUpdate Error -> OK\nUpdate Error -> No\nexit 0")]
		public void ARunningBannedProgramCancelsTheUpdate(string[] argumentsAndAnswers, string shown)
		{
			// The banned process is set to sleep, and a real sleep 60 runs for the whole update.
			string root = LayOut(patch => patch.Element("BannedProcesses").Element("BannedProcess").SetElementValue("Name", "sleep"));
			using (Process banned = Process.Start("sleep", "60"))
			{
				try
				{
					// The first element is the engine's arguments and the rest are dialog answers;
					// the silent row has none.
					Assert.Equal(shown, Run(root, argumentsAndAnswers[0], argumentsAndAnswers.Skip(1).ToArray()));
				}
				finally
				{
					// Killed in finally so the sleep does not outlive a failed assertion.
					banned.Kill();
				}
			}
			Assert.Contains("The following Banned Process(es) were running:\n  -> sleep", Log(root));
			Assert.Contains("EXCEPTION: The installation of Sample Update 1 was cancelled.", Log(root));
			Assert.Equal("9.8.0.12", Version(root, Installed));
		}

		[Fact]
		public void ARunningBannedProgramMarkedForcedContinuationLetsTheUpdateGoOn()
		{
			// Same banned sleep, but its Handling lets the update continue while it runs.
			string root = LayOut(patch => { patch.Element("BannedProcesses").Element("BannedProcess").SetElementValue("Name", "sleep"); patch.Element("BannedProcesses").Element("BannedProcess").SetElementValue("Handling", "force_continuation"); });
			using (Process banned = Process.Start("sleep", "60"))
			{
				try
				{
					Assert.Equal("exit 0", Run(root, "/S:AD"));
				}
				finally
				{
					banned.Kill();
				}
			}
			Assert.Contains("Process handling type set to: force_continuation", Log(root));
			Assert.Equal("9.8.1.0", Version(root, Installed));
		}

		[Fact]
		public void AMachineOfAnotherConfigurationIsNotUpdatedUnlessForced()
		{
			// The manifest targets ESTIMATING, which does not match the copied machine.
			string root = LayOut(patch => patch.SetElementValue("AppliesToConfigurations", "ESTIMATING"));
			Run(root, "/S:AD");
			Assert.Contains("Machine is not in a valid configuration.", Log(root));
			Assert.Equal("9.8.0.12", Version(root, Installed));

			// /F forces the update. Log is not read after this run, since two logs now exist.
			Run(root, "/S:AD /F");
			Assert.Equal("9.8.1.0", Version(root, Installed));
		}

		[Fact]
		public void AFileWithoutVersionsIsJudgedByItsDate()
		{
			// A second PatchFile with no version info, so Readme.txt is judged only by date.
			string root = LayOut(patch => File0(patch).Parent.Add(new XElement("PatchFile", new XElement("SourceFile", "Readme.txt"), new XElement("TargetFile", "Readme.txt"),
				new XElement("SourceFolder", @"[ExecutingAssemblyPath]\Files"), new XElement("TargetFolder", "[AccountingFolder]"))));
			File.WriteAllText(Path.Combine(root, "Files/Readme.txt"), "new");
			File.WriteAllText(Path.Combine(root, "Machine/Timberline/Accounting/Readme.txt"), "old");
			// The source is dated a day earlier than the just-written installed copy, so it counts
			// as too new and the whole update is refused.
			File.SetLastWriteTime(Path.Combine(root, "Files/Readme.txt"), DateTime.Now.AddDays(-1));

			Run(root, "/S:AD");
			Assert.Contains("At least one file is too new for this update to be applied.", Log(root));
			Assert.Equal("old", File.ReadAllText(Path.Combine(root, "Machine/Timberline/Accounting/Readme.txt")));
		}

		[Fact]
		public void AFileInASubFolderGetsItsNativeImage()
		{
			// Targeting a Tax subfolder; the copied dll gives the target the same pre-patch
			// version there.
			string root = LayOut(patch => File0(patch).SetElementValue("TargetFolder", @"[AccountingFolder]\Tax"));
			Directory.CreateDirectory(Path.Combine(root, "Machine/Timberline/Accounting/Tax"));
			File.Copy(Path.Combine(root, Installed), Path.Combine(root, "Machine/Timberline/Accounting/Tax/Sample.Accounting.dll"));

			Run(root, "/S:AD");
			Assert.Contains("native image of " + root + "/Machine/Timberline/Accounting/Tax/Sample.Accounting.dll", File.ReadAllText(Path.Combine(root, "Machine/machine.log")));
		}

		[Fact]
		public void ACanadianMachineGetsTheCanadianScreenFile()
		{
			// IsCountrySpecific makes the engine choose between Files/PR.scr and the en_can
			// variant.
			string root = LayOut(patch => File0(patch).Parent.Add(new XElement("PatchFile", new XElement("SourceFile", "PR.scr"), new XElement("TargetFile", "PR.scr"),
				new XElement("SourceFolder", @"[ExecutingAssemblyPath]\Files"), new XElement("TargetFolder", @"[AccountingFolder]\..\AppData\Accounting\Screen"), new XElement("IsCountrySpecific", "true"))));
			string screen = Path.Combine(root, "Machine/Timberline/AppData/Accounting/Screen/PR.scr");
			Directory.CreateDirectory(Path.GetDirectoryName(screen));
			Directory.CreateDirectory(Path.Combine(root, "Files/en_can"));
			// The installed screen carries Country=CA, and it is dated a day back so the new
			// screen counts as newer.
			File.WriteAllText(screen, "Country=CA\nScreen=old");
			File.WriteAllText(Path.Combine(root, "Files/PR.scr"), "Country=US\nScreen=new");
			File.WriteAllText(Path.Combine(root, "Files/en_can/PR.scr"), "Country=CA\nScreen=new");
			File.SetLastWriteTime(screen, DateTime.Now.AddDays(-1));

			Run(root, "/S:AD");
			Assert.Equal("Country=CA\nScreen=new", File.ReadAllText(screen));
		}

		[Fact]
		public void AServerWithASharedDirectoryHasTheDictionariesOfThePatchUpdated()
		{
			string root = LayOut(patch =>
			{
				// PR.dct, with Backup set, is added, and an UpdateDictionaries stage is appended
				// to StageOrder.
				File0(patch).Parent.Add(new XElement("PatchFile", new XElement("SourceFile", "PR.dct"), new XElement("TargetFile", "PR.dct"),
					new XElement("SourceFolder", @"[ExecutingAssemblyPath]\Files"), new XElement("TargetFolder", "[AccountingFolder]"), new XElement("Backup", "true")));
				patch.Element("StageOrder").Add(new XElement("PatchStage", new XElement("Stage", "UpdateDictionaries")));
			});
			Directory.CreateDirectory(Path.Combine(root, "Machine/Timberline/Shared")); // on LD_LIBRARY_PATH: there when the run starts
			string wininst = Path.Combine(root, "Machine/Timberline/AppData/Accounting/Wininst");
			Directory.CreateDirectory(wininst);
			File.WriteAllText(Path.Combine(root, "Machine/Timberline/Accounting/PR.dct"), "old");
			File.WriteAllText(Path.Combine(root, "Files/PR.dct"), "new");
			// The installed dictionary is dated back a day so the new one is deployed.
			File.SetLastWriteTime(Path.Combine(root, "Machine/Timberline/Accounting/PR.dct"), DateTime.Now.AddDays(-1));

			Run(root, "/S:AD");
			// The machine log shows the dictionary rebuilt from the Wininst copy under AppData.
			Assert.Contains("dictionary PR.dct updated from " + wininst + "/PR.dct", File.ReadAllText(Path.Combine(root, "Machine/machine.log")));
		}

		[Theory]
		[InlineData("/S:UI", null)]
		[InlineData("", "AD")]
		[InlineData("", "Suppress All User Input Dialogs")]
		public void SilentModesNeedNoAnswers(string arguments, string silentMode)
		{
			// SetElementValue with null removes SilentMode, so the first row is silent only
			// through /S:UI; the other rows are silent through the manifest alone.
			string root = LayOut(patch => patch.SetElementValue("SilentMode", silentMode));
			Assert.Equal("exit 0", Run(root, arguments));
			Assert.Equal("9.8.1.0", Version(root, Installed));
		}

		[Fact]
		public void StagesRunOnlyTheActionsTheirLevelProductAndKeySelect()
		{
			string root = LayOut(patch =>
			{
				// Each action touches a file named after itself in the working directory, root, so
				// file existence shows which actions ran.
				Func<string, string, XElement> action = (name, key) => new XElement("ExternalAction", new XElement("Name", name), new XElement("Key", key),
					new XElement("FileName", "touch"), new XElement("Arguments", name));
				Func<string, string, string, XElement> stage = (level, product, key) => new XElement("PatchStage", new XElement("Stage", "LaunchExternalAction"),
					new XElement("Level", level), new XElement("Product", product), new XElement("Key", key));
				patch.Add(new XElement("ExternalActions", action("patch-pre", "PRE_INITIAL_CHECKS"), action("patch-post", "POST")));
				patch.Element("Products").Element("Product").Add(new XElement("ExternalActions", action("product-post", "POST"), action("product-other", "OTHER")));
				// Expected: patch-pre runs at PRE_INITIAL_CHECKS without an added stage,
				// patch-post through the Patch POST stage, and product-other through Accounting
				// OTHER. Product-post does not run, because its stage names Estimating. The
				// unknown stage still allows exit 0.
				patch.Element("StageOrder").Add(stage("Patch", "", "POST"), stage("Product", "Estimating", "POST"), stage("Product", "Accounting", "OTHER"),
					new XElement("PatchStage", new XElement("Stage", "NoSuchStage")));
			});
			Assert.Equal("exit 0", Run(root, "/S:AD"));
			Assert.True(File.Exists(Path.Combine(root, "patch-pre")));
			Assert.True(File.Exists(Path.Combine(root, "patch-post")));
			Assert.True(File.Exists(Path.Combine(root, "product-other")));
			Assert.False(File.Exists(Path.Combine(root, "product-post")));
		}

		[Fact]
		public void AMissingManifestIsReportedWithoutACrash()
		{
			string root = LayOut();
			File.Delete(Path.Combine(root, "PatchManifest.xml"));
			// Without a manifest, two Update Error dialogs appear and the run still exits 0.
			Assert.Equal("Update Error -> OK\nUpdate Error -> OK\nexit 0", Run(root, "", "OK", "OK"));
		}

		[Fact]
		public void PMDVersionAutomatorWritesTheVersionsOfTheUpdateFolders()
		{
			string root = LayOut();
			Directory.CreateDirectory(Path.Combine(root, "New/Accounting"));
			File.Copy(Path.Combine(root, "Files/Sample.Accounting.dll"), Path.Combine(root, "New/Accounting/Sample.Accounting.dll"));

			string output = Run(root, "/Tool=PMDVersionAutomater /VERSIONING_ACTION=MinMaxVersion /VERSIONING_METHOD=FileVersion /SourcePMD=PatchManifest.xml /SecondaryPMD=Next.xml /SourceUpdateFolder=Machine/Timberline /SecondaryUpdateFolder=New");
			// MinMaxVersion writes the source folder's version as MinVersion and the secondary
			// folder's version as MaxVersion into Next.xml.
			Assert.Contains("PMD Version Automator succeeded.\nPMD updated: Next.xml\nexit 0", output);
			XElement file = File0(XElement.Load(Path.Combine(root, "Next.xml")));
			Assert.Equal("9.8.0.12", (string)file.Element("MinVersion"));
			Assert.Equal("9.8.1.0", (string)file.Element("MaxVersion"));

			// An unknown action, Bump, fails and leaves no secondary manifest behind.
			Assert.Contains("PMD Version Automator Failed.", Run(root, "/Tool=PMDVersionAutomater /VERSIONING_ACTION=Bump /SourcePMD=PatchManifest.xml /SecondaryPMD=Bad.xml"));
			Assert.False(File.Exists(Path.Combine(root, "Bad.xml")));
		}
	}
}
