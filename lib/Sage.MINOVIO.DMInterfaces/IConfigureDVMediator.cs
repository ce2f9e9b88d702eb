namespace Sage.MINOVIO.DMInterfaces
{
	/// <summary>The DocuVault configuration mediator a settings store works through (the DV configurator supplies it).</summary>
	public interface IConfigureDVMediator
	{
	}
}
