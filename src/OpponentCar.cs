using UnityEngine;
using System;
using System.Collections.Generic;

public class OpponentCar : MonoBehaviour
{
    // Car component
    private Car car;
    // Reference to the player's car
    private Car player;

    // The player's maximum speed
    private float playerMaximumSpeed;

    // The lane that this opponent car should try to go towards
    private int targetLane;

    // The far ahead behind "ahead" ranges, to determine whether the player is ahead (or behind) the opponent
    public float FarAheadRange = 120;
    public float AheadRange = 40;
    public float BehindRange = -20;
    public float FarBehindRange = -40;

    // How fast should the car react to the situation, changing speeds and lanes
    private float SpeedReaction = 0.5f;

    // How precisely should the car aim to the target lane
    private float LaneTolerance = 0.3f;
    // How far away should the free check look for free lanes
    private float LookAheadRange = 30;

    // The lanes which are free
    private List<int> freeLanes = new List<int>();

	// Use this for initialization
	void Start () {
        // Get the Car component
        car = GetComponent<Car>();
        // Get the player's reference
        player = Car.PlayerInstance;

        // Get the player's maximum speed based on their car
        playerMaximumSpeed = player.MaximumSpeed + player.MaximumSpeedPerUpgrade * player.SpeedLevel;
        // Scale this opponents maximum speed accordingly
        car.MaximumSpeed = playerMaximumSpeed;

        // Set the target lane to the lane closest to the car
        targetLane = Track.Instance.GetCarLane(car);

        // Set the speed reaction variable to a random value between 0.6-2
        SpeedReaction = UnityEngine.Random.Range(0.6f, 2f);
	}

    void Update()
    {
        // Get a raw not absolute z distance (differences in the car model's z scale will affect the distance
        float zDistance = transform.position.z - player.transform.position.z;

        // Determine the player's behind/forward state and distance
        bool playerIsFarAhead = zDistance > FarAheadRange;
        bool playerIsAhead = zDistance > AheadRange; 
        bool playerIsFarBehind = zDistance < FarBehindRange;
        bool playerIsBehind = zDistance < BehindRange;

        // Depending on the player's distance, change the opponent's maximum speed (bandwagon mechanic)
        if (playerIsFarAhead)
        {
            // Slow it down a lot
            car.MaximumSpeed = Mathf.Lerp(car.MaximumSpeed, playerMaximumSpeed * 0.4f, SpeedReaction * Time.deltaTime);
        }
        else if (playerIsAhead)
        {
            // Slow it down
            car.MaximumSpeed = Mathf.Lerp(car.MaximumSpeed, playerMaximumSpeed * 0.6f, SpeedReaction * Time.deltaTime);
        }
        else if (playerIsFarBehind)
        {
            // Teleport the car to right behind the player, and set the speed to max
            transform.position = new Vector3(transform.position.x, 0, player.transform.position.z + FarBehindRange);
            car.MaximumSpeed = playerMaximumSpeed * 2;
        }
        else if (playerIsBehind)
        {
            // Speed it up immensely
            car.MaximumSpeed = Mathf.Lerp(car.MaximumSpeed, playerMaximumSpeed * 2f, SpeedReaction * Time.deltaTime);
        }
        else
        {
            // Gently return the speed to original state
            car.MaximumSpeed = Mathf.Lerp(car.MaximumSpeed, playerMaximumSpeed * 1.2f, SpeedReaction * Time.deltaTime);
        }

        // Set the accelerator to be max
        car.Accelerator = 1;
        // Set the brakes to be min
        car.Brakes = 0;

        // If the game is over, slow the opponent down towards min
        if (GameManager.Instance.GameOver)
        {
            // Stop accelerating
            car.Accelerator = 0;
            // Brake at max
            car.Brakes = 1;
            // Do not do anything afterwards
            return;
        }

        // Check for an obstacle a certain distance ahead of this car's model
        bool laneAheadBlocked = Physics.CheckCapsule(new Vector3(transform.position.x, 0, transform.position.z + car.Model.GetComponent<Collider>().bounds.extents.z + 3), new Vector3(transform.position.x, 0, transform.position.z + LookAheadRange), Track.Instance.LaneWidth * 0.4f, 1280);

        // If there is a wall (or another model) infront
        if (laneAheadBlocked)
        {
            // Brake
            car.Brakes = 1;
        }
        else
        {
            // Don't brake
            car.Brakes = 0;
        }

        // Check if the current lane is blocked
        int currentLane = Track.Instance.GetCarLane(car);
        bool isCurrentLaneBlocked = !CheckLane(currentLane);

        // If the way is blocked
        if (isCurrentLaneBlocked)
        {
            // Reset the free lane list
            freeLanes.Clear();
            // Go through all the lanes
            for (int i = 0; i < Track.Instance.LaneNumber; i++)
            {
                // If it is the current lane, skip
                if (i == currentLane)
                    continue;
                
                // If the lane is unblocked, add it to the free lanes
                if (CheckLane(i))
                {
                    freeLanes.Add(i);
                }
            }

            // If there are free lanes then switch to one, otherwise stop
            if (freeLanes.Count > 0)
            {
                // If the target lane is no longer free
                if (!freeLanes.Contains(targetLane))
                {
                    // Sort the free lane list by distance from the current lane
                    freeLanes.Sort(new Comparison<int>((a, b) => Mathf.Abs(a - currentLane).CompareTo(Mathf.Abs(b - currentLane))));
                    // Choose the closest free lane
                    targetLane = freeLanes[0];
                }
            }
            else
            {
                // Brake
                car.Brakes = 1;
                // Don't accelerate
                car.Accelerator = 0;
            }
        }

        SteerTowardsLane(targetLane);
    }

    // Checks if the lane has anything blocking it
    private bool CheckLane(int i)
    {
        // Get the center of the lane
        float laneStart = Track.Instance.GetLanePosition(i);
        // Check if something is blocking the lane
        bool laneBlocked = Physics.CheckCapsule(new Vector3(laneStart, 0, transform.position.z + car.Model.GetComponent<Collider>().bounds.extents.z + 3), new Vector3(laneStart, 0, transform.position.z + LookAheadRange), Track.Instance.LaneWidth * 0.4f, 1280);

        // Return the result
        return !laneBlocked;
    }

    private void SteerTowardsLane(int i)
    {
        // Get the center of the lane
        float laneStart = Track.Instance.GetLanePosition(i);
        // Go left towards the lane or right, or neither if within tolerance
        if (transform.position.x < laneStart - LaneTolerance)
        {
            car.Steering = 1;
        }
        else if (transform.position.x > laneStart + LaneTolerance)
        {
            car.Steering = -1;
        }
        else
        {
            car.Steering = 0;
        }
    }
}
