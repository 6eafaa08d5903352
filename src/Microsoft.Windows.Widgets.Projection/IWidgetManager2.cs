/*
 * Carries the single SendMessageToContent call, which takes a widget id and a message string,
 * across the native and managed boundary. Native callers enter through the vtable entry, which
 * converts both HSTRINGs and calls the managed implementation. Managed callers of a native object
 * go through the explicit implementation and the static helper, which marshals both strings, calls
 * slot 6 and frees them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("55C65A27-8845-406C-9EE1-1E79F0556BEF")]
    unsafe interface IWidgetManager2 : global::Microsoft.Windows.Widgets.Providers.IWidgetManager2
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetManager2()
        {
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetManager2),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>)&Do_Abi_SendMessageToContent_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_SendMessageToContent_0(IntPtr thisPtr, IntPtr widgetId, IntPtr message)
        {
            try
            {
                // Both HSTRINGs are converted to managed strings before the managed implementation
                // runs; a conversion failure is caught below like any other exception.
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager2>(thisPtr).SendMessageToContent(MarshalString.FromAbi(widgetId), MarshalString.FromAbi(message));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetManager2.SendMessageToContent(string widgetId, string message)
        {
            IWidgetManager2Methods.SendMessageToContent(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager2).TypeHandle), widgetId, message);
        }
        
    }

    public static partial class IWidgetManager2Methods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetManager2.AbiToProjectionVftablePtr;

        public static unsafe void SendMessageToContent(ObjectReference _obj, string widgetId, string message)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            IntPtr __message = MarshalString.FromManaged(message);
            // Slot 6 is the first method after the three IUnknown and three IInspectable entries,
            // matching the only entry that AllocateVtable receives above.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __widgetId, __message);
            // Both HSTRINGs are released before the HRESULT is turned into an exception, so a
            // failed call does not leave them alive.
            MarshalString.DisposeAbi(__widgetId);
            MarshalString.DisposeAbi(__message);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
