    /*
     * Deactivates its GameObject in Awake unless Platforms lists the running platform. In the
     * editor it also stays active whenever Platforms lists Android, the EditorEmulatedPlatform.
     */
    using System.Collections.Generic;
    using UnityEngine;

    public class PlatformDependent : MonoBehaviour
    {
        public List<RuntimePlatform> Platforms = new List<RuntimePlatform>();

        public const RuntimePlatform EditorEmulatedPlatform = RuntimePlatform.Android;

        private void Awake()
        {
            if (Application.isEditor)
            {
                if (Platforms.Contains(EditorEmulatedPlatform))
                {
                    return;
                }
            }

            // An empty Platforms list disables the object on every platform.
            if (!Platforms.Contains(Application.platform))
            {
                gameObject.SetActive(false);
            }
        }
    }
