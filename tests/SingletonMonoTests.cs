/*
 * Checks SingletonMono's Instance: it creates and renames a new object when none exists, and it
 * returns a component already placed in the scene. Engine.Reset clears the scene first, so neither
 * nested type starts with an instance.
 */
using Telretor;
using UnityEngine;
using Xunit;

public class SingletonMonoTests
{
    class Created : SingletonMono<Created> { }
    class Placed : SingletonMono<Placed> { }

    [Fact]
    public void CreatesItsInstanceWhenNoneIsInTheScene()
    {
        Engine.Reset();
        Created instance = Created.Instance;
        Assert.True(instance);
        Assert.Same(instance, Created.Instance);
        // Awake renamed the new object from "[@Created]".
        Assert.Equal("Created", instance.gameObject.name);
    }

    [Fact]
    public void FindsTheInstanceAlreadyInTheScene()
    {
        Engine.Reset();
        Placed placed = new GameObject("Scene object").AddComponent<Placed>();
        Assert.Same(placed, Placed.Instance);
        Assert.True(Placed.IsInstanceValid());
    }
}
