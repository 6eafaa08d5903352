/*
 * Maps an ABI interface pointer back to the managed notification object it was made from: a zero
 * pointer gives null, and any other pointer must be a ComWrappers pointer.
 */
using System;
using WinRT;
using Projected = Microsoft.Windows.Widgets.Notifications;

namespace ABI.Microsoft.Windows.Widgets.Notifications
{
    public static class WidgetAnnouncement { public static Projected.WidgetAnnouncement FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetAnnouncement>.FromAbi(thisPtr); }

    public static class WidgetAnnouncementInvokedArgs { public static Projected.WidgetAnnouncementInvokedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetAnnouncementInvokedArgs>.FromAbi(thisPtr); }
}
