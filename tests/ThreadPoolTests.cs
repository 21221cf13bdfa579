/*
 * Tests a thread pool's queue: actions given to QueueAction run in the order queued, an aborted
 * item is skipped, the returned item reports completion once its action has run, and a throwing
 * action is logged through Engine.OnLog while later actions still run. Each test blocks the worker
 * with a gate event so that the later items are still queued, then sets the gate. It then waits,
 * with a timeout, on an event that the last action sets, so a stuck pool fails the test instead of
 * hanging it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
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
                // Each closure needs its own copy, since all the lambdas would otherwise share the
                // loop variable and read 20 when they finally run.
                int n = i;
                pool.QueueAction(() => { lock (ran) { ran.Add(n); } done.Signal(); });
            }
            // The count reaches zero only after all 20 Signal calls.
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
        var hold = new ManualResetEventSlim();
        bool abortedRan = false;
        using (var last = new ManualResetEventSlim())
        {
            try
            {
                // While this action holds the worker, the next item is still queued when Abort is
                // called on it.
                pool.QueueAction(() => gate.Wait());
                pool.QueueAction(() => abortedRan = true).Abort();
                // hold keeps the worker busy inside this action while another item is queued; the
                // finally releases it so the worker is not left blocked.
                pool.QueueAction(() => { last.Set(); hold.Wait(); });
                gate.Set();
                Assert.True(last.Wait(10000));
                // The action after the aborted one runs outside the pool's lock, so queueing goes on meanwhile.
                Assert.True(Task.Run(() => pool.QueueAction(() => { })).Wait(2000));
            }
            finally { hold.Set(); }
        }
        // This is read after last fired, and the aborted item was queued before that action.
        Assert.False(abortedRan);
    }

    [Fact]
    public void AnItemIsCompleteOnceItsActionHasRun()
    {
        var pool = new U3D.Threading.ThreadPool();
        using (var gate = new ManualResetEventSlim())
        using (var after = new ManualResetEventSlim())
        {
            // This action blocks the worker, so neither item can be complete before gate is set.
            var running = pool.QueueAction(() => gate.Wait());
            var item = pool.QueueAction(() => { });
            Assert.False(running.isComplete);
            Assert.False(item.isComplete);
            gate.Set();
            // It is queued last, so once its event fires the two earlier items have had their
            // turn.
            pool.QueueAction(() => after.Set());
            Assert.True(after.Wait(10000));
            Assert.True(running.isComplete);
            Assert.True(item.isComplete);
        }
    }

    [Fact]
    public void AThrowingActionIsLoggedAndTheQueueGoesOn()
    {
        var pool = new U3D.Threading.ThreadPool();
        var logged = new List<string>();
        // OnLog is a static hook shared by every test, so it is restored in the finally.
        Action<LogType, string> saved = Engine.OnLog;
        Engine.OnLog = (t, m) => { lock (logged) { logged.Add(t + " " + m); } };
        try
        {
            using (var gate = new ManualResetEventSlim())
            using (var ran = new ManualResetEventSlim())
            {
                // The first throw comes from an action that was running while the other two
                // waited, and the second from one still queued.
                pool.QueueAction(() => { gate.Wait(); throw new InvalidOperationException("first"); });
                pool.QueueAction(() => throw new InvalidOperationException("queued"));
                pool.QueueAction(() => ran.Set());
                gate.Set();
                Assert.True(ran.Wait(10000));
            }
        }
        finally { Engine.OnLog = saved; }
        Assert.Contains(logged, m => m.StartsWith("Exception System.InvalidOperationException: first"));
        Assert.Contains(logged, m => m.StartsWith("Exception System.InvalidOperationException: queued"));
    }
}
