using System;

namespace Sage.AOF
{
	/// <summary>Names the working-set values an agent reads and their types, both comma separated (read by designers).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AgentInputAttribute : Attribute
	{
		public AgentInputAttribute(string names, string typeNames)
		{
		}
	}
}
