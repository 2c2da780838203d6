using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event arg passed in failed to load ad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message{ get; set; }
    }
}
