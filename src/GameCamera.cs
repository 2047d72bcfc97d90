/*
 * Keeps the camera at a fixed world offset from the player car, aimed at the car plus an extra
 * rotation offset. Start snaps straight to that pose, then LateUpdate eases toward it every frame
 * and stops moving once the game is over.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
    public bool Locked;
    public float PositionSpeed;
    public float RotationSpeed;
    public Vector3 PositionOffset;
    public Vector3 RotationOffset;

    private void Start() {
        Car player = Car.PlayerInstance;
        transform.position = player.transform.position + PositionOffset;

        Vector3 targetRotation = Quaternion.LookRotation(player.transform.position - transform.position, Vector3.up).eulerAngles + RotationOffset;
        transform.rotation = Quaternion.Euler(targetRotation);
    }
    
    private void LateUpdate() {
        if (GameManager.Instance.GameOver) {
            return;
        }

        Car player = Car.PlayerInstance;

        Vector3 targetPosition = player.transform.position + PositionOffset;
        Vector3 targetRotation = Quaternion.LookRotation(player.transform.position - targetPosition, Vector3.up).eulerAngles + RotationOffset;

        // The Lerp factor is speed times frame time, clamped to 1. For example, PositionSpeed 5 at
        // 0.02 s gives 0.1, closing 10% of the gap each frame. Locked uses 1, which snaps.
        transform.position = Vector3.Lerp(transform.position, targetPosition, Locked ? 1 : PositionSpeed * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetRotation), Locked ? 1 : RotationSpeed * Time.deltaTime);
    }
}
