using UnityEngine;

public class PlayerCar : MonoBehaviour
{
    [HideInInspector]
    public PlayerControlType ControlsType;

    // Reactiveness to toggle or hold down controls, for key and mouse
    private const float KeyboardReactionTime = 10f;
    // Reactiveness to buttom press on touch screens
    private const float TouchReactionTime = 30f;
    // Reactiveness when tilting touch screens
    private const float TiltReactionTime = 20f;
    // The deadzone of tilting controls
    private const float TiltDeadzone = 0.04f;
    // The tilt value which corresponds to maximum steer
    private const float TiltMaximum = 0.14f;
    private Car car;

	// Use this for initialization
	void Start () {
        // If this is being played on a browser, set controls to keyboard
        if (Application.isWebPlayer || Application.isEditor)
        {
            ControlsType = PlayerControlType.Keyboard;
        }
        else
        {
            // Get the controls type from the game info
            ControlsType = GameInfo.Instance.ControlType;
        }

        // Get a reference to the car
        car = GetComponent<Car>();
	}

    void Update()
    {
        // If the game is over, slow the car down towards min
        if (GameManager.Instance.GameOver)
        {
            // Stop accelerating
            car.Accelerator = 0;
            // Stop steering
            car.Steering = 0;
            // Brake
            car.Brakes = 1;
            // Do not do anything else
            return;
        }

        // Determine controls type and act from there
        if (ControlsType == PlayerControlType.Keyboard)
        {
            KeyboardControls();
        }
        else if (ControlsType == PlayerControlType.Touch)
        {
            TouchControls();
        }
        else if (ControlsType == PlayerControlType.Tilt)
        {
            TiltControls();
        }
    }

    // Get input on a computer
    private void KeyboardControls()
    {
        // Accelerate
        car.Accelerator = Mathf.Lerp(car.Accelerator, 1, KeyboardReactionTime * Time.deltaTime);
        // Brake
        car.Brakes = Mathf.Lerp(car.Brakes, 0, KeyboardReactionTime * Time.deltaTime);

        // If pressing left arrow or A, steer left
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            car.Steering = Mathf.Lerp(car.Steering, -1, KeyboardReactionTime * Time.deltaTime);
        }

        // If pressing right arrow or D, steer right
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            car.Steering = Mathf.Lerp(car.Steering, 1, KeyboardReactionTime * Time.deltaTime);
        }

        // If not pressing anything, slowly return to 0 steering
        if (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.RightArrow))
        {
            car.Steering = Mathf.Lerp(car.Steering, 0, KeyboardReactionTime * Time.deltaTime);
        }

        // If pressing space, shoot
        if (Input.GetKey(KeyCode.Space))
        {
            car.Shoot();
        }
    }

    // Get input from touch screens and buttons
    private void TouchControls()
    {
        // Accelerate
        car.Accelerator = Mathf.Lerp(car.Accelerator, 1, TouchReactionTime * Time.deltaTime);
        // Brake
        car.Brakes = Mathf.Lerp(car.Brakes, 0, TouchReactionTime * Time.deltaTime);

        // If the shoot is being pressed, shoot
        if (Shoot.Instance.Pressed)
        {
            car.Shoot();
        }

        // Use steering value
        car.Steering = Mathf.Lerp(car.Steering, Steering.Instance.Value, TiltReactionTime * Time.deltaTime);
    }

    // Get input from tilting device
    private void TiltControls()
    {
        // Accelerate
        car.Accelerator = Mathf.Lerp(car.Accelerator, 1, TouchReactionTime * Time.deltaTime);
        // Brake
        car.Brakes = Mathf.Lerp(car.Brakes, 0, TouchReactionTime * Time.deltaTime);

        // If the shoot is being pressed, shoot
        if (Shoot.Instance.Pressed)
        {
            car.Shoot();
        }

        // Convert accelerometer value to steering, making steering a squared value
        float squareAcceleration = Mathf.Abs(Input.acceleration.x) > TiltDeadzone ? Input.acceleration.x / TiltMaximum : 0;
        car.Steering = Mathf.Lerp(car.Steering, squareAcceleration * squareAcceleration * Mathf.Sign(squareAcceleration), TiltReactionTime * Time.deltaTime);
    }
}
