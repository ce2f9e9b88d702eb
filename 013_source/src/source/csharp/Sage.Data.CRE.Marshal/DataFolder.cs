using System;
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Interface to the Bee data folder object.
	/// </summary>
	/// <remarks>
	/// The data folder object is intended to encapsulate the management of the Bee TransData
	/// environment. This management includes the XIO layer, the dictionary cache, the TSIO layer,
	/// the data cache, the AutoDE network, the database locking, VAR file management and miscellaneous
	/// other utility functions.
	/// </remarks>
	public sealed partial class DataFolder : Sage.Data.CRE.Transactional.IVirtualDataFolder
	{
		/// <summary>
		/// Both constructors start this at IntPtr.Zero. The XIO classes turn it into a raw pointer
		/// for every native call, so its value must not change while they are in use.
		/// </summary>
		private System.IntPtr m_handle;
		private System.String m_folder;
		/// <summary>
		/// Holds only bit 0 of the cursor mode. The other mode bits are not kept on this object.
		/// </summary>
		private System.Boolean m_exclusive;
		private System.Boolean m_upgradeControlFile;

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.DataFolder"/> class.
		/// </summary>
		/// <remarks>
		/// This constructor initializes the data folder object and automatically attempts to
		/// connect to and open the AutoDE network and upgrades the control file as required.
		/// </remarks>
		/// <param name="folder">
		/// A string value providing the data folder to use during opening the AutoDE network and
		/// opening TSIO files.
		/// </param>
		/// <param name="mode">
		/// A <see cref="Sage.Data.CRE.Transactional.CursorMode"/> value providing the initial cursor mode
		/// to use when first opening the AutoDE network.
		/// </param>
		/// <param name="uid">
		/// A string providing the user identification name to use when connecting to the
		/// remote server of the AutoDE network.
		/// </param>
		/// <param name="pwd">
		/// A string to use when connecting to the remote server of the AutoDE network.
		/// </param>
		/// <exception cref="Sage.Data.CRE.Transactional.VirtualDataLayerException">
		/// The following exceptions may be thrown by this constructor:
		/// - The Bee environment cannot initialize due to corruption or incorrect environment settings;
		/// - The data folder is specified using the wrong case, for example, the folder name is specified as lower case but the actual folder name is in upper case;
		/// - The configuration of NetBIOS, NetBEUI, or IPX on client and server are inconsistent;
		/// - The cursor mode does not match the mode of the TSIO file;
		/// - The cursor mode is exclusive but one or more TSIO file exists open by another Bee executable;
		/// - The user identification name or password does not match your company's login name and password;
		/// - There are no connections available on the server, network wide, for connection;
		/// - The network is inactive or overloaded and consequently the request for connection times out;
		/// - The status returned by the server is an unknown value;
		/// - There is a gateway error, and the server has rejected a connection request;
		/// - There is a presentation error, and the internal data replication between client-to-server nodes has failed;
		/// - There is a resource error, the server has returned a AD_ERR_NOT_FOUND error code to the client;
		/// - There is a session error, and either the client or the server has dropped the connection between them;
		/// - There is a transient credit error, the credit logic required by flow control has failed non-deterministically;
		/// - There is a transport error, the 6-way protocol has failed non-deterministically;
		/// - There is a version conflict, Bee Program code is incompatible with the Bee AutoDE libraries.
		/// </exception>
		public DataFolder(String folder, Sage.Data.CRE.Transactional.CursorMode mode, String uid, String pwd)
		{
			m_handle = System.IntPtr.Zero;
			m_folder = folder;
			// Only bit 0 of the cursor mode decides exclusive use. A mode of 3 gives true and a
			// mode of 2 gives false. No other bit affects this flag.
			m_exclusive = (((System.Int32)mode & 1) != 0);
			// This overload always applies a control file upgrade when one is required.
			m_upgradeControlFile = true;
			// Called last, so the folder, the exclusive flag and the upgrade choice are all set
			// before the environment is opened and connected with the given credentials.
			Initialize(uid, pwd);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sage.Data.CRE.Transactional.DataFolder"/> class.
		/// </summary>
		/// <remarks>
		/// This constructor initializes the data folder object and optionally attempts to
		/// connect to and open the AutoDE network and upgrades the control file as required.
		/// </remarks>
		/// <param name="folder">
		/// A string value providing the data folder to use during opening the AutoDE network and
		/// opening TSIO files.
		/// </param>
		/// <param name="mode">
		/// A <see cref="Sage.Data.CRE.Transactional.CursorMode"/> value providing the initial cursor mode
		/// to use when first opening the AutoDE network.
		/// </param>
		/// <param name="uid">
		/// A string providing the user identification name to use when connecting to the
		/// remote server of the AutoDE network.
		/// </param>
		/// <param name="pwd">
		/// A string to use when connecting to the remote server of the AutoDE network.
		/// </param>
		/// <param name="upgradeControlFile">
		/// A boolean value whether to upgrade the control file if the remote server reports
		/// that an upgrade is required.
		/// </param>
		/// <exception cref="Sage.Data.CRE.Transactional.VirtualDataLayerException">
		/// The following exceptions may be thrown by this constructor:
		/// - The Bee environment cannot initialize due to corruption or incorrect environment settings;
		/// - The data folder is specified using the wrong case, for example, the folder name is specified as lower case but the actual folder name is in upper case;
		/// - The configuration of NetBIOS, NetBEUI, or IPX on client and server are inconsistent;
		/// - The cursor mode does not match the mode of the TSIO file;
		/// - The cursor mode is exclusive but one or more TSIO file exists open by another Bee executable;
		/// - The user identification name or password does not match your company's login name and password;
		/// - There are no connections available on the server, network wide, for connection;
		/// - The network is inactive or overloaded and consequently the request for connection times out;
		/// - The status returned by the server is an unknown value;
		/// - There is a gateway error, and the server has rejected a connection request;
		/// - There is a presentation error, and the internal data replication between client-to-server nodes has failed;
		/// - There is a resource error, the server has returned a AD_ERR_NOT_FOUND error code to the client;
		/// - There is a session error, and either the client or the server has dropped the connection between them;
		/// - There is a transient credit error, the credit logic required by flow control has failed non-deterministically;
		/// - There is a transport error, the 6-way protocol has failed non-deterministically;
		/// - There is a version conflict, Bee Program code is incompatible with the Bee AutoDE libraries.
		/// </exception>
		public DataFolder(String folder, Sage.Data.CRE.Transactional.CursorMode mode, String uid, String pwd, [MarshalAs(UnmanagedType.U1)] System.Boolean upgradeControlFile)
		{
			m_handle = System.IntPtr.Zero;
			m_folder = folder;
			// Same bit 0 rule as the four-argument constructor. For example, mode 1 is exclusive
			// and mode 0 is not.
			m_exclusive = (((System.Int32)mode & 1) != 0);
			// The caller decides whether a required control file upgrade is applied.
			m_upgradeControlFile = upgradeControlFile;
			// All fields are assigned before Initialize runs, as in the four-argument constructor.
			Initialize(uid, pwd);
		}

		/// <summary>
		/// Get a handle pointing to the memory used by the Bee environment.
		/// </summary>
		public System.IntPtr Handle
		{
			// Returns the stored value without any check. Callers get IntPtr.Zero when no handle
			// has been set.
			get
			{
				return m_handle;
			}
		}
	}
}
