using UnityEngine;

/// <summary>
/// A plain data holder for one level goal.
/// </summary>
public class Objective{

	public Level.Id levelId;

	// Auto Properties of Objective class

	public string Title {get; set;}
	/// <summary>
	/// A goal is reached when the matching counter is at least Target.
	/// </summary>
	public int Target {get; set;}
	public ObjectiveLife Life {get; set;}
	public ObjectiveType Type {get; set;}

}
