using System.Collections.Generic;
using System.Threading;
using Xunit;

public class ThreadPoolTests
{
    [Fact]
    public void RunsEveryQueuedAction()
    {
        var pool = new U3D.Threading.ThreadPool();
        var ran = new List<int>();
        using (var done = new CountdownEvent(20))
        {
            for (int i = 0; i < 20; i++)
            {
                int n = i;
                pool.QueueAction(() => { lock (ran) { ran.Add(n); } done.Signal(); });
            }
            Assert.True(done.Wait(10000));
        }
        // One worker (size 1) takes the queue in order.
        Assert.Equal(20, ran.Count);
        for (int i = 0; i < 20; i++)
        {
            Assert.Equal(i, ran[i]);
        }
    }

    [Fact]
    public void SkipsAnAbortedQueuedAction()
    {
        var pool = new U3D.Threading.ThreadPool();
        var gate = new ManualResetEventSlim();
        bool abortedRan = false;
        using (var last = new ManualResetEventSlim())
        {
            pool.QueueAction(() => gate.Wait());
            pool.QueueAction(() => abortedRan = true).Abort();
            pool.QueueAction(() => last.Set());
            gate.Set();
            Assert.True(last.Wait(10000));
        }
        Assert.False(abortedRan);
    }

    [Fact]
    public void AQueuedItemIsCompleteOnceAWorkerHasTakenIt()
    {
        var pool = new U3D.Threading.ThreadPool();
        using (var gate = new ManualResetEventSlim())
        using (var ran = new ManualResetEventSlim())
        {
            pool.QueueAction(() => gate.Wait());
            var item = pool.QueueAction(() => ran.Set());
            Assert.False(item.isComplete);
            gate.Set();
            Assert.True(ran.Wait(10000));
            Assert.True(item.isComplete);
        }
    }
}
