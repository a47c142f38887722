/*
 * Shared enums for configuring a mock ad: user gender, orientation, style, screen placement, ad
 * size and calendar month.
 */
using UnityEngine;

public enum AdGender{
	
	UNKNOWN,
	
	MALE,
	
	FEMALE,
}

public enum AdOrientation{
	
	HORIZONTAL, 
	
	VERTICAL,
}

public enum AdMockupStyle{
	
	DARK, 
	
	LIGHT,
}

public enum AdVerticalPosition{
	
	CENTER_VERTICAL,
	
	TOP,
	
	BOTTOM,
}

public enum AdHorizontalPosition{
	
	CENTER_HORIZONTAL,
	
	LEFT,
	
	RIGHT,
}

public enum AdSize{
	
	BANNER, 
	
	IAB_MRECT, 
	
	IAB_BANNER, 
	
	IAB_LEADERBOARD, 
	
	SMART_BANNER,
}

/// <summary>
/// JANUARY is pinned to 0, so each month's value is its zero-based index, for example MARCH is 2.
/// </summary>
public enum AdMonth{
	
	JANUARY = 0,
	
	FEBRUARY,
	
	MARCH,
	
	APRIL,
	
	MAY,
	
	JUNE,
	
	JULY,
	
	AUGUST,
	
	SEPTEMBER,
	
	OCTOBER,
	
	NOVEMBER,
	
	DECEMBER,
}
