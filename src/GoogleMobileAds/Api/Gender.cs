namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a gender to be used for demographic targeting of ads.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// First member, so an unassigned Gender value reads as Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
