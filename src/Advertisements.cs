#region


#endregion

#region

    public enum BannerPosition {
        TOP,
        BOTTOM
    }

    #endregion

    #region

    /// <summary>
    /// Unset is listed first, so it is 0 and any default GDPRConsent reads as Unset.
    /// </summary>
    public enum GDPRConsent {
        Unset, // Unknown, did not call Advertisements.SetUserConsent yet, or set to zero status
        Accept, // User provided consent
        Deny // User restricted consent
    }

    #endregion

    #region

    /// <summary>
    ///     Supported ad types enum
    /// </summary>
    public enum SupportedAdTypes {
        Banner,
        Interstitial,
        Rewarded,
    }

    #endregion
