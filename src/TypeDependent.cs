    /*
     * Disables its GameObject on Awake unless GameTypes contains GameInfo's GameType; without a
     * GameInfo instance it stays active.
     */
    using System.Collections.Generic;
    using UnityEngine;

    public class TypeDependent : MonoBehaviour
    {
        public List<GameType> GameTypes;

        private void Awake()
        {
			if(GameInfo.Instance!= null){
				if (!GameTypes.Contains(GameInfo.Instance.GameType))
				{
					gameObject.SetActive(false);
				}
			}
        }
    }
