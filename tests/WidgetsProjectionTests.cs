/*
 * Round-trips calls both ways through the WinRT projection: Host.ComObjectOf gives a ComObject for
 * a managed provider or manager, and each interface cast on it reaches the implementer through ABI
 * pointers. The implementers record calls as a method name and argument array in Calls. The tests
 * compare that record with what was sent, comparing objects by reference. Another test checks that
 * a provider exception returns to the host with its HResult and message.
 */
using System;
using System.Linq;
using Microsoft.Windows.Widgets.Notifications;
using Microsoft.Windows.Widgets.Providers;
using WinRT;
using Xunit;

public class WidgetsProjectionTests
{
    [Fact]
    public void HostCallsEachProviderMethodThroughTheAbi()
    {
        var provider = new WidgetProvider();
        object host = Host.ComObjectOf(provider);
        var context = new WidgetContext();
        var customizationRequestedArgs = new WidgetCustomizationRequestedArgs();
        var analyticsInfoReportedArgs = new WidgetAnalyticsInfoReportedArgs();
        var errorInfoReportedArgs = new WidgetErrorInfoReportedArgs();
        var messageReceivedArgs = new WidgetMessageReceivedArgs();
        var resourceRequestedArgs = new WidgetResourceRequestedArgs();
        var announcementInvokedArgs = new WidgetAnnouncementInvokedArgs();

        // A ComObject rather than the provider itself shows that the casts below go through
        // QueryInterface and the ABI, not straight to managed code.
        Assert.IsType<ComObject>(host);
        ((IWidgetProvider)host).CreateWidget(context);
        ((IWidgetProvider)host).DeleteWidget("clock-1", "ä €");
        ((IWidgetProvider)host).OnActionInvoked(null);
        ((IWidgetProvider)host).OnWidgetContextChanged(null);
        ((IWidgetProvider)host).Activate(context);
        ((IWidgetProvider)host).Deactivate("clock-1");
        ((IWidgetProvider2)host).OnCustomizationRequested(customizationRequestedArgs);
        ((IWidgetProviderAnalytics)host).OnAnalyticsInfoReported(analyticsInfoReportedArgs);
        ((IWidgetProviderErrors)host).OnErrorInfoReported(errorInfoReportedArgs);
        ((IWidgetProviderMessage)host).OnMessageReceived(messageReceivedArgs);
        ((IWidgetResourceProvider)host).OnResourceRequested(resourceRequestedArgs);
        ((IWidgetAnnouncementInvokedTarget)host).OnAnnouncementInvoked(announcementInvokedArgs);

        Assert.Equal(
            ["CreateWidget", "DeleteWidget", "OnActionInvoked", "OnWidgetContextChanged", "Activate", "Deactivate", "OnCustomizationRequested", "OnAnalyticsInfoReported", "OnErrorInfoReported", "OnMessageReceived", "OnResourceRequested", "OnAnnouncementInvoked"],
            provider.Calls.Select(call => call.Method));
        object[][] sent = [[context], ["clock-1", "ä €"], [null], [null], [context], ["clock-1"], [customizationRequestedArgs], [analyticsInfoReportedArgs], [errorInfoReportedArgs], [messageReceivedArgs], [resourceRequestedArgs], [announcementInvokedArgs]];
        // Assert.Equal compares the arrays element by element. Because the argument classes lack
        // Equals, each object must be the very instance that was sent.
        Assert.Equal(sent, provider.Calls.Select(call => call.Args));
    }

    [Fact]
    public void ProviderExceptionReachesTheHostWithItsHResultAndMessage()
    {
        var provider = new WidgetProvider();
        var host = (IWidgetProvider)Host.ComObjectOf(provider);
        // Calling the provider directly captures the message it throws for an empty id, so it can
        // be compared with what the host sees.
        var thrown = Assert.Throws<ArgumentException>(() => provider.DeleteWidget("", "state"));

        // Across the ABI the exception becomes an HRESULT, and SetErrorInfo keeps its message per
        // thread. ThrowExceptionForHR then rebuilds an ArgumentException from that HRESULT and
        // message. 0x80070057 is ArgumentException's own HResult, and it is the one value the
        // helper maps back to that type.
        var caught = Assert.Throws<ArgumentException>(() => host.DeleteWidget("", "state"));

        Assert.Equal(unchecked((int)0x80070057), caught.HResult);
        Assert.Equal(thrown.Message, caught.Message);
        // The provider throws before recording, so neither call lands in Calls.
        Assert.Empty(provider.Calls);
    }

    [Fact]
    public void ProviderCallsEachManagerMethodThroughTheAbi()
    {
        var manager = new WidgetManager();
        object widgets = Host.ComObjectOf(manager);
        var options = new WidgetUpdateRequestOptions();
        var weather = new WidgetInfo();
        var clock = new WidgetInfo();
        var announcement = new WidgetAnnouncement();

        Assert.Empty(((IWidgetManager)widgets).GetWidgetIds());
        Assert.Empty(((IWidgetManager)widgets).GetWidgetInfos());
        // Pinned is written directly, not through the ABI, so these lines add nothing to Calls.
        manager.Pinned["weather-1"] = weather;
        manager.Pinned["clock-1"] = clock;
        ((IWidgetManager)widgets).UpdateWidget(options);
        // Ids come back in the order they were pinned.
        Assert.Equal(["weather-1", "clock-1"], ((IWidgetManager)widgets).GetWidgetIds());
        // Same rather than Equal: marshalling returns the pinned instance itself, not a copy.
        Assert.Same(clock, ((IWidgetManager)widgets).GetWidgetInfo("clock-1"));
        Assert.Null(((IWidgetManager)widgets).GetWidgetInfo("news-1"));
        Assert.Equal([weather, clock], ((IWidgetManager)widgets).GetWidgetInfos());
        ((IWidgetManager)widgets).DeleteWidget("clock-1");
        ((IWidgetManager2)widgets).SendMessageToContent("weather-1", "refresh");
        ((IWidgetManager3)widgets).TryShowAnnouncement("weather-1", announcement);
        ((IWidgetManager3)widgets).TryRemoveAnnouncementById("weather-1", "storm-warning");

        Assert.Equal(
            ["GetWidgetIds", "GetWidgetInfos", "UpdateWidget", "GetWidgetIds", "GetWidgetInfo", "GetWidgetInfo", "GetWidgetInfos", "DeleteWidget", "SendMessageToContent", "TryShowAnnouncement", "TryRemoveAnnouncementById"],
            manager.Calls.Select(call => call.Method));
        object[][] sent = [[], [], [options], [], ["clock-1"], ["news-1"], [], ["clock-1"], ["weather-1", "refresh"], ["weather-1", announcement], ["weather-1", "storm-warning"]];
        Assert.Equal(sent, manager.Calls.Select(call => call.Args));
        // The DeleteWidget call through the ABI removed clock-1 from Pinned.
        Assert.Equal(["weather-1"], manager.Pinned.Keys);
    }
}
