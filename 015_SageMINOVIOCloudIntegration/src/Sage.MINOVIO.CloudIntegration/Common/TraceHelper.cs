/*
 * Writes prefixed diagnostic lines through System.Diagnostics.Trace for one plugin call. The
 * constructor logs a header and starts timing, Print dumps entity data only while a marker file
 * sits beside the assembly, and Done logs the elapsed time and then the returned data. Callers
 * build one instance per operation, optionally print inputs, and finish with Done. The verbose
 * check re-reads the file system on each Print, and a once-per-run notice about the marker file is
 * reset by Done.
 */
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using System.Diagnostics;
using System;
using System.IO;
using System.Text;
using System.Reflection;

namespace Sage.MINOVIO.CloudIntegration
{
    class TraceHelper
    {
        /// <summary>
        /// Started in the constructor and stopped in DoneCommon, so the reported time spans from
        /// construction to the Done call.
        /// </summary>
        private Stopwatch _elapsedTime = new Stopwatch();
        private readonly string linePrefix = "[SCA] ";
        private string _context;
        /// <summary>
        /// Limits the marker-file notice to once per run; DoneCommon clears it before Done prints,
        /// so a call that printed its input sees the notice twice.
        /// </summary>
        private bool _fileFoundMessageDisplayed = false;

        public TraceHelper(string user, string dataFolder, string context)
        {
            _context = context;
            _elapsedTime.Start();
            WriteLine("Sage300CRE Plugin - " + context + "   " + DateTime.Now.ToString());
            WriteLine("--user: " + user);
            WriteLine("--data folder: " + dataFolder);
        }

        public void WriteLine(string line)
        {
            Trace.WriteLine(linePrefix + line);
        }

        public void Print<T>(T entity, string context)
        {
            if (VerboseMode)
            {
                if (!string.IsNullOrEmpty(context))
                {
                    WriteLine(context);
                }

                PrintPrivate(entity);
            }
        }

        public void Print<T>(T entity)
        {
            if (VerboseMode)
            {
                PrintPrivate(entity);
            }
        }

        private void PrintPrivate<T>(T entity)
        {
            // Print out something nice but don't use a JSON serializer due to 3rd party developer
            // dependencies on that library.
            var results = OutputText.Generate<T>(entity);
            // Splitting on \r\n with StringSplitOptions.None keeps blank lines, so each line of
            // the generated text becomes its own prefixed trace line.
            foreach (var line in results.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                WriteLine(line);
            }
        }

        public void Done<T>(T entity)
        {
            DoneCommon();
            Print(entity, "Data returned to SCA:");
        }

        /// <summary>
        /// Overload resolution picks this version for PostEntryResponse&lt;T&gt; arguments; its
        /// steps match the general overload.
        /// </summary>
        public void Done<T>(PostEntryResponse<T> postEntryResponse)
        {
            DoneCommon();
            Print(postEntryResponse, "Data returned to SCA:");
        }

        private bool VerboseMode
        {
            get
            {
                // The marker SCA-Verbose.txt is looked for in the directory of the executing
                // assembly, not the working directory.
                string plugin = Assembly.GetExecutingAssembly().Location;
                string folder = Path.GetDirectoryName(plugin);
                string knockKnockFileWhosThere = Path.Combine(folder, "SCA-Verbose.txt");
                var isVerbose = File.Exists(knockKnockFileWhosThere);
                if (!_fileFoundMessageDisplayed)
                {
                    var sb = new StringBuilder();
                    sb.Append("File ").Append(knockKnockFileWhosThere).Append(" was ");
                    if (!isVerbose)
                    {
                        sb.Append("NOT ");
                    }

                    sb.Append("found.");
                    WriteLine(sb.ToString());

                    if (!isVerbose)
                    {
                        WriteLine("Create this file to enable output of data exchanged between SCA and Sage300CRE plugin.");
                    }
                    _fileFoundMessageDisplayed = true;
                }

                return isVerbose;
            }
        }

        private void DoneCommon()
        {
            _elapsedTime.Stop();
            WriteLine("--" + _context + " completed in " + _elapsedTime.Elapsed.ToString());

            // Reset our state so that we can re-use this object if needed.
            _fileFoundMessageDisplayed = false;
        }
    }
}
