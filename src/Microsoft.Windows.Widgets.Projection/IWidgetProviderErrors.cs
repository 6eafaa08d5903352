/*
 * Carries the error-info-reported callback, a single method that takes an args object, between
 * native and managed code. Native callers enter through the one vtable entry, which finds the
 * managed implementation from the this pointer, rebuilds the args and converts exceptions into
 * HRESULTs. Managed callers of a native object go through the explicit implementation to a static
 * helper. The helper marshals the args, calls slot 6, releases them and throws on failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("90C1B5F0-0D3A-4AC6-ABB7-C97B367B8FCC")]
    unsafe interface IWidgetProviderErrors : global::Microsoft.Windows.Widgets.Providers.IWidgetProviderErrors
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetProviderErrors()
        {
            // The single entry becomes slot 6 of the native table, matching the index the helper's
            // call uses.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetProviderErrors),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnErrorInfoReported_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnErrorInfoReported_0(IntPtr thisPtr, IntPtr args)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProviderErrors>(thisPtr).OnErrorInfoReported(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetErrorInfoReportedArgs.FromAbi(args));
            }
            catch (Exception __exception__)
            {
                // SetErrorInfo records the exception's details for the native caller before
                // GetHRForException maps it to the returned failure code. Without the catch, the
                // exception would cross an UnmanagedCallersOnly boundary and terminate the
                // process.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProviderErrors.OnErrorInfoReported(global::Microsoft.Windows.Widgets.Providers.WidgetErrorInfoReportedArgs args)
        {
            IWidgetProviderErrorsMethods.OnErrorInfoReported(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProviderErrors).TypeHandle), args);
        }
        
    }

    public static partial class IWidgetProviderErrorsMethods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetProviderErrors.AbiToProjectionVftablePtr;

        public static unsafe void OnErrorInfoReported(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetErrorInfoReportedArgs args)
        {
            IntPtr __args = MarshalInspectable<object>.FromManaged(args);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __args);
            // The args reference is released before ThrowExceptionForHR, so a failure does not
            // skip the cleanup.
            MarshalInspectable<object>.DisposeAbi(__args);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
