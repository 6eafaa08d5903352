using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("5C5774CC-72A0-452D-B9ED-075C0DD25EED")]
    unsafe interface IWidgetProvider : global::Microsoft.Windows.Widgets.Providers.IWidgetProvider
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_CreateWidget_0(IntPtr thisPtr, IntPtr widgetContext)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).CreateWidget(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetContext.FromAbi(widgetContext));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_DeleteWidget_1(IntPtr thisPtr, IntPtr widgetId, IntPtr customState)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).DeleteWidget(MarshalString.FromAbi(widgetId), MarshalString.FromAbi(customState));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnActionInvoked_2(IntPtr thisPtr, IntPtr actionInvokedArgs)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).OnActionInvoked(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetActionInvokedArgs.FromAbi(actionInvokedArgs));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnWidgetContextChanged_3(IntPtr thisPtr, IntPtr contextChangedArgs)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).OnWidgetContextChanged(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetContextChangedArgs.FromAbi(contextChangedArgs));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_Activate_4(IntPtr thisPtr, IntPtr widgetContext)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).Activate(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetContext.FromAbi(widgetContext));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_Deactivate_5(IntPtr thisPtr, IntPtr widgetId)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).Deactivate(MarshalString.FromAbi(widgetId));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider.CreateWidget(global::Microsoft.Windows.Widgets.Providers.WidgetContext widgetContext)
        {
            IWidgetProviderMethods.CreateWidget(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider).TypeHandle), widgetContext);
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider.DeleteWidget(string widgetId, string customState)
        {
            IWidgetProviderMethods.DeleteWidget(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider).TypeHandle), widgetId, customState);
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider.OnActionInvoked(global::Microsoft.Windows.Widgets.Providers.WidgetActionInvokedArgs actionInvokedArgs)
        {
            IWidgetProviderMethods.OnActionInvoked(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider).TypeHandle), actionInvokedArgs);
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider.OnWidgetContextChanged(global::Microsoft.Windows.Widgets.Providers.WidgetContextChangedArgs contextChangedArgs)
        {
            IWidgetProviderMethods.OnWidgetContextChanged(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider).TypeHandle), contextChangedArgs);
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider.Activate(global::Microsoft.Windows.Widgets.Providers.WidgetContext widgetContext)
        {
            IWidgetProviderMethods.Activate(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider).TypeHandle), widgetContext);
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetProvider.Deactivate(string widgetId)
        {
            IWidgetProviderMethods.Deactivate(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetProvider).TypeHandle), widgetId);
        }
        
    }

    public static partial class IWidgetProviderMethods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetProvider.AbiToProjectionVftablePtr;
    }
}
