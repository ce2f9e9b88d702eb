using System.Diagnostics;

namespace Sage.Diagnostics
{
	/// <summary>Times an operation; the caller writes TotalTime (seconds) to the trace its OutputType names.</summary>
	public class PerfTimer
	{
		public enum OutputType { Verbose }

		private readonly Stopwatch watch = new Stopwatch();

		public PerfTimer(OutputType outputType)
		{
		}

		public void Start()
		{
			watch.Restart();
		}

		/// <summary>Seconds since Start.</summary>
		public double TotalTime
		{
			get { return watch.Elapsed.TotalSeconds; }
		}
	}
}
