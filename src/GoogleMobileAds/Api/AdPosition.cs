namespace GoogleMobileAds.Api {
	/// <summary>
	/// Screen position at which the AdView is placed.
	/// </summary>
	public enum AdPosition {
		/// <summary>
		/// Only two placements are defined: the top or bottom edge.
		/// </summary>
		Top,
		Bottom
	}
}
