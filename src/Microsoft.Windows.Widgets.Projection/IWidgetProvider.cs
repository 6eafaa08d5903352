/*
 * Carries the six-method widget provider callback interface: create, delete, action invoked,
 * context changed, activate and deactivate. When native code calls a managed provider, each vtable
 * entry built in the static constructor finds the managed object from the this pointer. It
 * converts the HSTRING or runtime-class argument, calls the matching method and turns any
 * exception into an HRESULT. When managed code calls a native provider, each explicit
 * implementation fetches the object reference for this interface and calls a static helper. The
 * helper marshals the arguments, invokes the vtable slot given by the registration order, releases
 * the marshaled values and throws on a failure HRESULT.
 */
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
        /// <summary>
        /// Assigned once by the static constructor and only read afterwards, including through
        /// IWidgetProviderMethods.AbiToProjectionVftablePtr.
        /// </summary>
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetProvider()
        {
            // Registration order is the native slot order: CreateWidget 6, DeleteWidget 7,
            // OnActionInvoked 8, OnWidgetContextChanged 9, Activate 10, Deactivate 11. The helper
            // methods below hard-code those indices, so any change to this order must be matched
            // there.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetProvider),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_CreateWidget_0,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>)&Do_Abi_DeleteWidget_1,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnActionInvoked_2,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnWidgetContextChanged_3,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_Activate_4,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_Deactivate_5);
        }

        /// <summary>
        /// Entry for CreateWidget: the native WidgetContext pointer is wrapped as the projected
        /// WidgetContext before the managed provider receives it.
        /// </summary>
        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_CreateWidget_0(IntPtr thisPtr, IntPtr widgetContext)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetProvider>(thisPtr).CreateWidget(global::ABI.Microsoft.Windows.Widgets.Providers.WidgetContext.FromAbi(widgetContext));
            }
            catch (Exception __exception__)
            {
                // An exception must not leave an UnmanagedCallersOnly method, because that
                // terminates the process. It is stored as error info for the native caller and
                // converted into the returned HRESULT.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        /// <summary>
        /// DeleteWidget receives two HSTRINGs, the widget id and its custom state, and each is
        /// converted to a managed string before the provider is called.
        /// </summary>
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

        /// <summary>
        /// Action and context-change notifications each carry a single args object, rebuilt here
        /// from its native pointer by the matching ABI type's FromAbi.
        /// </summary>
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

        /// <summary>
        /// Activate takes the same WidgetContext argument as CreateWidget, while Deactivate below
        /// receives only the widget id string.
        /// </summary>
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

        /// <summary>
        /// Managed-to-native direction: reached when a wrapped native provider is cast to the
        /// projected interface. The object reference for this interface is looked up and passed,
        /// with the argument, to the static helper.
        /// </summary>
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
        /// <summary>
        /// Returns the static field from the ABI interface, so this class and the interface share
        /// the same vtable.
        /// </summary>
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetProvider.AbiToProjectionVftablePtr;

        public static unsafe void CreateWidget(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetContext widgetContext)
        {
            // Marshaling produces a native reference for the context that must be released after
            // the call. DisposeAbi runs before the HRESULT check, so the reference is released on
            // success and on failure alike.
            IntPtr __widgetContext = MarshalInspectable<object>.FromManaged(widgetContext);
            // Dereferencing ThisPtr yields the vtable. Index 6 is CreateWidget, the first slot
            // after the three IUnknown and three IInspectable methods.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __widgetContext);
            MarshalInspectable<object>.DisposeAbi(__widgetContext);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe void DeleteWidget(ObjectReference _obj, string widgetId, string customState)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            IntPtr __customState = MarshalString.FromManaged(customState);
            // Slot 7, DeleteWidget, takes two HSTRING arguments, and both are released after the
            // call in the order they were created.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>**)_obj.ThisPtr)[7](_obj.ThisPtr, __widgetId, __customState);
            MarshalString.DisposeAbi(__widgetId);
            MarshalString.DisposeAbi(__customState);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe void OnActionInvoked(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetActionInvokedArgs actionInvokedArgs)
        {
            IntPtr __actionInvokedArgs = MarshalInspectable<object>.FromManaged(actionInvokedArgs);
            // Slot 8 is OnActionInvoked, matching its third position in the table built by the
            // static constructor.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[8](_obj.ThisPtr, __actionInvokedArgs);
            MarshalInspectable<object>.DisposeAbi(__actionInvokedArgs);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe void OnWidgetContextChanged(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetContextChangedArgs contextChangedArgs)
        {
            IntPtr __contextChangedArgs = MarshalInspectable<object>.FromManaged(contextChangedArgs);
            // Slot 9 is OnWidgetContextChanged, fourth in the registration order.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[9](_obj.ThisPtr, __contextChangedArgs);
            MarshalInspectable<object>.DisposeAbi(__contextChangedArgs);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe void Activate(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetContext widgetContext)
        {
            IntPtr __widgetContext = MarshalInspectable<object>.FromManaged(widgetContext);
            // Slot 10 is Activate. It marshals a WidgetContext exactly as CreateWidget does but
            // reaches a different vtable entry.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[10](_obj.ThisPtr, __widgetContext);
            MarshalInspectable<object>.DisposeAbi(__widgetContext);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe void Deactivate(ObjectReference _obj, string widgetId)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            // Slot 11 is Deactivate, the sixth and last entry, with the widget id as its only
            // HSTRING argument.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[11](_obj.ThisPtr, __widgetId);
            MarshalString.DisposeAbi(__widgetId);
            // A failure HRESULT is turned into a managed exception only after the HSTRING has been
            // freed.
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
