// Stands in for the rest of the tsSending interop assembly (009_Code holds its classes, interfaces and event
// helpers): the coclass interfaces, the cover-page and error interfaces and the event interfaces tlbimp generates
// beside them. Interop declarations only: the native COM server can't be activated here and nothing calls it.
using System.Runtime.InteropServices;

namespace Interop.tsSending
{
	[ComImport, Guid("00000000-0000-0000-0000-000000000010"), CoClass(typeof(RecipientClass))]
	public interface Recipient : IRecipient { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000011"), CoClass(typeof(SendControlClass))]
	public interface SendControl : ISendControl { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000012"), CoClass(typeof(SendDataObjectClass))]
	public interface SendDataObject : ISendDataObject { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000013"), CoClass(typeof(SendProcessClass))]
	public interface SendProcess : ISendProcess { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000014"), CoClass(typeof(SendSettingsControlClass))]
	public interface SendSettingsControl : ISendSettingsControl { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000015"), CoClass(typeof(FileClass))]
	public interface File : IFile { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000016")]
	public interface ICoverPage { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000017"), CoClass(typeof(CoverPageClass))]
	public interface CoverPage : ICoverPage { }

	[ComImport, Guid("00000000-0000-0000-0000-000000000018")]
	public interface SendError { }

	[ComImport, Guid("F1319D00-8AD1-4C5C-BF12-B97B41EF3E26"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _ISendSettingsControlEvents { }

	[ComImport, Guid("15D245F6-22E3-4A77-804D-C619A6DDC4A9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _ISendControlEvents { }

	[ComVisible(false)]
	public interface _ISendSettingsControlEvents_Event { }

	[ComVisible(false)]
	public interface _ISendControlEvents_Event { }
}
