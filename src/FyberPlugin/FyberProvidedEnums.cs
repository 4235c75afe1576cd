namespace FyberPlugin
{
	/// <summary>
	/// User gender.
	/// </summary>
	public enum UserGender
	{
		/// <summary>
		/// Male.
		/// </summary>
		male,	
		/// <summary>
		/// Female.
		/// </summary>
		female,	
		/// <summary>
		/// Other.
		/// </summary>
		other,
	}
	
	/// <summary>
	/// User education levels.
	/// </summary>
	public enum UserEducation
	{
		/// <summary>
		/// Other.
		/// </summary>
		other,	
		/// <summary>
		/// None.
		/// </summary>
		none,	
		/// <summary>
		/// High School.
		/// </summary>
		high_school,	
		/// <summary>
		/// In College.
		/// </summary>
		in_college,	
		/// <summary>
		/// Some College.
		/// </summary>
		some_college,	
		/// <summary>
		/// Associates.
		/// </summary>
		associates,	
		/// <summary>
		/// Bachelors.
		/// </summary>
		bachelors,	
		/// <summary>
		/// Masters.
		/// </summary>
		masters,	
		/// <summary>
		/// Doctorate.
		/// </summary>
		doctorate
	}
	
	/// <summary>
	/// User sexual orientation.
	/// </summary>
	public enum UserSexualOrientation
	{
		/// <summary>
		/// Straight.
		/// </summary>
		straight,	
		/// <summary>
		/// Bisexual.
		/// </summary>
		bisexual,	
		/// <summary>
		/// Gay.
		/// </summary>
		gay,	
		/// <summary>
		/// Unknown.
		/// </summary>
		unknown
	}

	/// <summary>
	/// User marital status.
	/// </summary>
	public enum UserMaritalStatus
	{
		/// <summary>
		/// Single.
		/// </summary>
		single,	
		/// <summary>
		/// Relationship
		/// </summary>
		relationship,	
		/// <summary>
		/// Married.
		/// </summary>
		married,	
		/// <summary>
		/// Divorced.
		/// </summary>
		divorced,	
		/// <summary>
		/// Engaged.
		/// </summary>
		engaged
	}
	
	/// <summary>
	/// User ethnicity.
	/// </summary>
	public enum UserEthnicity
	{
		/// <summary>
		/// Asian.
		/// </summary>
		asian,	
		/// <summary>
		/// Black.
		/// </summary>
		black,	
		/// <summary>
		/// Hispanic
		/// </summary>
		hispanic,	
		/// <summary>
		/// Indian.
		/// </summary>
		indian,	
		/// <summary>
		/// Middle Eastern.
		/// </summary>
		middle_eastern,	
		/// <summary>
		/// Native American.
		/// </summary>
		native_american,	
		/// <summary>
		/// Pacific Islander.
		/// </summary>
		pacific_islander,	
		/// <summary>
		/// White.
		/// </summary>
		white,	
		/// <summary>
		/// Other.
		/// </summary>
		other
	}
	
	/// <summary>
	/// User connection speed.
	/// </summary>
	public enum UserConnection
	{
		/// <summary>
		/// WiFi.
		/// </summary>
		wifi,	
		/// <summary>
		/// 3G Connection.
		/// </summary>
		three_g
	}
}
