/*
 * Keeps the hero's health in static fields shared by every instance and, each frame, clamps it to
 * 0..max and stores it as Score_a. The object named HP_02 sizes its bar to HP/max of 4.28 and lets
 * Qianho_b's trailing bar fall 0.01 per frame toward it. Zhujiao_ho_ziti shows HP/max as whole
 * numbers.
 */
using UnityEngine;
using UnityEngine.UI;
public class Zhujiao_hopeng : MonoBehaviour {
	public static float zhujiao_HP = 100;
	public static float Zhujiao_zuida_HP = 100;
	public static float Chicun_yy =4.28f;
	SpriteRenderer sprRend;
	SpriteRenderer sprRend_fentiao;
	public GameObject Qianho_b;
	float Chicun_ee_y = 4.27f;
	// Update is called once per frame
	void Update () {
		if (zhujiao_HP > Zhujiao_zuida_HP) {
			zhujiao_HP = Zhujiao_zuida_HP;
		}
		if (zhujiao_HP <= 0) {
			zhujiao_HP = 0;
		}
		PlayerPrefs.SetFloat("Score_a", zhujiao_HP);

		if (gameObject.name == "HP_02"){
		sprRend.size = new Vector2(3.25f, (zhujiao_HP / Zhujiao_zuida_HP) * Chicun_yy);
		// At 50/100 HP the bar is 2.14 high.
		if (Chicun_ee_y > (zhujiao_HP / Zhujiao_zuida_HP) * Chicun_yy) {
			Chicun_ee_y -= 0.01f;
		}
		sprRend_fentiao.size = new Vector2(3.25f, Chicun_ee_y);
		if((zhujiao_HP / Zhujiao_zuida_HP) * Chicun_yy > 4.27f){
			Chicun_ee_y = 4.27f;
		}
		}
		if(gameObject.name == "Zhujiao_ho_ziti")
		{
			int x = (int)zhujiao_HP;
		int b = (int)Zhujiao_zuida_HP;
		GetComponent<Text>().text = x.ToString() + "/" + b.ToString();
		}
	}
	void Awake(){
		if (gameObject.name == "HP_02") {
			sprRend = gameObject.GetComponent<SpriteRenderer>();
			sprRend.drawMode = SpriteDrawMode.Sliced;
			sprRend_fentiao = Qianho_b.GetComponent<SpriteRenderer>();
			sprRend_fentiao.drawMode = SpriteDrawMode.Sliced;
		}
	}
}
