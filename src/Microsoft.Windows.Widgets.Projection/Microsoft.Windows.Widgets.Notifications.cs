/*
 * Memberless sealed notification classes that cross the ABI by identity alone.
 */
namespace Microsoft.Windows.Widgets.Notifications
{
    public sealed class WidgetAnnouncement { }

    public sealed class WidgetAnnouncementInvokedArgs { }
}
