using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("Tests.DrainingTestFramework", "Tests")]

namespace Tests
{
    /// <summary>
    /// xunit's own framework, which before it reports the run finished waits (up to 20 s) until the number of busy
    /// thread-pool threads has held for 2 s. Under Mono, unloading the test domain waits for the running pool jobs but
    /// drops the queued ones, so a job the last tests started that still waits on a timer then (the parts' download
    /// runners wait with Task.Delay(..).Wait()) never ends, and the test host hung at exit.
    /// </summary>
    public class DrainingTestFramework : XunitTestFramework
    {
        public DrainingTestFramework(IMessageSink messageSink) : base(messageSink) { }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
            => new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);

        private sealed class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink) { }

            protected override async void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                using (var runner = new Runner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                    await runner.RunAsync();
            }
        }

        private sealed class Runner : XunitTestAssemblyRunner
        {
            public Runner(ITestAssembly testAssembly, IEnumerable<IXunitTestCase> testCases, IMessageSink diagnosticMessageSink, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
                : base(testAssembly, testCases, diagnosticMessageSink, executionMessageSink, executionOptions) { }

            protected override Task BeforeTestAssemblyFinishedAsync()
            {
                // Busy pool threads, sampled until the count has held for 2 s (jobs that loop for good keep theirs).
                ThreadPool.GetMaxThreads(out int max, out _);
                var wait = Stopwatch.StartNew();
                long heldSince = 0;
                int last = -1;
                while (wait.ElapsedMilliseconds - heldSince < 2000 && wait.ElapsedMilliseconds < 20000)
                {
                    Thread.Sleep(200);
                    ThreadPool.GetAvailableThreads(out int free, out _);
                    if (max - free != last)
                    {
                        last = max - free;
                        heldSince = wait.ElapsedMilliseconds;
                    }
                }
                return base.BeforeTestAssemblyFinishedAsync();
            }
        }
    }
}
