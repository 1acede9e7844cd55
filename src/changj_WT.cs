/*
 * Sweeps the object back and forth between x = -11 and x = 11 while time is unpaused, at a random
 * height and per-frame step.
 */
using UnityEngine;

public class changj_WT : MonoBehaviour {
	float speed = 0.07f;
	float y = 1;
	bool Duiyu;
	void Start () {
		speed = Random.Range(0.001f,0.05f);
			y = Random.Range(-2f,5f);
	}
	void Update () {
		if (Time.timeScale != 0) {
			if(transform.position.x > -11 && Duiyu == false)
			{
				transform.position = new Vector3(transform.position.x - speed,y,transform.position.z);
			}
			if(transform.position.x < 11 && Duiyu == true)
			{
				transform.position = new Vector3(transform.position.x +speed ,y,transform.position.z);	
			}
			// Each edge flips Duiyu and rerolls height (-2 to 5) and step (0.001 to 0.05).
			if(transform.position.x <= -11)
			{
				Duiyu = true;
			y = Random.Range(-2f,5f);
			speed = Random.Range(0.001f,0.05f);	}
			if(transform.position.x >= 11)
			{
				Duiyu = false;
			y = Random.Range(-2f,5f);
			speed = Random.Range(0.001f,0.05f);
			}
		}
	}
}
