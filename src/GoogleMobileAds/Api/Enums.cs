namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad targeting gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown value.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male value.
        /// </summary>
        Male,

        /// <summary>
        /// Female value.
        /// </summary>
        Female
    }

    /// <summary>
    /// Native ad type enum.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The native ad template in an SDK unit is configured through DFP.
        /// </summary>
        CustomTemplate
    }

    /// <summary>
    /// The placement of an ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positioned at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Positioned at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Positioned at the top-left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Positioned at the top-right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Positioned at the bottom-left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Positioned at the bottom-right of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Positioned at the center of the screen.
        /// </summary>
        Center = 6
    }
}
