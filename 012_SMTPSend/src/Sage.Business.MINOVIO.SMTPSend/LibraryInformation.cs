/*
 * Builds the header XML that Logger puts in front of each log entry. It writes three sibling
 * elements in order: a LibraryLicense element with a fixed name and ID, a Security element with
 * the caller's user, password and refresh flag, and a DataConnection element whose URL is the
 * company name.
 */
using System.IO;
using System.Xml;

namespace Sage.Business.MINOVIO.SMTPSend
{
    public class LibraryInformation
    {
        private LibraryInformation()
        {
        }

        /// <summary>
        /// Get the library information in a xml format for messaging.
        /// </summary>
        public static string GetLibraryInformation(string userName, string password, string companyName, string refreshCache)
        {
            // The StringWriter collects the XML text, and no XML declaration is written. Flush and
            // Close run before ToString so that all buffered output is in the string that gets
            // returned.
            StringWriter writer = new StringWriter();
            XmlTextWriter textWriter = new XmlTextWriter(writer);
            textWriter.WriteStartElement("LibraryLicense");
            textWriter.WriteAttributeString("Name", "LogTarget");
            textWriter.WriteAttributeString("ID", "8826C49B-20E0-44f9-A797-0BE8C4226E1F");
            textWriter.WriteEndElement();
            textWriter.WriteStartElement("Security");
            textWriter.WriteAttributeString("UID", userName);
            textWriter.WriteAttributeString("Password", password);
            textWriter.WriteAttributeString("RefreshCache", refreshCache);
            textWriter.WriteEndElement();
            textWriter.WriteStartElement("DataConnection");
            // The companyName argument is written as the URL attribute. Logger passes "QLM" here.
            textWriter.WriteAttributeString("URL", companyName);
            textWriter.WriteEndElement();
            textWriter.Flush();
            textWriter.Close();
            return writer.ToString();
        }
    }
}
