/*
 * Loads VSPackage the way the shell does, through IAsyncLoadablePackageInitialize.Initialize. It
 * checks that the load starts off the test thread, which owns the JoinableTaskFactory, and
 * finishes on it. A second test checks that a cancelled token ends the load in
 * OperationCanceledException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Threading;
using WindowsAppSDK.Cpp.Extension;
using Xunit;

public class VSPackageTests
{
    [Fact]
    public void LoadStartsInTheBackgroundAndFinishesOnTheMainThread()
    {
        IAsyncLoadablePackageInitialize package = new VSPackage();
        // The factory takes the thread that creates it as its main thread, which here is the test
        // thread.
        var mainThread = new JoinableTaskFactory();
        int startedOn = 0, finishedOn = 0;
        Task load = Task.Run(() =>
        {
            startedOn = Environment.CurrentManagedThreadId;
            return package.Initialize(mainThread, CancellationToken.None, null);
        });
        // ExecuteSynchronously runs this continuation on whichever thread completes load, so
        // finishedOn records where the initialization finished.
        load.ContinueWith(_ => finishedOn = Environment.CurrentManagedThreadId, TaskContinuationOptions.ExecuteSynchronously);

        // Run makes the test thread pump the main-thread queue until load completes, so
        // continuations posted through SwitchToMainThreadAsync can run here.
        mainThread.Run(() => load);

        Assert.NotEqual(Environment.CurrentManagedThreadId, startedOn);
        Assert.Equal(Environment.CurrentManagedThreadId, finishedOn);
    }

    [Fact]
    public async Task LoadWithACancelledTokenEndsInOperationCanceledException()
    {
        IAsyncLoadablePackageInitialize package = new VSPackage();

        // ThrowsAnyAsync also accepts subclasses such as TaskCanceledException.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Task.Run(() => package.Initialize(new JoinableTaskFactory(), new CancellationToken(true), null)));
    }
}
