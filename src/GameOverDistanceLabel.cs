/*
 * Shows the distance driven, taken from the player car's z position at the moment the control is
 * shown.
 */
using UnityEngine;

public class GameOverDistanceLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
		
	private float distance;
	/// <summary>
	/// Scales world units to the displayed km; with 0.001, z = 12345 shows "12.3 km".
	/// </summary>
	public float DistanceFactor = 0.001f;
	
	public override void Show()
	{
		base.Show();

        distance = Car.PlayerInstance.transform.position.z;
	}
	
	public override void Draw()
	{
        GUI.Label(Position, (distance * DistanceFactor).ToString("#0.0") + " km", Style);
	}
}
