/*
 * Chases the object tagged AnimalPlayer. Two per-frame coroutines, both started in Start, steer
 * toward it and drive forward at a speed eased toward a value derived from the player's speed. The
 * target is looked up only once, in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BomzhController : MonoBehaviour
{
    float playerSpeed;
    GameObject target;

    public float acceleration = 1f;
    public float rotSpeed = 1f;

    void Start()
    {
        FindTarget();

        StartCoroutine(MoveManager());
        StartCoroutine(RotationManager());
    }

    void FindTarget()
    {
        target = GameObject.FindWithTag("AnimalPlayer");
    }

    float GetPlayerSpeed()
    {
        playerSpeed = target.GetComponent<PlayerPhysicsManager>().speed;
        // Adds 50 divided by speed, so a speed of 10 gives 15.
        playerSpeed += 50 / playerSpeed;

        return playerSpeed;
    }

    IEnumerator MoveManager()
    {
        float tmp = 0;

        while (true)
        {
            // Starts from 0 and eases toward the target speed, giving a gradual ramp-up.
            tmp = Mathf.Lerp(tmp, GetPlayerSpeed(), Time.deltaTime * acceleration);
            gameObject.transform.Translate(Vector3.forward * Time.deltaTime * tmp);

            yield return null;
        }
    }

    IEnumerator RotationManager()
    {
        while (true)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotSpeed * Time.deltaTime);

            yield return null;
        }
    }
}
