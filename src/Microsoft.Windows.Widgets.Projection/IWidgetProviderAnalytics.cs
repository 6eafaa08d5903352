/*
 * Carries the analytics-info-reported callback, a single method that takes an args object, in both
 * directions. Native calls enter the vtable entry, which locates the managed implementation from
 * the this pointer, converts the args with FromAbi and returns an HRESULT. Managed calls on a
 * native object go through the explicit implementation to a helper. The helper marshals the args,
 * calls slot 6 and releases them before checking the result.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("661985A5-D187-482D-9EEF-6FDA05D21845")]
    unsafe interface IWidgetProviderAnalytics : global::Microsoft.Windows.Widgets.Providers.IWidgetProviderAnalytics
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetProviderAnalytics()
        {
            // With one function pointer the table has a single interface slot, index 6, which is
            // the index the helper's call uses.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetProviderAnalytics),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnAnalyticsInfoReported_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnAnalyticsInfoReported_0(IntPtr thisPtr, IntPtr args)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProviderAnalytics>(thisPtr).OnAnalyticsInfoReported(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetAnalyticsInfoReportedArgs.FromAbi(args));
            }
            catch (Exception __exception__)
            {
                // Exceptions stop here because none may cross an UnmanagedCallersOnly boundary.
                // The native caller receives the failure code and the stored error info.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProviderAnalytics.OnAnalyticsInfoReported(global::Microsoft.Windows.Widgets.Providers.WidgetAnalyticsInfoReportedArgs args)
        {
            // Looks up the object reference for this interface's type handle and forwards it, with
            // args, to the static helper.
            IWidgetProviderAnalyticsMethods.OnAnalyticsInfoReported(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProviderAnalytics).TypeHandle), args);
        }
        
    }

    public static partial class IWidgetProviderAnalyticsMethods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetProviderAnalytics.AbiToProjectionVftablePtr;

        public static unsafe void OnAnalyticsInfoReported(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetAnalyticsInfoReportedArgs args)
        {
            IntPtr __args = MarshalInspectable<object>.FromManaged(args);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __args);
            MarshalInspectable<object>.DisposeAbi(__args);
            // Throws only for a failure HRESULT; by this point the marshaled args have already
            // been released.
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
