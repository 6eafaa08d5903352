/*
 * Gives each provider runtime class a FromAbi that maps an ABI pointer back to the managed
 * instance behind it, through MarshalInspectable and ComWrappersSupport.FindObject. Each helper
 * sits in the ABI namespace under the projected class's own name, so the ABI counterpart of a
 * projected type is its full name prefixed with "ABI.".
 */
using System;
using WinRT;
using Projected = Microsoft.Windows.Widgets.Providers;

namespace ABI.Microsoft.Windows.Widgets.Providers
{
    /// <summary>
    /// The returned object is the instance that was marshalled, not a copy: FindObject reads it out
    /// of the ComWrappers dispatch pointer, so the pointer must come from CreateCCW.
    /// </summary>
    public static class WidgetUpdateRequestOptions { public static Projected.WidgetUpdateRequestOptions FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetUpdateRequestOptions>.FromAbi(thisPtr); }

    public static class WidgetContext { public static Projected.WidgetContext FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetContext>.FromAbi(thisPtr); }

    /// <summary>
    /// A zero pointer yields null without touching ComWrappers, because MarshalInspectable checks
    /// for IntPtr.Zero first.
    /// </summary>
    public static class WidgetActionInvokedArgs { public static Projected.WidgetActionInvokedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetActionInvokedArgs>.FromAbi(thisPtr); }

    public static class WidgetContextChangedArgs { public static Projected.WidgetContextChangedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetContextChangedArgs>.FromAbi(thisPtr); }

    public static class WidgetCustomizationRequestedArgs { public static Projected.WidgetCustomizationRequestedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetCustomizationRequestedArgs>.FromAbi(thisPtr); }

    public static class WidgetAnalyticsInfoReportedArgs { public static Projected.WidgetAnalyticsInfoReportedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetAnalyticsInfoReportedArgs>.FromAbi(thisPtr); }

    public static class WidgetErrorInfoReportedArgs { public static Projected.WidgetErrorInfoReportedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetErrorInfoReportedArgs>.FromAbi(thisPtr); }

    public static class WidgetMessageReceivedArgs { public static Projected.WidgetMessageReceivedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetMessageReceivedArgs>.FromAbi(thisPtr); }

    public static class WidgetResourceRequestedArgs { public static Projected.WidgetResourceRequestedArgs FromAbi(IntPtr thisPtr) => MarshalInspectable<Projected.WidgetResourceRequestedArgs>.FromAbi(thisPtr); }
}
