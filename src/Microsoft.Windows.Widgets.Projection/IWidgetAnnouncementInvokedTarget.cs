/*
 * Carries the one-method announcement-invoked callback across the native and managed boundary in
 * both directions. Native callers reach a managed implementation through the vtable built in the
 * static constructor. Its entry finds the managed object from the this pointer, rebuilds the args
 * from their pointer and turns any exception into an HRESULT. Managed callers holding a wrapped
 * native object go through the explicit implementation, which passes the object's reference for
 * this interface to the static helper that calls vtable slot 6.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Notifications;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("2B62C81E-5947-439E-B213-7C59C13659A7")]
    unsafe interface IWidgetAnnouncementInvokedTarget : global::Microsoft.Windows.Widgets.Providers.IWidgetAnnouncementInvokedTarget
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetAnnouncementInvokedTarget()
        {
            // Built once for the type. The single function pointer lands in the first interface
            // slot after the three IUnknown and three IInspectable entries, which is why the
            // helper below calls index 6.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetAnnouncementInvokedTarget),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>)&Do_Abi_OnAnnouncementInvoked_0);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_OnAnnouncementInvoked_0(IntPtr thisPtr, IntPtr args)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetAnnouncementInvokedTarget>(thisPtr).OnAnnouncementInvoked(global::ABI.Microsoft.Windows.Widgets.Notifications.WidgetAnnouncementInvokedArgs.FromAbi(args));
            }
            catch (Exception __exception__)
            {
                // No exception may leave an UnmanagedCallersOnly method, so it is stored as error
                // info for the native caller and returned as a failure HRESULT; returning 0 means
                // success.
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetAnnouncementInvokedTarget.OnAnnouncementInvoked(global::Microsoft.Windows.Widgets.Notifications.WidgetAnnouncementInvokedArgs args)
        {
            IWidgetAnnouncementInvokedTargetMethods.OnAnnouncementInvoked(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetAnnouncementInvokedTarget).TypeHandle), args);
        }
        
    }

    public static partial class IWidgetAnnouncementInvokedTargetMethods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetAnnouncementInvokedTarget.AbiToProjectionVftablePtr;

        public static unsafe void OnAnnouncementInvoked(ObjectReference _obj, global::Microsoft.Windows.Widgets.Notifications.WidgetAnnouncementInvokedArgs args)
        {
            IntPtr __args = MarshalInspectable<object>.FromManaged(args);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __args);
            // Freed before the HRESULT is checked, so the marshaled reference is released whether
            // the native call succeeded or failed.
            MarshalInspectable<object>.DisposeAbi(__args);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
