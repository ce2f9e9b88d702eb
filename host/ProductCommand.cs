using System;
using Sage.SIM.MINOVIO;
using Sage.Sim.Shared.ManagedProducts;

namespace BackEndHost
{
	/// <summary>
	/// The SIM host's part: product [set-version V] loads the MINOVIO Accounting managed-product plug-in, sets the SIM
	/// server version when asked, and prints what the plug-in answers. The registry it reads is Mono's file-backed one
	/// (MONO_REGISTRY_PATH); the product manifest is the file SIM_PRODUCT_MANIFEST names.
	/// </summary>
	public static class ProductCommand
	{
		public static int Run(string[] args)
		{
			if (!(args.Length == 0 || args.Length == 2 && args[0] == "set-version"))
				throw new ArgumentException("usage: product [set-version VERSION]");
			IManagedProduct product = new MINOVIOAccountingManagedClient();
			if (args.Length == 2)
				product.SupportedVersion = args[1];
			Console.WriteLine("ProductName=" + product.ProductName);
			Console.WriteLine("IsInstalled=" + product.IsInstalled);
			Console.WriteLine("InstalledVersion=" + product.InstalledVersion);
			Console.WriteLine("ServerAddress=" + product.ServerAddress);
			Console.WriteLine("SupportedVersion=" + product.SupportedVersion);
			Console.WriteLine("Executables=" + string.Join(",", product.Executables));
			Console.WriteLine("CommandLineArgs=" + product.CommandLineArgs);
			Console.WriteLine("CloseProduct=" + product.CloseProduct());
			return 0;
		}
	}
}
