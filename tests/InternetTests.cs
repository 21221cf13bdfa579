/*
 * Checks Internet.Status against the machine itself: WIFI is expected when any non-loopback
 * network interface is up, and NONE otherwise, with the engine reset first.
 */
using System.Linq;
using System.Net.NetworkInformation;
using Telretor.Platform;
using UnityEngine;
using Xunit;

public class InternetTests
{
    [Fact]
    public void StatusAnswersFromTheMachinesNetwork()
    {
        Engine.Reset();
        bool up = NetworkInterface.GetAllNetworkInterfaces()
            .Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        Assert.Equal(up ? Internet.Connection.WIFI : Internet.Connection.NONE, Internet.Status());
    }
}
