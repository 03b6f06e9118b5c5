namespace GoogleMobileAds.Api
{
    /// <summary>
    /// User gender, if known.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
