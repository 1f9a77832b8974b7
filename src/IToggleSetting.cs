//-----------------------------------------------------------------------------
//
//  IToggleSetting.cs
//
//-----------------------------------------------------------------------------

#region using statements


#endregion // using statements

//-------------------------------------------------------------
/// <summary>
/// Toggle setting interface.
/// </summary>
public interface IToggleSetting {
	//-------------------------------------------------------------
	/// <summary>
	/// Turns the setting On.
	/// </summary>
	void turnOn();
	
	//-------------------------------------------------------------
	/// <summary>
	/// Turns the setting Off.
	/// </summary>
	void turnOff();
	
	//-------------------------------------------------------------
	/// <summary>
	/// Gets whether the setting is turned on.
	/// </summary>
	/// <returns><c>true</c> if the setting is turned on; otherwise,
	/// <c>false</c>.</returns>
	bool isTurnedOn();
}
