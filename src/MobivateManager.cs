/*
 * Keeps one object alive across scenes and initializes the native payment library once; a later
 * copy removes its own component. Premium is not set here.
 */
using cydarel.Plugins.MobivatePayment;
using UnityEngine;

public class MobivateManager : MonoBehaviour
{
	public static MobivateManager Instance;

	[HideInInspector]
	public bool Premium;

	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			MobivatePaymentNative.InitializeLibrary();
		}
		else
		{
			Destroy(this);
		}
	}
}
