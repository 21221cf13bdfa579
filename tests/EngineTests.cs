using System.Collections;
using UnityEngine;
using Xunit;

public class EngineTests
{
    class Waiter : MonoBehaviour
    {
        public float resumedAt = -1f;

        public IEnumerator Wait()
        {
            yield return new WaitForSeconds(1f);
            resumedAt = Time.time;
        }
    }

    [Fact]
    public void CoroutineResumesAfterWaitForSeconds()
    {
        Engine.Reset();
        var waiter = new GameObject("waiter").AddComponent<Waiter>();
        waiter.StartCoroutine(waiter.Wait());
        Engine.Seconds(0.9f);
        Assert.Equal(-1f, waiter.resumedAt);
        Engine.Seconds(0.2f);
        Assert.InRange(waiter.resumedAt, 1f, 1f + 1f / 60f);
    }
}
