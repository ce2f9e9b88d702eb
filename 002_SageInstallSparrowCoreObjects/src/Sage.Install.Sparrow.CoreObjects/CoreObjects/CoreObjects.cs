/*
 * Keeps an in-memory log of patch install messages, shows some of them as message boxes depending
 * on the dialog mode, and saves the log as an XML file. It also prompts the user for the values of
 * a patch's custom dialogs and registers each value as a variable. Entries are added with
 * AddLogEntry while the patch runs. WriteXML is then called with the patch, which copies its name,
 * version and build and the end time into the log before it is serialized. GetNewXMLLogName builds
 * a timestamped path for that file. The remaining enums hold the entry types, modes and status
 * values used with these types.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Sage.Install.SparrowSDK.CoreObjects;

using Sage.Install.Sparrow.CoreObjects;
using Sage.Install.SparrowSDK;
using Sage.Install.SparrowSDK.Libraries;

using Microsoft.VisualBasic;

namespace Sage.Install.Sparrow.CoreObjects
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	[ Serializable()]
	[ XmlRootAttribute("PatchLog",IsNullable=false)]
	public class Logger
	{
		/// <summary>
		/// Set when the logger is created and written out as the StartTime attribute; the three
		/// patch strings below stay null until WriteXML fills them.
		/// </summary>
		private DateTime			dStartTime;
		private DateTime			dEndTime;
		private string				sPatchName;
		private string				sPatchVersion;
		private string				sPatchSuiteBuild;

		/// <summary>
		/// Only show_all_dialogs makes AddLogEntry or WriteXML show a box; the two suppress modes
		/// are treated the same way here.
		/// </summary>
		public DIALOG_MODE			DialogMode;

		/// <summary>
		/// ArrayList is untyped, so XmlArrayItem tells the serializer to write each item as a
		/// LogEntry element inside a LogEntries element.
		/// </summary>
		[ XmlArray("LogEntries")]
		[ XmlArrayItem("LogEntry", typeof(LogEntry))]
		public ArrayList			LogEntries	= new ArrayList();

		/// <summary>
		/// XmlSerializer needs this parameterless constructor; the default mode shows all dialogs.
		/// </summary>
		public Logger() 
		{
			dStartTime = DateTime.Now;
			DialogMode = DIALOG_MODE.show_all_dialogs;
		}

		public Logger(DIALOG_MODE dmUseDialogMode)
		{
			dStartTime = DateTime.Now;
			DialogMode = dmUseDialogMode;
		}

		/// <summary>
		/// Entries built this way have DisplayToUser false, so they are recorded but never shown.
		/// </summary>
		public DialogResult AddLogEntry(string Message, ENTRY_TYPE EntryType) 
		{
			LogEntry le = new LogEntry(Message, EntryType);

			return (AddLogEntry(le));
		}

		/// <summary>
		/// The caption constructor sets DisplayToUser true, so the entry is shown with this caption
		/// and Buttons and Icon left at their zero values, OK and None.
		/// </summary>
		public DialogResult AddLogEntry(string Message, ENTRY_TYPE EntryType, string Caption)
		{
			LogEntry le = new LogEntry(Message, EntryType, Caption);

			return (AddLogEntry(le));
		}

		public DialogResult AddLogEntry(string Message, ENTRY_TYPE EntryType, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			LogEntry le = new LogEntry(Message, EntryType, Caption, Buttons, Icon);

			return (AddLogEntry(le));
		}

		/// <summary>
		/// The entry is always stored before any display decision; the result is OK unless a
		/// message box was actually shown.
		/// </summary>
		public DialogResult AddLogEntry(LogEntry inLogEntry)
		{
			DialogResult		preturn = DialogResult.OK;

			LogEntries.Add(inLogEntry);

			if (inLogEntry.DisplayToUser)
			{
				if (inLogEntry.AutoDisplayType)
				{
					if (DialogMode == DIALOG_MODE.show_all_dialogs)
					{
						// The caption and icon come from the entry type, for example FATAL_ERROR
						// shows an error icon titled "A Fatal Error Was Encountered", while
						// GENERAL_EXCEPTION uses a warning icon.
						switch (inLogEntry.EntryType)
						{
						case ENTRY_TYPE.STANDARD_MESSAGE:
							// DefaultDesktopOnly shows the box on the active desktop even though
							// no owner window is passed.
							preturn = MessageBox.Show(	inLogEntry.Message, 
								"Replace this caption", MessageBoxButtons.OK, 
								MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
								MessageBoxOptions.DefaultDesktopOnly);
							break;
						case ENTRY_TYPE.FATAL_ERROR:
							preturn = MessageBox.Show(	inLogEntry.Message, 
								"A Fatal Error Was Encountered", MessageBoxButtons.OK, 
								MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
								MessageBoxOptions.DefaultDesktopOnly);
							break;
						case ENTRY_TYPE.FATAL_EXCEPTION:
							preturn = MessageBox.Show(	inLogEntry.Message, 
								"A Fatal Exception Was Encountered", MessageBoxButtons.OK, 
								MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
								MessageBoxOptions.DefaultDesktopOnly);
							break;
						case ENTRY_TYPE.GENERAL_ERROR:
							preturn = MessageBox.Show(	inLogEntry.Message, "Error!", 
								MessageBoxButtons.OK, MessageBoxIcon.Error, 
								MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
							break;
				
						case ENTRY_TYPE.GENERAL_EXCEPTION:
							preturn = MessageBox.Show(	inLogEntry.Message, "Exception!", 
								MessageBoxButtons.OK, MessageBoxIcon.Warning, 
								MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
							break;
						}

					}
					else
					{
						// In a suppress mode the caller gets OK, as if the user had acknowledged
						// the message.
						preturn = DialogResult.OK;
					}
				}
				else
				{
					if (DialogMode == DIALOG_MODE.show_all_dialogs)
					{
						preturn = MessageBox.Show(	inLogEntry.Message, inLogEntry.Caption, 
							inLogEntry.Buttons, inLogEntry.Icon, 
							MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					}
					else
					{
						preturn = DialogResult.OK;
					}
				}
			}

			return (preturn);
		}

		/// <summary>
		/// Any exception is caught; in show_all_dialogs mode the user sees an OK/Cancel warning
		/// whose answer is ignored, and in other modes the failure is silent.
		/// </summary>
		public void WriteXML(Patch patch, string FQFile)
		{
			try
			{
				string line;
				// The temporary file sits in the target folder, so that folder must exist and be
				// writable, and an existing Temp.log there is overwritten.
				string tempFile		= Path.Combine(Path.GetDirectoryName(FQFile), "Temp.log");

				// These fields must be set before Serialize, because the properties read them to
				// fill the root attributes.
				sPatchName			= patch.Name;
				sPatchVersion		= patch.PatchVersion;
				sPatchSuiteBuild	= patch.PatchSuiteBuild;
				dEndTime			= DateTime.Now;

				XmlSerializer serializer	= new XmlSerializer(typeof(Logger));
				XmlTextWriter textWriter	= new XmlTextWriter(tempFile, Encoding.UTF8);
				XmlSerializerNamespaces ns  = new XmlSerializerNamespaces();
        
				// Passing a namespace list that declares only xsi stops the serializer from adding
				// its default xsd declaration as well.
				ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
        
				// Disposing the base stream closes the temporary file, so it can be reopened for
				// reading below.
				using ( textWriter.BaseStream )
				{
					textWriter.Formatting	= Formatting.Indented;
					serializer.Serialize(textWriter, this, ns);
				}

				System.IO.TextReader tr = new StreamReader(tempFile);
				System.IO.TextWriter tw = new StreamWriter(FQFile);
				
				// The first line is the XML declaration, and the stylesheet instruction has to
				// come after it, because nothing may precede the declaration.
				line = tr.ReadLine();
				tw.WriteLine(line);
				tw.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"PatchLog.xsl\"?>");

				while((line = tr.ReadLine()) != null)
				{
					tw.WriteLine(line);
				}
				
				tr.Close();
				tw.Close();

				// The temporary file is deleted only once both the reader and the writer are
				// closed.
				File.Delete(tempFile);
				
			}
			catch
			{
				if (this.DialogMode == DIALOG_MODE.show_all_dialogs)
				{
					MessageBox.Show(Sage.Install.SparrowSDK.Resources.Errors.ERROR_LOGFILE_WRITING,
						Sage.Install.SparrowSDK.Resources.Errors.ERROR_LOGFILE_WRITING, 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
				}
				else
				{
					// Do nothing.  Instead, we will continue on.
				}
			}

		}

		/// <summary>
		/// The timestamp uses the 12-hour hh, so a morning and an evening run differ only in the
		/// other fields, and two logs for one patch within the same second get the same name.
		/// </summary>
		public string GetNewXMLLogName(Patch patch, string toFolder)
		{
			DateTime		dateTempFolierName = DateTime.Now;
			string logName		= String.Format(patch.Name + " {0}.xml", dateTempFolierName.ToString("MM-dd-yyyy-hh-mm-ss", null));

			return (Path.Combine(toFolder, logName));
		}

		#region Properties

		/// <summary>
		/// XmlSerializer only writes public properties that have both get and set, so the empty
		/// setter lets the value be written, and reading XML back leaves the field unchanged.
		/// </summary>
		[ XmlAttribute(DataType="string")]
		public string StartTime
		{
			get	
			{
				// Uses the current culture's default date and time format.
				return dStartTime.ToString();
			}
			set
			{
			}
		}

		[ XmlAttribute(DataType="string")]
		public string EndTime
		{
			get	
			{
				return dEndTime.ToString();
			}
			set
			{
			}
		}

        [ XmlAttribute(DataType="string")]
        public string PatchName
        {
            get {
                return sPatchName;
            }
            set 
            {
            }
        }

		[ XmlAttribute(DataType="string")]
		public string PatchVersion
		{
			get	
			{
				return sPatchVersion;
			}
			set
			{
			}
		}
        
		[ XmlAttribute(DataType="string")]
        public string PatchSuiteBuild
        {
            get {
                return sPatchSuiteBuild;
            }
            set 
            {
            }
        }

		#endregion
	}

	#region DialogAction
	/// <summary>
	/// CustomDialog.DialogType is matched against these strings; they are constants so they can
	/// serve as case labels.
	/// </summary>
	public struct DIALOG_TYPES
	{
		public const string TEXT_INPUT	= "TEXT_INPUT";
		public const string PATH_INPUT	= "PATH_INPUT";

		public DIALOG_TYPES(string s)
		{
		}
	}
	#endregion 
	
	/// <summary>
	/// Description of DialogManager.
	/// </summary>
	public sealed class DialogManager
	{
		static DIALOG_TYPES dt;

		static DialogManager ()
		{
			dt				= new DIALOG_TYPES("");
		}

		/// <summary>
		/// Dialogs are handled in list order and each value is stored back on its dialog; the
		/// result is the AND of every AddVariable call, and any exception returns false and skips
		/// the remaining dialogs.
		/// </summary>
		public static bool DisplayInputDialogs(Patch inPatch)
		{
			bool preturn	= true;

			try
			{
				foreach (CustomDialog dlg in inPatch.CustomDialogs)
				{
					switch (dlg.DialogType)
					{
						case DIALOG_TYPES.TEXT_INPUT:
						{
							// Passing -1 for both positions centers the box, which is pre-filled
							// with the dialog's current value; Cancel returns an empty string, and
							// that is stored as the value.
							dlg.VariableValue	= Interaction.InputBox(dlg.DialogText, dlg.Caption, dlg.VariableValue, -1, -1);
							preturn				&= StrMan.AddVariable(dlg.VariableName, dlg.VariableValue);
							break;
						}
						case DIALOG_TYPES.PATH_INPUT:
						{
							string pathName		= "";
							// Repeats until a path is accepted; an empty answer, including Cancel,
							// ends the whole process with exit code -1.
							do
							{
								pathName		= Interaction.InputBox(dlg.DialogText, dlg.Caption, dlg.VariableValue, -1, -1);
								if (pathName == "")
								{
									Environment.Exit(-1);
									break;
								}

								// With MustExist the text must name an existing directory; without
								// it any non-empty text is accepted.
								if ((dlg.MustExist) && (!Directory.Exists(pathName)))
								{
									MessageBox.Show(	"The path \"" + pathName + "\" was not found and is necessary to complete this update.  Please try again.", 
										"Path Not Found", MessageBoxButtons.OK);
								}
								else if ((!dlg.MustExist) || (Directory.Exists(pathName)))
								{
									break;
								}
								else
								{
									MessageBox.Show(	"The path \"" + pathName + "\" was not found.  Please try again.", 
										"Path Not Found", MessageBoxButtons.OK);
								}
							}	
							while (true);
							
							dlg.VariableValue	= pathName;

							preturn				&= StrMan.AddVariable(dlg.VariableName, dlg.VariableValue);
							break;
						}
						default:
						{
							break;
						}
					}
					
				}
			}
			catch (Exception)
			{
				preturn				= false;
			}

			return (preturn);
		}
	}

	/// <summary>
	/// Description of LogEntry.
	/// </summary>
	[ Serializable()]
	public class LogEntry
	{
		private string				sMessage;
		private bool				bDisplay;
		private bool				bAutoDisplayType;
		private DateTime			dEntryTime;
		private ENTRY_TYPE			eEntryType;
		private string				sMbCaption;
		private MessageBoxButtons	mbButtons;
		private MessageBoxIcon		mbIcon;

		public LogEntry()
		{
		}

		public LogEntry(string Message, ENTRY_TYPE EntryType)
		{
			eEntryType			= EntryType;
			sMessage			= Message;
			dEntryTime			= DateTime.Now;
			bDisplay			= false;
			sMbCaption			= "";
		}

		public LogEntry(string Message, ENTRY_TYPE EntryType, string Caption) : this(Message, EntryType)
		{
			bDisplay			= true;
			bAutoDisplayType	= false;
			sMbCaption			= Caption;
		}

		public LogEntry(string Message, ENTRY_TYPE EntryType, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon) : this(Message, EntryType, Caption)
		{
			bAutoDisplayType	= false;
			sMbCaption			= Caption;
			mbButtons			= Buttons;
			mbIcon				= Icon;
		}

		#region Properties

		public string EntryTime {
			get	{
				return dEntryTime.ToString();
			}
			set 
			{
			}
		}

		public ENTRY_TYPE EntryType {
			get {
				return eEntryType;
			}
			set 
			{
			}
		}

		public bool DisplayToUser {
			get {
				return bDisplay;
			}
			set 
			{
			}
		}

		public string Message {
			get {
				return sMessage;
			}
			set 
			{
			}
		}

		public string Caption {
			get {
				return sMbCaption;
			}
			set 
			{
			}
		}

		[ XmlIgnore()]
		public MessageBoxButtons Buttons {
			get {
				return mbButtons;
			}
			set 
			{
			}
		}

		[ XmlIgnore()]
		public MessageBoxIcon Icon {
			get {
				return mbIcon;
			}
			set 
			{
			}
		}

		[ XmlIgnore()]
		public bool AutoDisplayType {
			get {
				return bAutoDisplayType;
			}
			set 
			{
			}
		}

		#endregion
	}

	/// <summary>
	/// Log entries store this type, and it is serialized by member name.
	/// </summary>
	[ Serializable()]
	public enum ENTRY_TYPE
	{
		STANDARD_MESSAGE	= 0,
		GENERAL_ERROR		= 1,
		GENERAL_EXCEPTION	= 2,
		FATAL_ERROR			= 3,
		FATAL_EXCEPTION		= 4
	}
}

namespace Sage.Install.Sparrow
{
	/// <summary>
	/// The values are powers of two so states can be combined, for example file_is_too_old plus
	/// file_meets_max_ver gives 17.
	/// </summary>
	[ Flags()]
	internal enum CLIENT_MACHINE_STATE
	{
		is_undefined					= 0,
		file_is_too_old					= 1,
		file_is_too_new					= 2,
		file_is_missing					= 4,
		file_meets_min_ver				= 8,
		file_meets_max_ver				= 16,
		file_meets_ver_requirement		= 32,
		file_is_up_to_date				= 64,
		file_is_not_up_to_date			= 128,
		pm_product_version_failure		= 256,
		machine_invalid_configuration	= 512
	}

	internal enum COUNTRY_CODE
	{
		en_aus	= 1,
		en_can	= 2,
		en_us	= 3
	}

	/// <summary>
	/// Only show_all_dialogs changes behavior in the logger and dialog code; the other two modes
	/// both suppress message boxes.
	/// </summary>
	public enum DIALOG_MODE
	{
		show_all_dialogs				= 0,
		suppress_all_dialogs			= 1,
		suppress_all_user_input_dialogs	= 2
	}

	public enum EXECUTION_LEVEL
	{
		ALL_LEVELS		= 0,
		PATCH_LEVEL		= 1,
		PRODUCT_LEVEL	= 2
	}

	public enum SPARROW_BEHAVIOR
	{
		/// <summary>
		/// DEFAULT and EXECUTE_PATCH share the value 1, so they compare equal.
		/// </summary>
		DEFAULT								= 1,
		EXECUTE_PATCH						= 1,
		EXECUTE_TOOL_PMDVERSIONAUTOMATOR	= 2
	}

	public enum TARGET_ENVIRONMENT
	{
		ALL_ENVIRONMENTS	= 1,
		SERVER_ONLY			= 2,
		WORKSTATION_ONLY	= 3
	}

	public enum UPDATE_STATUS
	{
		unknown					= 0,
		update_succeeded		= 1,
		update_failed			= 2,
		requirements_met		= 3,
		requirements_failed		= 4,
		rollback_required		= 5,
		no_products_installed	= 6,
		update_not_needed		= 7,
		update_cancelled		= 8
	}
}
