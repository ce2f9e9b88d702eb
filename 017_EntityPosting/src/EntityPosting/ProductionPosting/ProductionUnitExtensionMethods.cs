/*
 * Builds a readable label for a production unit, used to head the traces of its Job Cost
 * transaction.
 */
using System.Linq;
using System.Text;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;

namespace Sage.MINOVIO.CloudIntegration.EntityPosting
{
    public static class ProductionUnitExtensionMethods
    {
        public static string ToUserFacingIdentifier(this ProductionUnit prodUnit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("job ").Append(prodUnit.JobUniqueIdentifier);
            // Example: job 100, no extra, cost code 200 and 5 units gives "job 100, cost code 200,
            // units = 5".
            if (!string.IsNullOrEmpty(prodUnit.SubJobUniqueIdentifier))
            {
                sb.Append(", extra ").Append(prodUnit.SubJobUniqueIdentifier);
            }
            sb.Append(", cost code ").Append(prodUnit.CostCodeUniqueIdentifier);
            sb.Append(", units = ").Append(prodUnit.ReportUnit.ToString());
            return sb.ToString();
        }
    }
}
