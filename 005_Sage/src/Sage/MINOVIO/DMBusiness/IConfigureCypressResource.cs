/*
 * Declares a single configuration step that takes a Cypress DVA adapter, a flag for whether the DV
 * is already configured, and navigable XML, and returns a ConfigureResult.
 */
using System.Xml.XPath;

using Sage.MINOVIO.CypressDVAAdapters;

namespace Sage.MINOVIO.DMBusiness
{
    public interface IConfigureCypressResource
    {
        ConfigureResult Configure(
            CypressDvaAdapterResources dvaAdapter, 
            bool isDVConfigured, 
            IXPathNavigable navDMXml);
    }
}
