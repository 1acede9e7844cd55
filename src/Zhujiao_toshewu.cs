/*
 * Drives two spawned effects, told apart by name with or without "(Clone)". "baoqi_texiao_chixu"
 * follows Zhujiao_yuzhiti and raises Shanghai_ys, m_JumpSpeed and speed on Start. When
 * Zhujiao_kz.baoqi_zhi falls to 0, Update reverses those changes and destroys the effect.
 * "jianqi_toshewu" starts beside Zhujiao_yuzhiti on its facing side and flies 0.07 per frame. It
 * is destroyed past x ±13 or on contact with the enemies listed in the trigger handlers, some of
 * which lose 10 from a static HP.
 */
using UnityEngine;

public class Zhujiao_toshewu : MonoBehaviour {
	GameObject Zhujiao_01;
	void Start () {
	
	if(gameObject.name == "baoqi_texiao_chixu"||gameObject.name == "baoqi_texiao_chixu(Clone)")
	{
		if (GameObject.Find("Zhujiao_yuzhiti")) {

			Zhujiao_01 = GameObject.Find("Zhujiao_yuzhiti");
		}
		transform.position = new Vector3(Zhujiao_01.transform.position.x,Zhujiao_01.transform.position.y,Zhujiao_01.transform.position.z);
		transform.localScale = new Vector3(Zhujiao_01.transform.localScale.z,Zhujiao_01.transform.localScale.y,Zhujiao_01.transform.localScale.z);
	}


	if(gameObject.name == "jianqi_toshewu"||gameObject.name == "jianqi_toshewu(Clone)")
	{
		if (GameObject.Find("Zhujiao_yuzhiti")) {

			Zhujiao_01 = GameObject.Find("Zhujiao_yuzhiti");
		}

		// Facing comes from an exact scale of 1 or -1: at 1 it spawns 1.66 to the left and moves
		// left, and at -1 to the right. Any other scale keeps the prefab position, and Update
		// never moves it.
		if(Zhujiao_01.transform.localScale.x == 1f)
		{
			transform.position = new Vector3(Zhujiao_01.transform.position.x-1.66f,Zhujiao_01.transform.position.y+0.61f,Zhujiao_01.transform.position.z);
			transform.localScale = new Vector3(1f,transform.localScale.y,transform.localScale.z);
		}else if(Zhujiao_01.transform.localScale.x == -1f)
		{
			transform.position = new Vector3(Zhujiao_01.transform.position.x+1.66f,Zhujiao_01.transform.position.y+0.61f,Zhujiao_01.transform.position.z);
			transform.localScale = new Vector3(-1f,transform.localScale.y,transform.localScale.z);
		}
	}



	if(gameObject.name == "baoqi_texiao_chixu"||gameObject.name == "baoqi_texiao_chixu(Clone)")
	{
		// Update subtracts these same amounts, so the two places must stay matched; speed is set
		// to 0.07 there, not to its earlier value.
		Zhujiao_01.GetComponent<Zhujiao_kz>().Shanghai_ys += 7;
		Zhujiao_kz.m_JumpSpeed += 70;
		Zhujiao_kz.speed = 0.1f;
	}
		
	}
	
	void Update () {
		if(gameObject.name == "baoqi_texiao_chixu"||gameObject.name == "baoqi_texiao_chixu(Clone)")
	{
		transform.position = new Vector3(Zhujiao_01.transform.position.x,Zhujiao_01.transform.position.y,Zhujiao_01.transform.position.z);
		transform.localScale = new Vector3(Zhujiao_01.transform.localScale.x,Zhujiao_01.transform.localScale.y,Zhujiao_01.transform.localScale.z);
		if(Zhujiao_kz.baoqi_zhi <= 0)
		{
			Zhujiao_kz.speed = 0.07f;
			Zhujiao_01.GetComponent<Zhujiao_kz>().Shanghai_ys -= 7;
		Zhujiao_kz.m_JumpSpeed -= 70;
		Destroy(gameObject);
	}
	}

		
		if(gameObject.name == "jianqi_toshewu"||gameObject.name == "jianqi_toshewu(Clone)")
	{
		// The step is per frame, so travel speed depends on frame rate.
		if (transform.localScale.x == 1f) {
			transform.position = new Vector3(transform.position.x-0.07f, transform.position.y,transform.position.z);
		}else if(transform.localScale.x == -1f)
		{
			transform.position = new Vector3(transform.position.x+0.07f, transform.position.y,transform.position.z);
		}
		if(transform.position.x >= 13f)
		{
			Destroy(gameObject);
		}else if(transform.position.x <= -13)
		{
			Destroy(gameObject);
		}

	}
		
	}
	/// <summary>
	/// Only Guai_04 takes damage here; the other two names just absorb the projectile.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.name == "Guaiwu04_fexing" || collider.name == "Guaiwu04_fexing(Clone)") {
			Destroy(gameObject);
		}
		if (collider.name == "Guai_04"|| collider.name == "Guai_04(Clone)") {
			Guai_04.guai04_HP -= 10;
			Destroy(gameObject);
		}
		if (collider.name == "xinmo_zan_tozhiwu"|| collider.name == "xinmo_zan_tozhiwu(Clone)") {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Stay fires on the first overlapping physics step. The HP fields are static, so damage
	/// applies to the shared value of that enemy type, and Guaiwu03_xinmo reduces Guai_03's HP.
	/// </summary>
	void OnTriggerStay2D(Collider2D collision) {
		if (collision.gameObject.name == "Guai_01"|| collision.gameObject.name == "Guai_01(Clone)") {
			Guai_01.guai_HP -= 10;
			Destroy(gameObject);
		}else if (collision.gameObject.name == "Guai_02"|| collision.gameObject.name == "Guai_02(Clone)") {
			Guai_02.guai02_HP -= 10;
			Destroy(gameObject);
			}else	if (collision.gameObject.name == "Guai_03"|| collision.gameObject.name == "Guai_03(Clone)") {
					Guai_03.guai03_HP -= 10;
					Destroy(gameObject);
		}else	if (collision.gameObject.name == "Guaiwu03_xinmo"|| collision.gameObject.name == "Guaiwu03_xinmo(Clone)") {
					Guai_03.guai03_HP -= 10;
					Destroy(gameObject);
					
		}
		// Outside the else chain, so this check runs even after a match above.
		if (collision.name == "Guaiwu04_bangzi" || collision.name == "Guaiwu04_bangzi(Clone)") {
			Destroy(gameObject);
		}
	}
}
