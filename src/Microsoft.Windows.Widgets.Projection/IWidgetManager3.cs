/*
 * Carries the two announcement operations between native and managed code: showing an announcement
 * for a widget, and removing one by its id. Native calls enter through two vtable entries that
 * convert HSTRING and object arguments, pass them to the managed implementation found from the
 * this pointer and report exceptions as HRESULTs. Managed calls on a native object go through the
 * explicit implementations to static helpers. These marshal the arguments, call slot 6 or 7,
 * release the marshaled values and throw on failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WinRT;
using Microsoft.Windows.Widgets.Notifications;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    [global::System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    [Guid("DE79CED9-E144-4C26-960F-5A542E1DC7E5")]
    unsafe interface IWidgetManager3 : global::Microsoft.Windows.Widgets.Providers.IWidgetManager3
    {
        public static readonly IntPtr AbiToProjectionVftablePtr;

        static IWidgetManager3()
        {
            // TryShowAnnouncement is registered first and TryRemoveAnnouncementById second, giving
            // them native slots 6 and 7; the helpers below index the vtable with those same
            // numbers.
            AbiToProjectionVftablePtr = ComWrappersSupport.AllocateVtable(typeof(IWidgetManager3),
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>)&Do_Abi_TryShowAnnouncement_0,
                (IntPtr)(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>)&Do_Abi_TryRemoveAnnouncementById_1);
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_TryShowAnnouncement_0(IntPtr thisPtr, IntPtr widgetId, IntPtr announcement)
        {
            try
            {
                // Neither method returns a value, so despite the Try prefix a failed show or
                // remove reaches the native caller only as the HRESULT from the catch block.
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager3>(thisPtr).TryShowAnnouncement(MarshalString.FromAbi(widgetId), global::ABI.Microsoft.Windows.Widgets.Notifications.WidgetAnnouncement.FromAbi(announcement));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static int Do_Abi_TryRemoveAnnouncementById_1(IntPtr thisPtr, IntPtr widgetId, IntPtr announcementId)
        {
            try
            {
                ComWrappersSupport.FindObject<global::Microsoft.Windows.Widgets.Providers.IWidgetManager3>(thisPtr).TryRemoveAnnouncementById(MarshalString.FromAbi(widgetId), MarshalString.FromAbi(announcementId));
            }
            catch (Exception __exception__)
            {
                ExceptionHelpers.SetErrorInfo(__exception__);
                return ExceptionHelpers.GetHRForException(__exception__);
            }

            return 0;
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetManager3.TryShowAnnouncement(string widgetId, global::Microsoft.Windows.Widgets.Notifications.WidgetAnnouncement announcement)
        {
            // Forwards the reference obtained for this interface's type, so the helper dispatches
            // through the native object's IWidgetManager3 vtable.
            IWidgetManager3Methods.TryShowAnnouncement(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager3).TypeHandle), widgetId, announcement);
        }

        void global::Microsoft.Windows.Widgets.Providers.IWidgetManager3.TryRemoveAnnouncementById(string widgetId, string announcementId)
        {
            IWidgetManager3Methods.TryRemoveAnnouncementById(((IWinRTObject)this).GetObjectReferenceForType(typeof(global::Microsoft.Windows.Widgets.Providers.IWidgetManager3).TypeHandle), widgetId, announcementId);
        }
        
    }

    public static partial class IWidgetManager3Methods
    {
        public static IntPtr AbiToProjectionVftablePtr => global::ABI.Microsoft.Windows.Widgets.Providers.IWidgetManager3.AbiToProjectionVftablePtr;

        public static unsafe void TryShowAnnouncement(ObjectReference _obj, string widgetId, global::Microsoft.Windows.Widgets.Notifications.WidgetAnnouncement announcement)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            // The announcement is passed as an inspectable pointer while the id is an HSTRING, so
            // each is released with its own marshaler after the call.
            IntPtr __announcement = MarshalInspectable<object>.FromManaged(announcement);
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>**)_obj.ThisPtr)[6](_obj.ThisPtr, __widgetId, __announcement);
            MarshalString.DisposeAbi(__widgetId);
            MarshalInspectable<object>.DisposeAbi(__announcement);
            // A failure HRESULT from the native side becomes a managed exception here; on success
            // the method returns normally with nothing to report.
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }

        public static unsafe void TryRemoveAnnouncementById(ObjectReference _obj, string widgetId, string announcementId)
        {
            IntPtr __widgetId = MarshalString.FromManaged(widgetId);
            IntPtr __announcementId = MarshalString.FromManaged(announcementId);
            // Index 7 is the second interface method, TryRemoveAnnouncementById, in the table
            // order above.
            int __hr = (*(delegate* unmanaged[Stdcall]<IntPtr, IntPtr, IntPtr, int>**)_obj.ThisPtr)[7](_obj.ThisPtr, __widgetId, __announcementId);
            MarshalString.DisposeAbi(__widgetId);
            // Both strings are released before the HRESULT check, so they are freed even when the
            // call failed.
            MarshalString.DisposeAbi(__announcementId);
            ExceptionHelpers.ThrowExceptionForHR(__hr);
        }
    }
}
