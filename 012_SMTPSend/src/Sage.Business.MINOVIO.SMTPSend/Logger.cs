using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Sage.Configuration;
using Sage.Diagnostics;
using Sage.Messaging;

namespace Sage.Business.MINOVIO.SMTPSend
{
    /// <summary>
    /// class for managing logging of data.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Logger constructor
        /// </summary>
        private Logger()
        {
        }

        /// <summary>
        /// Path to message board file
        /// </summary>
        private static string LogTargetPath
        {
        	get { return "specialpath://librarymanager.SharedConfigLocation/Solvinor Office/9.5/Shared/Config/RoutingCatalogs/Common/CommonMessageTargets.xml"; }
        }

        /// <summary>
        /// Message board object
        /// </summary>
        private static IMessageBoard _msgBoard;

        /// <summary>
        /// Or create platform message board object if needed.
        /// </summary>
        private static IMessageBoard MessageBoard
        {
            get
            {
                // The board is built once on first use and then reused. The routing catalog is
                // loaded from LogTargetPath before the board is returned, so the first send
                // already has its targets.
                if (_msgBoard == null)
                {
                    _msgBoard = MessageBoardFactory.CreateMessageBoardFromDefaultCatalogFile();
                    _msgBoard.RoutingCatalogPersist.LoadFrom(PathRegistrar.ResolveUrl(LogTargetPath));
                }

                return _msgBoard;
            }
        }

        /// <summary>
        /// Returns extended Log XML data
        /// </summary>
        /// <param name="message">data to log</param>
        /// <param name="type">type of message</param>
        /// <param name="severity">severity of message</param>
        /// <param name="task">task dealing with</param>
        /// <param name="details">details of the message</param>
        /// <returns>xml string</returns>
        private static string ExtendedLogXMLContents(string message, string type, string severity, string task, string details)
        {
            // Placeholders are filled as given, without escaping. LogMessage wraps message and
            // details in CDATA, and the other three values are fixed strings from this class.
            string xml = @"<LogMessage>{0}</LogMessage><LogType>{1}</LogType><LogSeverity>{2}</LogSeverity><LogTask>{3}</LogTask><LogDetails>{4}</LogDetails>";

            // A null argument formats as empty text, so a null details gives an empty LogDetails
            // element.
            return String.Format(xml, message, type, severity, task, details);
        }

        /// <summary>
        /// Log a message to the Core Data Log.
        /// </summary>
        /// <param name="severity">severity e.g. Warning</param>
        /// <param name="message">message details</param>
        /// <param name="details">extra details</param>
        private static void LogMessage(string severity, string message, string details)
        {
            // Every exception thrown in here is caught and ignored, so a failed log entry never
            // reaches the caller.
            try
            {
            	ArgumentValidator.ValidateNonNullReference(message, "Message", typeof (Logger).Name);
                message = MakeCDataString(message);
                details = MakeCDataString(details);
                MessageTypeDescriptor md = new MessageTypeDescriptor("CreateCoreDataLogEntry");
                // The library fragment comes first, followed by the log fields; together they form
                // the extended XML of the CreateCoreDataLogEntry message.
                md.ExtendedXml = LibraryInformation.GetLibraryInformation("", "", "QLM", "false") + ExtendedLogXMLContents(message, "Application", severity, "SMTP Send", details);
                MessageBoard.SendMessage(md.Xml, new IntPtr(0)); 
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Make a CDATA string from a provided string.
        /// </summary>
        /// <param name="message">String to insert CDATA into.</param>
        private static string MakeCDataString(string message)
        {
            // Null or empty input is returned unchanged, so no empty CDATA section is produced.
            // For example, "disk full" becomes CDataBegin + "disk full" + CDataEnd.
            if (!string.IsNullOrEmpty(message))
            {
                //Add CDATA
                message = message.Insert(0, Resources.CDataBegin);
                message = message.Insert(message.Length, Resources.CDataEnd);
            }
            return message;
        }

        /// <summary>
        /// debug logging.
        /// </summary>
        /// <param name="message">message to log.</param>
        public static void Debug(string message)
        {
            //empty function to log in debug.
        }


        /// <summary>
        /// debug logging, with exception info.
        /// </summary>
        /// <param name="message">message to log.</param>
        /// <param name="exception">related exception to log.</param>
        public static void Debug(string message, Exception exception)
        {
            //empty function to log in debug.
        }


        /// <summary>
        /// error logging
        /// </summary>
        /// <param name="message">message to log.</param>
        public static void Error(string message)
        {
            // With no exception, details is null and LogDetails stays empty.
            LogMessage("Error", message, null);
        }


        /// <summary>
        /// error logging, with exception info.
        /// </summary>
        /// <param name="message">message to log.</param>
        /// <param name="exception">related exception to log.</param>
        public static void Error(string message, Exception exception)
        {
            // The exception's full text, including its stack trace, goes into LogDetails inside
            // CDATA.
            LogMessage("Error", message, exception.ToString());
        }


        /// <summary>
        /// warning logging.
        /// </summary>
        /// <param name="message">message to log.</param>
        public static void Warn(string message)
        {
             LogMessage("Warning", message, null);
        }


        /// <summary>
        /// warning logging, with exception info.
        /// </summary>
        /// <param name="message">message to log.</param>
        /// <param name="exception">related exception to log.</param>
        public static void Warn(string message, Exception exception)
        {
            LogMessage("Warning", message, exception.ToString());
        }
    }

}
