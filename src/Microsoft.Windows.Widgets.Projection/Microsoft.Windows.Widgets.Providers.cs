/*
 * Declares the projected interfaces a host calls on a widget provider and a provider calls on the
 * widget manager, plus memberless sealed classes that travel as arguments. Casting a ComObject to
 * one of these interfaces succeeds only when the COM object answers QueryInterface for the GUID of
 * the ABI type named "ABI." plus the interface's full name. Numbered interfaces are separate
 * casts, so an object may answer for IWidgetManager without answering for IWidgetManager3.
 */
using Microsoft.Windows.Widgets.Notifications;

namespace Microsoft.Windows.Widgets.Providers
{
    /// <summary>
    /// IWidgetManagerMethods reaches these members at vtable slots 6 to 10, in the order they are
    /// declared here.
    /// </summary>
    public interface IWidgetManager
    {
        void UpdateWidget(WidgetUpdateRequestOptions widgetUpdateRequestOptions);

        string[] GetWidgetIds();

        /// <summary>
        /// Returns null for an id with no widget, as the tests expect for "news-1".
        /// </summary>
        WidgetInfo GetWidgetInfo(string widgetId);

        WidgetInfo[] GetWidgetInfos();

        void DeleteWidget(string widgetId);
    }

    public interface IWidgetManager2
    {
        void SendMessageToContent(string widgetId, string message);
    }

    public interface IWidgetManager3
    {
        void TryShowAnnouncement(string widgetId, WidgetAnnouncement announcement);

        void TryRemoveAnnouncementById(string widgetId, string announcementId);
    }

    public interface IWidgetProvider
    {
        void CreateWidget(WidgetContext widgetContext);

        /// <summary>
        /// Unlike the manager's DeleteWidget, this one also carries the widget's customState
        /// string.
        /// </summary>
        void DeleteWidget(string widgetId, string customState);

        void OnActionInvoked(WidgetActionInvokedArgs actionInvokedArgs);

        void OnWidgetContextChanged(WidgetContextChangedArgs contextChangedArgs);

        void Activate(WidgetContext widgetContext);

        void Deactivate(string widgetId);
    }

    public interface IWidgetProvider2
    {
        void OnCustomizationRequested(WidgetCustomizationRequestedArgs customizationRequestedArgs);
    }

    public interface IWidgetProviderAnalytics
    {
        void OnAnalyticsInfoReported(WidgetAnalyticsInfoReportedArgs args);
    }

    public interface IWidgetProviderErrors
    {
        void OnErrorInfoReported(WidgetErrorInfoReportedArgs args);
    }

    public interface IWidgetProviderMessage
    {
        void OnMessageReceived(WidgetMessageReceivedArgs args);
    }

    public interface IWidgetResourceProvider
    {
        void OnResourceRequested(WidgetResourceRequestedArgs args);
    }

    public interface IWidgetAnnouncementInvokedTarget
    {
        void OnAnnouncementInvoked(WidgetAnnouncementInvokedArgs args);
    }

    /// <summary>
    /// None of these classes overrides Equals, so comparing them compares references.
    /// </summary>
    public sealed class WidgetUpdateRequestOptions { }

    public sealed class WidgetInfo { }

    public sealed class WidgetContext { }

    public sealed class WidgetActionInvokedArgs { }

    public sealed class WidgetContextChangedArgs { }

    public sealed class WidgetCustomizationRequestedArgs { }

    public sealed class WidgetAnalyticsInfoReportedArgs { }

    public sealed class WidgetErrorInfoReportedArgs { }

    public sealed class WidgetMessageReceivedArgs { }

    public sealed class WidgetResourceRequestedArgs { }
}
