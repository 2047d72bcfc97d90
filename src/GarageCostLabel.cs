/*
 * Shows the current garage car's price in Color: "PREMIUM" for a locked premium car, its cost for
 * other locked cars, and nothing once unlocked.
 */
using UnityEngine;

public class GarageCostLabel : MenuControl
{
	public Color Color;
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
		Color previousColor = GUI.color;
		
		GUI.color = Color;
		
		if (Garage.Instance.CurrentCar.Premium && Garage.Instance.CurrentCar.Locked)
		{
			GUI.Label(Position, "PREMIUM", Style);
		}
		else if (Garage.Instance.CurrentCar.Locked)
		{
			GUI.Label(Position, "$" + Garage.Instance.CurrentCar.Cost.ToString("#0"), Style);
		}
		
		// Restores GUI.color so later controls keep their own tint.
		GUI.color = previousColor;
	}
}
