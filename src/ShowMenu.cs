	/*
	 * Disables the Garage screen's Resume button at start; once GameInfo.ShowGarage is set, it
	 * enables Resume, clears the flag, points the menu camera at the selected car and opens
	 * Garage.
	 */
	using UnityEngine;
	
	public class ShowMenu : MonoBehaviour
	{
		// Use this for initialization
		void Start()
		{
            transform.FindChild("Garage").FindChild("Resume").GetComponent<GarageResumeButton>().enabled = false;
		}
		
		void LateUpdate()
		{
			if (GameInfo.Instance.ShowGarage)
			{
				transform.FindChild("Garage").FindChild("Resume").GetComponent<GarageResumeButton>().enabled = true;
				GameInfo.Instance.ShowGarage = false;
				MenuCamera.Instance.SwitchToGarage(GameInfo.Instance.SelectedCarIndex);
				GetComponent<Menu>().Activate("Garage");
			}
		}
	}
