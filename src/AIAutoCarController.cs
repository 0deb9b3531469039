/*
 * Drives a car along the child transforms of route. One coroutine moves it forward at a speed that
 * eases toward a target speed. Another turns it toward the current waypoint and moves to the next
 * one once the car is within one unit of it. Both coroutines start after a shared random delay of
 * up to 30 seconds. Run and Stop only change the target speed. Reaching the last waypoint without
 * loop stops the car and its steering for good.
 */
using UnityEngine;
using System.Collections;

public class AIAutoCarController : MonoBehaviour {
	public GameObject route;
	GameObject[] points;
	public bool loop;
	bool finish;
	int index;
	float speed;
	float timeRun;
	float speedNew = 5;
	Coroutine controller;
	Coroutine rotationManager;

	void Start () {
		Init ();
		controller = StartCoroutine(Controller());
		rotationManager = StartCoroutine(RotationManager());
	}

	void Init () {
		timeRun = Random.Range (0f, 30f);
		points = new GameObject[route.transform.childCount];
		for(int a = 0; a < route.transform.childCount; a ++){
			points[a] = route.transform.GetChild(a).gameObject;
		}
	}

	void NextPoint () {
		if(!finish){
			index ++;
		}
		if(index >= points.Length){
			if(loop){
				index = 0;
			}else{
				Finish();
			}
		}
	}

	void Finish () {
		finish = true;
		Stop();
		if(rotationManager != null){
			StopCoroutine(rotationManager);
		}
	}

	IEnumerator Controller () {
		yield return new WaitForSeconds(timeRun);
		while(true){
			// The target is speedNew plus a fresh random 0 to 3 each frame, so the speed never
			// settles exactly.
			speed = Mathf.Lerp(speed, speedNew + Random.Range(0f, 3f), Time.deltaTime * 10);
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			yield return null;
		}
	}

	IEnumerator RotationManager () {
		yield return new WaitForSeconds(timeRun + 0.5f);
		while(true){
			if(Vector3.Distance(points[index].transform.position, transform.position) < 1){
				NextPoint();
				if(finish){
					yield break;
				}
			}
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(points[index].transform.position - transform.position), 5 * Time.deltaTime);
			yield return null;
		}
	}

	public void Run() {
		speedNew = 10;
	}

	public void Stop() {
		speedNew = 0;
	}
}
