// Plays the Widgets host's part: it holds a provider (the app's class below) as a COM object and calls each of its methods through the ABI;
// then the provider's: it holds the host's widget manager (the platform's class below) as a COM object and calls each of its methods through the ABI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Windows.Widgets.Notifications;
using Microsoft.Windows.Widgets.Providers;
using WinRT;

var provider = new WidgetProvider();
// host is a ComObject wrapping the provider's COM pointer, not the provider itself, so each cast
// below resolves through IDynamicInterfaceCastable and every call crosses the COM vtable.
object host = Host.ComObjectOf(provider);
Console.WriteLine($"The host holds the provider as {host.GetType().Name}");
var context = new WidgetContext();
// Each Call also gets the arguments sent, so it can check that the provider received those same
// objects and strings.
Call(provider, () => ((IWidgetProvider)host).CreateWidget(context), context);
Call(provider, () => ((IWidgetProvider)host).DeleteWidget("weather-1", "{\"city\":\"Oslo\"}"), "weather-1", "{\"city\":\"Oslo\"}");
// Send builds a fresh argument object for methods that take a single args object.
Send<WidgetActionInvokedArgs>(((IWidgetProvider)host).OnActionInvoked);
Send<WidgetContextChangedArgs>(((IWidgetProvider)host).OnWidgetContextChanged);
Call(provider, () => ((IWidgetProvider)host).Activate(context), context);
Call(provider, () => ((IWidgetProvider)host).Deactivate("weather-1"), "weather-1");
// Each cast succeeds only if the provider's COM object answers QueryInterface for that interface.
Send<WidgetCustomizationRequestedArgs>(((IWidgetProvider2)host).OnCustomizationRequested);
Send<WidgetAnalyticsInfoReportedArgs>(((IWidgetProviderAnalytics)host).OnAnalyticsInfoReported);
Send<WidgetErrorInfoReportedArgs>(((IWidgetProviderErrors)host).OnErrorInfoReported);
Send<WidgetMessageReceivedArgs>(((IWidgetProviderMessage)host).OnMessageReceived);
Send<WidgetResourceRequestedArgs>(((IWidgetResourceProvider)host).OnResourceRequested);
Send<WidgetAnnouncementInvokedArgs>(((IWidgetAnnouncementInvokedTarget)host).OnAnnouncementInvoked);
// This call doesn't go through Call because the provider throws before Record, so Call would
// report the previous entry.
try
{
    ((IWidgetProvider)host).Deactivate("");
}
catch (ArgumentException e)
{
    // ThrowExceptionForHR turns that HRESULT back into an ArgumentException, so the catch sees the
    // exception type the provider threw.
    Console.WriteLine($"Deactivate(\"\") refused: {e.GetType().Name} 0x{e.HResult:X8}: {e.Message}");
}

var manager = new WidgetManager();
// Pinned is filled before wrapping; the manager reads it on each call, so later changes show
// through.
manager.Pinned["weather-1"] = new WidgetInfo();
manager.Pinned["clock-1"] = new WidgetInfo();
var widgets = (IWidgetManager)Host.ComObjectOf(manager);
Send<WidgetUpdateRequestOptions>(widgets.UpdateWidget, manager);
string[] ids = null;
// Call takes an Action, so results are captured by assigning locals inside the lambda.
Call(manager, () => ids = widgets.GetWidgetIds());
Console.WriteLine($"  came back: [{string.Join(", ", ids)}]");
WidgetInfo info = null;
Call(manager, () => info = widgets.GetWidgetInfo("weather-1"), "weather-1");
// True only if the object that came back is the very instance stored in Pinned, not a copy.
Console.WriteLine($"  came back: the WidgetInfo pinned as weather-1: {info == manager.Pinned["weather-1"]}");
WidgetInfo[] infos = null;
Call(manager, () => infos = widgets.GetWidgetInfos());
// SequenceEqual checks both order and identity against Pinned's values.
Console.WriteLine($"  came back: {infos.Length} WidgetInfo, the pinned ones: {infos.SequenceEqual(manager.Pinned.Values)}");
// Removes clock-1 from Pinned, so the final line lists only weather-1.
Call(manager, () => widgets.DeleteWidget("clock-1"), "clock-1");
Call(manager, () => ((IWidgetManager2)widgets).SendMessageToContent("weather-1", "refresh"), "weather-1", "refresh");
var announcement = new WidgetAnnouncement();
Call(manager, () => ((IWidgetManager3)widgets).TryShowAnnouncement("weather-1", announcement), "weather-1", announcement);
Call(manager, () => ((IWidgetManager3)widgets).TryRemoveAnnouncementById("weather-1", "storm-warning"), "weather-1", "storm-warning");
Console.WriteLine($"Pinned now: [{string.Join(", ", manager.Pinned.Keys)}]");

// A missing target means the provider; T needs a parameterless constructor so Send can make the
// argument.
void Send<T>(Action<T> call, Recorder target = null) where T : new()
{
    var args = new T();
    Call(target ?? provider, () => call(args), args);
}

// Reads the last entry of target.Calls, so call must record exactly once; e.g.
// Deactivate("weather-1") prints Deactivate("weather-1") reached WidgetProvider, the same strings
// and objects as sent.
static void Call(Recorder target, Action call, params object[] sent)
{
    call();
    var (method, received) = target.Calls[^1];
    // Strings are shown quoted, other arguments by type name, and null as null.
    string shown = string.Join(", ", received.Select(arg => arg is string ? $"\"{arg}\"" : arg?.GetType().Name ?? "null"));
    // SequenceEqual compares element by element with Equals, so strings match by value.
    Console.WriteLine($"{method}({shown}) reached {target.GetType().Name}{(received.SequenceEqual(sent) ? ", the same strings and objects as sent" : ", NOT as sent")}");
}

public static class Host
{
    /// <summary>
    /// The object as a COM caller holds it: a wrapper over its COM pointer.
    /// </summary>
    public static object ComObjectOf(object obj)
    {
        // FromManaged returns the object's COM interface pointer with a reference held for this
        // method.
        IntPtr thisPtr = MarshalInspectable<object>.FromManaged(obj);
        object comObject = ComWrappersSupport.CreateRcw(thisPtr);
        // ComObject's constructor took its own reference, so this one is released and the wrapper
        // alone keeps the COM object alive.
        MarshalInspectable<object>.DisposeAbi(thisPtr);
        return comObject;
    }
}

/// <summary>
/// What reached an object through the ABI, call by call.
/// </summary>
public abstract class Recorder
{
    public List<(string Method, object[] Args)> Calls { get; } = new();

    /// <summary>
    /// CallerMemberName fills in the implementing method's name, e.g. DeleteWidget, so each method
    /// passes only its arguments.
    /// </summary>
    protected void Record(object[] args, [CallerMemberName] string method = null) => Calls.Add((method, args));
}

/// <summary>
/// The app's part: a widget provider that takes each call and refuses an empty widget id.
/// </summary>
public sealed class WidgetProvider : Recorder, IWidgetProvider, IWidgetProvider2, IWidgetProviderAnalytics, IWidgetProviderErrors, IWidgetProviderMessage, IWidgetResourceProvider, IWidgetAnnouncementInvokedTarget
{
    public void CreateWidget(WidgetContext widgetContext) => Record([widgetContext]);

    public void DeleteWidget(string widgetId, string customState)
    {
        // Throws before Record: a null id gives ArgumentNullException, an empty one
        // ArgumentException, and nothing is recorded.
        ArgumentException.ThrowIfNullOrEmpty(widgetId);
        Record([widgetId, customState]);
    }

    public void OnActionInvoked(WidgetActionInvokedArgs actionInvokedArgs) => Record([actionInvokedArgs]);

    public void OnWidgetContextChanged(WidgetContextChangedArgs contextChangedArgs) => Record([contextChangedArgs]);

    public void Activate(WidgetContext widgetContext) => Record([widgetContext]);

    public void Deactivate(string widgetId)
    {
        ArgumentException.ThrowIfNullOrEmpty(widgetId);
        Record([widgetId]);
    }

    public void OnCustomizationRequested(WidgetCustomizationRequestedArgs customizationRequestedArgs) => Record([customizationRequestedArgs]);

    public void OnAnalyticsInfoReported(WidgetAnalyticsInfoReportedArgs args) => Record([args]);

    public void OnErrorInfoReported(WidgetErrorInfoReportedArgs args) => Record([args]);

    public void OnMessageReceived(WidgetMessageReceivedArgs args) => Record([args]);

    public void OnResourceRequested(WidgetResourceRequestedArgs args) => Record([args]);

    public void OnAnnouncementInvoked(WidgetAnnouncementInvokedArgs args) => Record([args]);
}

/// <summary>
/// The Widgets platform's part: the widgets the host pinned, by widget id, and what providers ask of them.
/// </summary>
public sealed class WidgetManager : Recorder, IWidgetManager, IWidgetManager2, IWidgetManager3
{
    /// <summary>
    /// Keyed by widget id; DeleteWidget removes from it and the getters read it.
    /// </summary>
    public Dictionary<string, WidgetInfo> Pinned { get; } = new();

    public void UpdateWidget(WidgetUpdateRequestOptions widgetUpdateRequestOptions) => Record([widgetUpdateRequestOptions]);

    public string[] GetWidgetIds()
    {
        Record([]);
        // ToArray returns a snapshot, so later removals do not change an array already returned.
        return Pinned.Keys.ToArray();
    }

    public WidgetInfo GetWidgetInfo(string widgetId)
    {
        Record([widgetId]);
        // An unknown id gives null rather than throwing.
        return Pinned.GetValueOrDefault(widgetId);
    }

    public WidgetInfo[] GetWidgetInfos()
    {
        Record([]);
        return Pinned.Values.ToArray();
    }

    public void DeleteWidget(string widgetId)
    {
        Record([widgetId]);
        // Recorded before removal; removing an unknown id does nothing.
        Pinned.Remove(widgetId);
    }

    public void SendMessageToContent(string widgetId, string message) => Record([widgetId, message]);

    public void TryShowAnnouncement(string widgetId, WidgetAnnouncement announcement) => Record([widgetId, announcement]);

    public void TryRemoveAnnouncementById(string widgetId, string announcementId) => Record([widgetId, announcementId]);
}
