// Plays Visual Studio's part: reads VSPackage's registration, creates it and loads it on a background thread while the main thread waits.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Threading;
using WindowsAppSDK.Cpp.Extension;

// These flags and the package's GUID are printed before anything is created.
var registration = typeof(VSPackage).GetCustomAttribute<PackageRegistrationAttribute>();
Console.WriteLine($"Package {typeof(VSPackage).GetCustomAttribute<GuidAttribute>().Value}: UseManagedResourcesOnly = {registration.UseManagedResourcesOnly}, AllowsBackgroundLoading = {registration.AllowsBackgroundLoading}");

var package = (IAsyncLoadablePackageInitialize)Activator.CreateInstance(typeof(VSPackage));
// The factory takes the thread that creates it as its main thread, so it must be built here, on
// the thread that later calls Run.
var mainThread = new JoinableTaskFactory();
Console.WriteLine($"Main thread: {Environment.CurrentManagedThreadId}");
// Initialize starts on a thread-pool thread, as background loading allows.
Task load = Task.Run(() =>
{
    Console.WriteLine($"Initialization started on thread {Environment.CurrentManagedThreadId} (background: {Thread.CurrentThread.IsBackground})");
    return package.Initialize(mainThread, CancellationToken.None, null);
});
load.ContinueWith(_ => Console.WriteLine($"Initialization finished on thread {Environment.CurrentManagedThreadId} (background: {Thread.CurrentThread.IsBackground})"), TaskContinuationOptions.ExecuteSynchronously);
// Blocks the main thread and runs each continuation the package posts through
// SwitchToMainThreadAsync until load completes, then rethrows any failure of load.
mainThread.Run(() => load);
Console.WriteLine("Package loaded");
