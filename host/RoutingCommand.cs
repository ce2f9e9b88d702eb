using System;

namespace BackEndHost
{
	public static class RoutingCommand
	{
		public static int Run(string[] args)
		{
			return 0;
		}
	}
}
