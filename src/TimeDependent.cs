    /*
     * Disables its GameObject on Awake unless GameInfo's TimeOfDay equals Time; without a GameInfo
     * instance it stays active.
     */
    using UnityEngine;

    public class TimeDependent : MonoBehaviour
    {
        public TimeOfDay Time;

        private void Awake()
        {
			if(GameInfo.Instance!= null){
				if (GameInfo.Instance.TimeOfDay != Time)
				{
					gameObject.SetActive(false);
				}
			}
        }
    }
