/*
 * Exercises Node's tweens, sequences, named lookup and show/hide lifecycle, the Pool that hands
 * out Node copies, and Button clicks. Each test starts from Engine.Reset, builds its objects with
 * Make, and then moves time forward with Engine.Seconds or clicks with Engine.Click. Hooked
 * records its Setup and OnDestroy hooks, so a test can count how often Create and Destroy actually
 * run them.
 */
using System.Collections.Generic;
using Telretor;
using UnityEngine;
using Xunit;

public class NodeTests
{
    /// <summary>
    /// Calls the base hook first so Node's own setup and teardown still run, then appends to log,
    /// giving an ordered record of hook calls.
    /// </summary>
    class Hooked : Node
    {
        public readonly List<string> log = new List<string>();

        protected override void Setup()
        {
            base.Setup();
            log.Add("create");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            log.Add("destroy");
        }
    }

    /// <summary>
    /// Each call builds a new GameObject, so no two components made here share an object.
    /// </summary>
    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    [Fact]
    public void TweenReachesItsEndAndCallsBack()
    {
        Engine.Reset();
        Node node = Make<Node>("node");
        bool done = false;
        // Move lasts 0.5 s and Finish runs its callback only when the sequence reaches it. So done
        // is still false at 0.4 s and true after 0.6 s in total.
        node.Sequence(node.Move(0.5, 10, 20, 0), node.Finish(() => done = true));
        Engine.Seconds(0.4f);
        Assert.False(done);
        Engine.Seconds(0.2f);
        Assert.True(done);
        Assert.Equal(new Vector3(10, 20, 0), node.transform.localPosition);
    }

    [Fact]
    public void SequenceRunsItsPartsInOrder()
    {
        Engine.Reset();
        Node node = Make<Node>("node");
        float scaleSeen = 0f;
        // Timeline: Scale ends at 0.2 s and Finish records the scale then. Delay holds until 0.5
        // s, and MoveBy runs from 0.5 to 0.7 s. At 0.6 s the move is partway, and at 0.8 s it has
        // reached 5.
        node.Sequence(node.Scale(0.2, 2), node.Finish(() => scaleSeen = node.transform.localScale.x), node.Delay(0.3), node.MoveBy(0.2, 5, 0));
        Engine.Seconds(0.6f);
        Assert.Equal(2f, scaleSeen);
        Assert.InRange(node.transform.localPosition.x, 0.01f, 4.99f);
        Engine.Seconds(0.2f);
        Assert.Equal(5f, node.transform.localPosition.x, 3);
    }

    [Fact]
    public void StopTweensKillsTheNodesTweens()
    {
        Engine.Reset();
        Node node = Make<Node>("node");
        // Name tags the sequence "grow" so GetTween can find it; the 1 s scale is still running at
        // 0.1 s.
        node.Sequence(node.Scale(1, 3), node.Name("grow"));
        Engine.Seconds(0.1f);
        Assert.NotNull(node.GetTween("grow"));
        // After StopTweens the name no longer resolves, and the scale stays where it stopped
        // although a further second passes.
        node.StopTweens(false);
        float scale = node.transform.localScale.x;
        Engine.Seconds(1f);
        Assert.Null(node.GetTween("grow"));
        Assert.Equal(scale, node.transform.localScale.x);
    }

    [Fact]
    public void CreateAndDestroyRunTheHooksOnlyOnAChangeUnlessForced()
    {
        Engine.Reset();
        Hooked node = Make<Hooked>("node");
        // The first Destroy(false) hides the object and logs once. The repeated Destroy and the
        // repeated Create(false) change nothing and log nothing, while Create(true) runs the hook
        // although the node is already shown.
        node.Destroy(false);
        Assert.False(node.gameObject.activeSelf);
        Assert.False(node.status.shown);
        node.Destroy(false);
        node.Create(false);
        node.Create(false);
        Assert.True(node.gameObject.activeSelf);
        Assert.True(node.status.shown);
        Assert.Equal(new[] { "destroy", "create" }, node.log);
        node.Create(true);
        Assert.Equal(new[] { "destroy", "create", "create" }, node.log);
    }

    [Fact]
    public void PoolReusesDestroyedCopies()
    {
        Engine.Reset();
        Node prefab = Make<Node>("prefab");
        // The prefab is destroyed first, so it starts inactive; the pool still hands out active
        // copies of it.
        prefab.Destroy(true);
        Pool pool = Make<Pool>("pool");
        pool.prefab = prefab;
        Node first = pool.Create();
        Node second = pool.Create();
        Assert.NotSame(first, second);
        Assert.True(first.gameObject.activeSelf);
        // A destroyed copy is reused by the next Create. Clear deactivates the copy still out, and
        // Create then returns first again.
        first.Destroy(true);
        Assert.Same(first, pool.Create());
        pool.Clear();
        Assert.False(second.gameObject.activeSelf);
        Assert.Same(first, pool.Create());
    }

    [Fact]
    public void ButtonClickRaisesClickedWhileInteractive()
    {
        Engine.Reset();
        var button = Make<Telretor.Entities.Button>("button");
        int clicks = 0;
        button.Clicked += () => clicks++;
        Engine.Click(button.gameObject);
        // Only the click made before SetInteractions(false) counts, so clicks ends at 1.
        button.SetInteractions(false);
        Engine.Click(button.gameObject);
        Assert.Equal(1, clicks);
    }
}
