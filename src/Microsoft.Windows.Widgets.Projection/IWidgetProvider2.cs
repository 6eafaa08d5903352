/*
 * Carries the single customization-request callback between native and managed code. Native
 * callers reach a managed implementation through the one-entry vtable built in the static
 * constructor, which rebuilds the args object from its pointer and reports exceptions as HRESULTs.
 * Managed callers of a native object go through the explicit implementation to the static helper.
 * That helper marshals the args, calls slot 6, releases the marshaled value and throws on failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("38C3A963-DD93-479D-9276-04BF84EE1816")]
    unsafe interface IWidgetProvider2 : global::Microsoft.Windows.Widgets.Providers.IWidgetProvider2
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetProvider2()
        {
            // As the only entry it occupies slot 6, the first after the three IUnknown and three
            // IInspectable slots, which is why the helper below indexes 6.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetProvider2),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnCustomizationRequested_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnCustomizationRequested_0(IntPtr thisPtr, IntPtr customizationRequestedArgs)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider2>(thisPtr).OnCustomizationRequested(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetCustomizationRequestedArgs.FromAbi(customizationRequestedArgs));
            }
            catch (Exception __exception__)
            {
                // Catching is required because an exception must not escape an
                // UnmanagedCallersOnly method. The native caller gets the HRESULT along with the
                // stored error info.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider2.OnCustomizationRequested(global::Microsoft.Windows.Widgets.Providers.WidgetCustomizationRequestedArgs customizationRequestedArgs)
        {
            IWidgetProvider2Methods.OnCustomizationRequested(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider2).TypeHandle), customizationRequestedArgs);
        }
        
    }

    public static partial class IWidgetProvider2Methods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetProvider2.AbiToProjectionVftablePtr;

        public static unsafe void OnCustomizationRequested(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetCustomizationRequestedArgs customizationRequestedArgs)
        {
            IntPtr __customizationRequestedArgs = MarshalInspectable<object>.FromManaged(customizationRequestedArgs);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __customizationRequestedArgs);
            // Released before the HRESULT check, so the marshaled args are freed whether or not
            // the provider call failed.
            MarshalInspectable<object>.DisposeAbi(__customizationRequestedArgs);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
