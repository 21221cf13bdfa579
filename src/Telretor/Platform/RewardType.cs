namespace Telretor.Platform
{
    /// <summary>
    /// What a rewarded video is watched for (sent with the ad events).
    /// </summary>
    public enum RewardType
    {
        NONE,
        Revive
    }
}
