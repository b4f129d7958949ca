namespace LanbeVio.UiControls
{
    /// <summary>
    /// Result of <see cref="DpiScalingClaimRegistry.TryClaimStartupExemption"/>.
    /// </summary>
    internal enum DpiScalingClaim { Applied, PendingInitialLoad, NotAttached }
}
