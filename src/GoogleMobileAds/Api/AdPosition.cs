namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of an ad banner on the screen.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
