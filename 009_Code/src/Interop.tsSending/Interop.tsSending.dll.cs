/*
 * Bridges managed code to COM connection points for two outgoing event interfaces, with one sink
 * helper and one event provider per interface. Each sink helper implements its COM event interface
 * and carries an int cookie that starts at zero. Each event provider wraps an object cast to
 * IConnectionPointContainer. Its Init asks that container for the connection point of one fixed
 * interface ID and starts an empty helper list, so Init must run before that connection point or
 * list is used. Dispose runs the finalizer path once, then stops the garbage collector from
 * repeating it.
 */
#pragma warning disable CS1591

namespace Interop.tsSending
{
    /// <summary>
    /// Class used for Advised link to _ISendSettingsControlEvents interface
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ISendSettingsControlEvents_SinkHelper : tsSending._ISendSettingsControlEvents
    {
        /// <summary>
        /// Starts at zero; its int type matches the cookie that IConnectionPoint.Advise hands out
        /// and Unadvise takes.
        /// </summary>
        public int m_dwCookie;

        internal _ISendSettingsControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// Event sink implementation to connect the Advised events of the _ISendSettingsControlEvents interface
    /// </summary>
    sealed partial class _ISendSettingsControlEvents_EventProvider : tsSending._ISendSettingsControlEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and read by Init, so a null container makes Init throw
        /// NullReferenceException.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            global::System.Guid tempGuid = new global::System.Guid(new byte[] { 0x00,0x9d,0x31,0xf1,0xd1,0x8a,0x5c,0x4c,0xbf,0x12,0xb9,0x7b,0x41,0xef,0x3e,0x26 });
            // If the container has no connection point for this ID, the failing HRESULT is thrown
            // as a COMException, and the field below keeps its previous value.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out pConnectionPoint);
            m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            // A new list replaces any earlier one, so calling Init again drops the references to
            // helpers already stored.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        /// <summary>
        /// The cast throws InvalidCastException when the object does not support
        /// IConnectionPointContainer; null passes through the cast and only fails later, in Init.
        /// </summary>
        public _ISendSettingsControlEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            // Invoking the virtual Object.Finalize through reflection dispatches to this
            // instance's most derived Finalize, so any finalizer runs now, during Dispose.
            typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Without this call the garbage collector would later run the same finalizer a second
            // time.
            global::System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Class used for Advised link to _ISendControlEvents interface
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ISendControlEvents_SinkHelper : tsSending._ISendControlEvents
    {
        public int m_dwCookie;

        internal _ISendControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// Event sink implementation to connect the Advised events of the _ISendControlEvents interface
    /// </summary>
    sealed partial class _ISendControlEvents_EventProvider : tsSending._ISendControlEvents_Event, global::System.IDisposable
    {
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lookup as the settings-events provider but with a different interface ID, so the
        /// two providers attach to separate connection points of the same kind of container.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            global::System.Guid tempGuid = new global::System.Guid(new byte[] { 0xf6,0x45,0xd2,0x15,0xe3,0x22,0x77,0x4a,0x80,0x4d,0xc6,0x19,0xa6,0xdd,0xc4,0xa9 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out pConnectionPoint);
            m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        public _ISendControlEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
