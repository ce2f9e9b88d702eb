using System;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>One data-driven stage: PatchEngine runs its Stage_&lt;Stage&gt; with Level, Product and Key.</summary>
	[Serializable()]
	public class PatchStage
	{
		public string Stage = "";
		public string Level = "";
		public string Product = "";
		public string Key = "";
	}
}
