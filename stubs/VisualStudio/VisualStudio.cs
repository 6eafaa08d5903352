// Stand-in for the Visual Studio SDK (Microsoft.VisualStudio.Shell, Microsoft.VisualStudio.Threading): what VSPackage.cs uses, and the way the shell loads an async package.
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Threading;

namespace Microsoft.VisualStudio.Shell
{
    /// <summary>
    /// How the shell registers a package.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PackageRegistrationAttribute : Attribute
    {
        public bool UseManagedResourcesOnly { get; set; }

        public bool AllowsBackgroundLoading { get; set; }
    }

    public class ServiceProgressData
    {
    }

    /// <summary>
    /// A package that the shell loads asynchronously, on a background thread if its registration allows it.
    /// </summary>
    public abstract class AsyncPackage : IAsyncLoadablePackageInitialize
    {
        public JoinableTaskFactory JoinableTaskFactory { get; private set; }

        protected virtual Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
        {
            return Task.CompletedTask;
        }

        Task IAsyncLoadablePackageInitialize.Initialize(JoinableTaskFactory joinableTaskFactory, CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
        {
            this.JoinableTaskFactory = joinableTaskFactory;
            return this.InitializeAsync(cancellationToken, progress);
        }
    }
}

namespace Microsoft.VisualStudio.Shell.Interop
{
    /// <summary>
    /// The one way the shell loads an async package: it hands the package its main thread's factory and starts its initialization.
    /// </summary>
    public interface IAsyncLoadablePackageInitialize
    {
        Task Initialize(JoinableTaskFactory joinableTaskFactory, CancellationToken cancellationToken, IProgress<ServiceProgressData> progress);
    }
}

namespace Microsoft.VisualStudio.Threading
{
    /// <summary>
    /// Runs work on the main thread: the thread that created the factory.
    /// </summary>
    public class JoinableTaskFactory
    {
        private readonly Thread mainThread = Thread.CurrentThread;
        private readonly BlockingCollection<Action> mainThreadQueue = new BlockingCollection<Action>();

        /// <summary>
        /// Runs <paramref name="asyncMethod"/> on the main thread and, until its task completes, what is posted to the main thread.
        /// </summary>
        public void Run(Func<Task> asyncMethod)
        {
            Task task = asyncMethod();
            task.ContinueWith(_ => this.mainThreadQueue.Add(null), TaskScheduler.Default);
            for (Action work = this.mainThreadQueue.Take(); work != null; work = this.mainThreadQueue.Take())
            {
                work();
            }

            task.GetAwaiter().GetResult();
        }

        public MainThreadAwaitable SwitchToMainThreadAsync(CancellationToken cancellationToken = default)
        {
            return new MainThreadAwaitable(this, cancellationToken);
        }

        /// <summary>
        /// Resumes the awaiting method on the main thread, or ends it in <see cref="OperationCanceledException"/> once the token is cancelled.
        /// </summary>
        public readonly struct MainThreadAwaitable : INotifyCompletion
        {
            private readonly JoinableTaskFactory factory;
            private readonly CancellationToken cancellationToken;

            internal MainThreadAwaitable(JoinableTaskFactory factory, CancellationToken cancellationToken)
            {
                this.factory = factory;
                this.cancellationToken = cancellationToken;
            }

            public bool IsCompleted => this.cancellationToken.IsCancellationRequested || Thread.CurrentThread == this.factory.mainThread;

            public MainThreadAwaitable GetAwaiter() => this;

            public void OnCompleted(Action continuation) => this.factory.mainThreadQueue.Add(continuation);

            public void GetResult() => this.cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
