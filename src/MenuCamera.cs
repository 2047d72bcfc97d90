/*
 * Camera singleton for the menu that tweens between the pose it starts in and a view of a chosen
 * garage car. Each switch lasts Speed and uses cubic in-out easing.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour {
    public float Speed;
    public Vector3 GarageCarPositionOffset;
    public Vector3 GarageCarRotationOffset;
    Vector3 MenuPosition;
    Vector3 MenuRotation;

    public static MenuCamera Instance;

    private void Awake() {
        // The first instance wins; a later one destroys its whole GameObject.
        if (Instance == null) {
            Instance = this;
        } else {
            Destroy(gameObject);
        }
    }
    
    private void Start() {
        MenuPosition = transform.position;
        MenuRotation = transform.eulerAngles;
        // Caps the application-wide frame rate at 30 once this camera starts.
        Application.targetFrameRate = 30;
    }
    
    private void Update() {
        
    }

    public void SwitchToMenu() {
        // A new tween on a property replaces one still running, so switching mid-transition leaves
        // only the latest target.
        Go.duplicatePropertyRule = GoDuplicatePropertyRuleType.RemoveRunningProperty;
        Go.defaultEaseType = GoEaseType.CubicInOut;

        transform.positionTo(Speed, MenuPosition);
        transform.eulerAnglesTo(Speed, MenuRotation);
    }

    public void SwitchToGarage(int carIndex = 0) {
        Go.duplicatePropertyRule = GoDuplicatePropertyRuleType.RemoveRunningProperty;
        Go.defaultEaseType = GoEaseType.CubicInOut;

        // carIndex must be a valid index into Garage.Instance.Cars.
        Vector3 pos = Garage.Instance.Cars[carIndex].transform.position + GarageCarPositionOffset;
        transform.positionTo(Speed, pos);

        // Looks back along the offset, from the camera toward the car, then adds the rotation
        // offset.
        Vector3 targetRotation = Quaternion.LookRotation(-GarageCarPositionOffset.normalized, Vector3.up).eulerAngles + GarageCarRotationOffset;
        transform.eulerAnglesTo(Speed, targetRotation);
    }
}
