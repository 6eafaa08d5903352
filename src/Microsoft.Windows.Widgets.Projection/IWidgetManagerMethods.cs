/*
 * Calls the widget manager's COM interface directly through its vtable, one static method per ABI
 * slot from 6 to 10, on the pointer an ObjectReference holds. Each call turns managed arguments
 * into ABI values (a CoTaskMem UTF-16 string, or a CCW for an object), invokes the stdcall
 * function pointer, frees those inputs and then throws if the HRESULT is negative. Results are
 * converted only after that check, and the callee's ABI memory is freed once it has been copied.
 */
using System;
using WinRT;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    public static partial class IWidgetManagerMethods
    {
        public static unsafe void UpdateWidget(ObjectReference _obj, global::Microsoft.Windows.Widgets.Providers.WidgetUpdateRequestOptions widgetUpdateRequestOptions)
        {
            IntPtr __widgetUpdateRequestOptions = MarshalInspectable<object>.FromManaged(widgetUpdateRequestOptions);
            // The first field of a COM object is its vtable pointer. Slot 6 is the first method
            // after IUnknown's three and IInspectable's three, the layout AllocateVtable builds.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __widgetUpdateRequestOptions);
            // Releases the reference CreateCCW gave the caller, before the throw, so a failing
            // HRESULT does not leak the wrapper. A null argument crossed as IntPtr.Zero and is
            // skipped here.
            MarshalInspectable<object>.DisposeAbi(__widgetUpdateRequestOptions);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe string[] GetWidgetIds(ObjectReference _obj)
        {
            int __retval_length = 0;
            IntPtr __retval_data = IntPtr.Zero;
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, int*, IntPtr*, int>**)_obj.ThisPtr)[7](_obj.ThisPtr, &__retval_length, &__retval_data);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
            // Each string pointer is copied into a managed string, with a zero pointer becoming
            // "", and then every string and the block are freed. For two ids the callee sends
            // length 2 and a block of two pointers.
            string[] __result = MarshalString.FromAbiArray(__retval_length, __retval_data);
            MarshalString.DisposeAbiArray(__retval_length, __retval_data);
            return __result;
        }

        public static unsafe global::Microsoft.Windows.Widgets.Providers.WidgetInfo GetWidgetInfo(ObjectReference _obj, string widgetId)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            IntPtr __retval = IntPtr.Zero;
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr*, int>**)_obj.ThisPtr)[8](_obj.ThisPtr, __widgetId, &__retval);
            MarshalString.DisposeAbi(__widgetId);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
            // A zero result gives null, as for an unknown id. Otherwise FindObject returns the
            // managed WidgetInfo itself, which stays reachable through __result after DisposeAbi
            // drops the callee's reference.
            global::Microsoft.Windows.Widgets.Providers.WidgetInfo __result = MarshalInspectable<global::Microsoft.Windows.Widgets.Providers.WidgetInfo>.FromAbi(__retval);
            MarshalInspectable<global::Microsoft.Windows.Widgets.Providers.WidgetInfo>.DisposeAbi(__retval);
            return __result;
        }

        public static unsafe global::Microsoft.Windows.Widgets.Providers.WidgetInfo[] GetWidgetInfos(ObjectReference _obj)
        {
            int __retval_length = 0;
            IntPtr __retval_data = IntPtr.Zero;
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, int*, IntPtr*, int>**)_obj.ThisPtr)[9](_obj.ThisPtr, &__retval_length, &__retval_data);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
            global::Microsoft.Windows.Widgets.Providers.WidgetInfo[] __result = MarshalInspectable<global::Microsoft.Windows.Widgets.Providers.WidgetInfo>.FromAbiArray(__retval_length, __retval_data);
            MarshalInspectable<global::Microsoft.Windows.Widgets.Providers.WidgetInfo>.DisposeAbiArray(__retval_length, __retval_data);
            return __result;
        }

        public static unsafe void DeleteWidget(ObjectReference _obj, string widgetId)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[10](_obj.ThisPtr, __widgetId);
            MarshalString.DisposeAbi(__widgetId);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
