/*
 * Connects the widget-manager interface to both native and managed callers; it has five
 * operations: update, list ids, fetch one info, fetch all infos and delete. The static constructor
 * fills a vtable whose five entries, in that order, find the managed implementation from the
 * native this pointer. They convert HSTRING and object arguments, write any result through the
 * caller's out pointers and turn exceptions into HRESULTs. In the other direction, each explicit
 * implementation takes the object reference for this interface from the wrapped native object and
 * forwards to a static helper in IWidgetManagerMethods.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("71CB10C0-671E-48E3-B995-207940397123")]
    unsafe interface IWidgetManager : global::Microsoft.Windows.Widgets.Providers.IWidgetManager
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetManager()
        {
            // Entry order fixes the native slot numbers. After the three IUnknown and three
            // IInspectable slots, UpdateWidget is slot 6, GetWidgetIds 7, GetWidgetInfo 8,
            // GetWidgetInfos 9 and DeleteWidget 10, so reordering these arguments changes which
            // method a native caller reaches.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetManager),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_UpdateWidget_0,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, int*, IntPtr*, int>)&Do_Abi_GetWidgetIds_1,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr*, int>)&Do_Abi_GetWidgetInfo_2,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, int*, IntPtr*, int>)&Do_Abi_GetWidgetInfos_3,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_DeleteWidget_4);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_UpdateWidget_0(IntPtr thisPtr, IntPtr widgetUpdateRequestOptions)
        {
            try
            {
                // FromAbi turns the incoming pointer into the projected options object before the
                // managed implementation sees it.
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager>(thisPtr).UpdateWidget(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetUpdateRequestOptions.FromAbi(widgetUpdateRequestOptions));
            }
            catch (Exception __exception__)
            {
                // Catching everything is required because an exception escaping an
                // UnmanagedCallersOnly method ends the process. SetErrorInfo keeps the details
                // available to the native caller, and GetHRForException supplies the failure code
                // that is returned.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_GetWidgetIds_1(IntPtr thisPtr, int* __return_valueSize, IntPtr* __return_value)
        {
            try
            {
                // An array result crosses the boundary as a length plus a pointer to an array of
                // HSTRINGs; for an empty result the size written is 0. A null result makes the
                // Length read throw, and the catch below returns that as a failure HRESULT.
                string[] __result = ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager>(thisPtr).GetWidgetIds();
                *__return_valueSize = __result.Length;
                *__return_value = MarshalString.FromManagedArray(__result);
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        /// <summary>
        /// The widget id arrives as an HSTRING and is converted to a string. The returned
        /// WidgetInfo is marshaled to an inspectable pointer and written to the caller's out slot,
        /// which is left unwritten if the lookup throws.
        /// </summary>
        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_GetWidgetInfo_2(IntPtr thisPtr, IntPtr widgetId, IntPtr* __return_value)
        {
            try
            {
                *__return_value = MarshalInspectable<object>.FromManaged(ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager>(thisPtr).GetWidgetInfo(MarshalString.FromAbi(widgetId)));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_GetWidgetInfos_3(IntPtr thisPtr, int* __return_valueSize, IntPtr* __return_value)
        {
            try
            {
                // Same length-plus-pointer pattern as GetWidgetIds, except that each element is
                // marshaled as a WidgetInfo object rather than as a string.
                global::Microsoft.Windows.Widgets.Providers.WidgetInfo[] __result = ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager>(thisPtr).GetWidgetInfos();
                *__return_valueSize = __result.Length;
                *__return_value = MarshalInspectable<global::Microsoft.Windows.Widgets.Providers.WidgetInfo>.FromManagedArray(__result);
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_DeleteWidget_4(IntPtr thisPtr, IntPtr widgetId)
        {
            try
            {
                // On the manager side, deletion takes only the widget id; the provider-side
                // DeleteWidget also receives a custom-state string.
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager>(thisPtr).DeleteWidget(MarshalString.FromAbi(widgetId));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        /// <summary>
        /// Managed-to-native direction: a wrapped native object cast to the projected interface
        /// lands here. GetObjectReferenceForType picks the reference for this interface before the
        /// call is forwarded to the static helper.
        /// </summary>
        void global::Microsoft.Windows.Widgets.Providers.IWidgetManager.UpdateWidget(global::Microsoft.Windows.Widgets.Providers.WidgetUpdateRequestOptions widgetUpdateRequestOptions)
        {
            IWidgetManagerMethods.UpdateWidget(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager).TypeHandle), widgetUpdateRequestOptions);
        }

        string[] global::Microsoft.Windows.Widgets.Providers.IWidgetManager.GetWidgetIds()
        {
            return IWidgetManagerMethods.GetWidgetIds(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager).TypeHandle));
        }

        global::Microsoft.Windows.Widgets.Providers.WidgetInfo global::Microsoft.Windows.Widgets.Providers.IWidgetManager.GetWidgetInfo(string widgetId)
        {
            return IWidgetManagerMethods.GetWidgetInfo(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager).TypeHandle), widgetId);
        }

        global::Microsoft.Windows.Widgets.Providers.WidgetInfo[] global::Microsoft.Windows.Widgets.Providers.IWidgetManager.GetWidgetInfos()
        {
            return IWidgetManagerMethods.GetWidgetInfos(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager).TypeHandle));
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetManager.DeleteWidget(string widgetId)
        {
            IWidgetManagerMethods.DeleteWidget(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager).TypeHandle), widgetId);
        }
        
    }

    public static partial class IWidgetManagerMethods
    {
        /// <summary>
        /// Returns the table allocated in the ABI interface's static constructor, so both names
        /// refer to the same vtable.
        /// </summary>
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetManager.AbiToProjectionVftablePtr;
    }
}
