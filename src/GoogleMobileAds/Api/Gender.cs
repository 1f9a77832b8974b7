namespace GoogleMobileAds.Api {
	/// <summary>
	/// An ad targeting option that is used to make ad requests.
	/// </summary>
	public enum Gender {
		// Gender is unknown. This is the default value.
		Unknown,
		

		// Gender is male.
		Male,
		

		// Gender is female.
		Female
	}
}
