	/*
	 * Loads SceneToLoad asynchronously but holds activation for Delay seconds, showing a
	 * percentage meanwhile.
	 */
	using System.Collections;
	using UnityEngine;
	
	public class SplashLoading : MonoBehaviour
	{
		public float Delay;
		public GUIStyle Style;
		public Rect Rect;
		public string SceneToLoad;
		private AsyncOperation loadingOperation;
		
		private void Start()
		{
			StartCoroutine(Loading());
		}
		
		private void Update()
		{
			
		}
		
		private void OnGUI()
		{
			Menu.SetCenterMatrix();
			
			if (loadingOperation != null)
			{
				// Progress becomes a percentage of at least two digits, e.g. 0.05 shows 05%; while
				// activation is held Unity stops progress at 0.9, so it reads 90% until Delay
				// ends.
				GUI.Label(Rect, "Loading: " + (loadingOperation.progress * 100.0f).ToString("#00") + "%" , Style);
			}
		}
		
		private IEnumerator Loading()
		{
			loadingOperation = Application.LoadLevelAsync(SceneToLoad);
			loadingOperation.allowSceneActivation = false;
			yield return new WaitForSeconds(Delay);
			loadingOperation.allowSceneActivation = true;
		}
	}
