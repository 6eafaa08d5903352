/*
 * Carries the message-received callback, a single method that takes an args object, across the
 * native and managed boundary. Native callers enter the one vtable entry, which locates the
 * managed implementation from the this pointer, converts the args and reports exceptions as
 * HRESULTs. Managed callers of a native object use the explicit implementation, which passes this
 * interface's object reference to a helper. The helper marshals the args, calls slot 6 and
 * releases them before checking the result.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("EA4DC186-9E24-4B35-A5EF-A9F5DF72D6AC")]
    unsafe interface IWidgetProviderMessage : global::Microsoft.Windows.Widgets.Providers.IWidgetProviderMessage
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetProviderMessage()
        {
            // One entry means one interface slot, index 6, after the three IUnknown and three
            // IInspectable slots; the helper below calls that index.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetProviderMessage),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnMessageReceived_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnMessageReceived_0(IntPtr thisPtr, IntPtr args)
        {
            try
            {
                // FromAbi turns the native args pointer into a projected
                // WidgetMessageReceivedArgs. An exception from that conversion or from the handler
                // is caught below and returned as an HRESULT.
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProviderMessage>(thisPtr).OnMessageReceived(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetMessageReceivedArgs.FromAbi(args));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            // Returning 0 tells the native caller the call succeeded.
            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProviderMessage.OnMessageReceived(global::Microsoft.Windows.Widgets.Providers.WidgetMessageReceivedArgs args)
        {
            IWidgetProviderMessageMethods.OnMessageReceived(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProviderMessage).TypeHandle), args);
        }
        
    }

    public static partial class IWidgetProviderMessageMethods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetProviderMessage.AbiToProjectionVftablePtr;

        public static unsafe void OnMessageReceived(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetMessageReceivedArgs args)
        {
            IntPtr __args = MarshalInspectable<object>.FromManaged(args);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __args);
            // Released before the HRESULT check, so a failed call still frees the marshaled args.
            MarshalInspectable<object>.DisposeAbi(__args);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
