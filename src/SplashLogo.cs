    /*
     * Centres the Logo, width by height, within 1280 by 720 units after Menu.SetCenterMatrix; the
     * default 500 by 211 size lands at (390, 254.5).
     */
    using UnityEngine;
	
	public class SplashLogo : MonoBehaviour
    {
        public Texture2D Logo;
		public int width = 500, height = 211;
		
		private Rect Rect;
		
		
		private void Start()
		{
			Rect.width = width;
			Rect.height = height;
			
	        Rect.x = (1280.0f - Rect.width) / 2f;
	        Rect.y = (720.0f - Rect.height) / 2f;
		}

        private void OnGUI()
        {
            Menu.SetCenterMatrix();

            if (Logo != null)
            {
                GUI.DrawTexture(Rect, Logo);
            }
        }
    }
