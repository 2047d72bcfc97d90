/*
 * Lets the player refill the car's ammo from the game-over screen. It shows the price of a full
 * refill and buys as many rounds as cash allows. Nothing is drawn while ammo is already at its
 * maximum.
 */
using UnityEngine;

public class GameOverRestockButton : MenuControl
{
	public GUIStyle CostStyle;
	public Rect CostPosition;
	
	public GUIStyle ButtonStyle;
	public GUIStyle DisabledButtonStyle;
	public Rect ButtonPosition;
	public string ButtonText;
	
	private void Start()
	{
	}
	
	private void Update()
	{
	}
	
	public override void Draw()
	{
        if (Car.PlayerInstance.CurrentAmmo >= Car.PlayerInstance.MaxAmmo)
		{
			return;
		}
		
        // Full-refill price, e.g. max 10, current 4, 25 per round: (10 − 4) × 25 = 150.
        int restockCost = (Car.PlayerInstance.MaxAmmo - Car.PlayerInstance.CurrentAmmo) * Car.PlayerInstance.CostPerAmmo;
        // For Premium users only the displayed text becomes "$0"; the purchase below does not read
        // this flag.
        string costString = (MobivateManager.Instance != null && MobivateManager.Instance.Premium) ? "$0" : "$" + restockCost.ToString("0"); 
		
		GUI.Label(CostPosition, costString, CostStyle);
		
		GUIStyle style = ButtonStyle;
		
        // Only the style changes here; the click below is still handled.
        if (StoreManager.Instance.Cash < Car.PlayerInstance.CostPerAmmo)
		{
			style = DisabledButtonStyle;
		}
		
		if (GUI.Button(ButtonPosition, ButtonText, style))
		{
			SoundManager.Instance.PlayClick();
			SoundManager.Instance.PlayCoin();
			
            // Integer division buys the smaller of what cash affords and what is missing, e.g.
            // cash 100, 25 per round, 6 missing: min(4, 6) = 4 rounds for 100. With too little
            // cash this is 0 and nothing is bought.
            int ammoCount = Mathf.Min(StoreManager.Instance.Cash / Car.PlayerInstance.CostPerAmmo, Car.PlayerInstance.MaxAmmo - Car.PlayerInstance.CurrentAmmo);
			
            StoreManager.Instance.RemoveFunds(ammoCount * Car.PlayerInstance.CostPerAmmo);

            Car.PlayerInstance.Restock(ammoCount);
		}
	}
}
