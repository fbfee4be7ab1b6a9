namespace Assets.Scripts.Common.Enumerations
{
    /// <summary>
    /// Identifies test scenarios: boot time, and frame rate over one or three seconds.
    /// </summary>
    public enum TestScenario
    {
        Undefined = 0,

        BootTime = 1,

        FrameRateOneSecond = 2,

        FrameRateThreeSecond = 3
    }
}
