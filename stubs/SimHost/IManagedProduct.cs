// Stand-in for the SIM (Sage Install Manager) host's managed-product contract: what a product
// plug-in tells the host about an installed product.
namespace Sage.Sim.Shared.ManagedProducts
{
	public interface IManagedProduct
	{
		string ProductName { get; }
		bool IsInstalled { get; }
		string InstalledVersion { get; }
		string[] Executables { get; }
		string SupportedVersion { get; set; }
		string ServerAddress { get; }
		string CommandLineArgs { get; }
		string CloseProduct();
	}
}
