/*
 * Carries the resource-requested callback, a single method that takes an args object, between
 * native and managed code. Native callers reach the managed implementation through the one vtable
 * entry, which rebuilds the args from their pointer and turns exceptions into HRESULTs. Managed
 * callers of a native object go through the explicit implementation to a static helper. The helper
 * marshals the args, calls slot 6, releases them and throws on a failure code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("DCF328C0-012C-40F5-BB28-3A1C714D027D")]
    unsafe interface IWidgetResourceProvider : global::Microsoft.Windows.Widgets.Providers.IWidgetResourceProvider
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetResourceProvider()
        {
            // The single function pointer fills slot 6, the first after the standard six IUnknown
            // and IInspectable slots, matching the helper's index.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetResourceProvider),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnResourceRequested_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnResourceRequested_0(IntPtr thisPtr, IntPtr args)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetResourceProvider>(thisPtr).OnResourceRequested(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetResourceRequestedArgs.FromAbi(args));
            }
            catch (Exception __exception__)
            {
                // No exception may leave an UnmanagedCallersOnly method. It is stored as error
                // info for the native caller and converted into the returned failure HRESULT.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetResourceProvider.OnResourceRequested(global::Microsoft.Windows.Widgets.Providers.WidgetResourceRequestedArgs args)
        {
            IWidgetResourceProviderMethods.OnResourceRequested(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetResourceProvider).TypeHandle), args);
        }
        
    }

    public static partial class IWidgetResourceProviderMethods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetResourceProvider.AbiToProjectionVftablePtr;

        public static unsafe void OnResourceRequested(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetResourceRequestedArgs args)
        {
            IntPtr __args = MarshalInspectable<object>.FromManaged(args);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __args);
            // The marshaled args are released before ThrowExceptionForHR runs, so cleanup happens
            // on success and on failure.
            MarshalInspectable<object>.DisposeAbi(__args);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
