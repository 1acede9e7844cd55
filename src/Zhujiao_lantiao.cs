using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Zhujiao_lantiao : MonoBehaviour {
	public static float zhujiao_MP = 100;
	public static float Zhujiao_zuida_MP = 100;
	/// <summary>
	/// Full bar height in world units; bar height is (MP / max) * Chicun_yy, so 50 of 100 gives
	/// 2.14.
	/// </summary>
	public static float Chicun_yy =4.28f;
	SpriteRenderer sprRend;
	SpriteRenderer sprRend_fentiao;
	public GameObject Qianlan_b;
	string xianzai_lanliang;
	string zuida_lanliang;
	/// <summary>
	/// Height of the trailing bar; it shrinks 0.01 per frame toward the main bar, so a drop in mana
	/// shows as a lagging strip.
	/// </summary>
	float Chicun_ee_y = 4.27f;
	GameObject Koping_mp;
	GameObject lan_dingdian;
	/// <summary>
	/// Base position of lan_dingdian; jitter accumulates here while keys are held, and Wait
	/// restores it.
	/// </summary>
	float x = 7.517f;
	float y = -4.45f;
	void Start () {
		// When Koping_mp__02 is absent, both lookups are skipped and the fields stay null.
		if (GameObject.Find("Koping_mp__02")) {

			Koping_mp = GameObject.Find("Koping_mp__02");
			lan_dingdian = GameObject.Find("蓝瓶-定点");
		}


		if (gameObject.name == "MP_02") {
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Mp_02");
            Qianlan_b.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Mp_qianlan_02");
			if(Siwang_UI.ZJ_siwang == 2)
				{
				Instantiate(Resources.Load("Zhujiao_texiao/ZhujiaoTX_huoquwupin"));
				}
			}
		}


		
	/// <summary>
	/// Each frame a key is held under its threshold starts another copy, so the position and colour
	/// reset 0.5 s after the last such frame.
	/// </summary>
	IEnumerator Wait(float t)
    {
        yield return new WaitForSeconds(t);
		x = 7.517f;
		y = -4.45f;
		Koping_mp.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
    }
	// Update is called once per frame
	void Update () {
		
		PlayerPrefs.SetFloat("Score_b", zhujiao_MP);
		lan_dingdian.transform.position = new Vector3(x, y, 1);
		// Thresholds are U 8, H 10, I 7, O 15; the four checks are independent, so holding several
		// keys adds their jitter together.
		if (Input.GetKey(KeyCode.U) && zhujiao_MP < 8) {
			x += Random.Range(-0.03f,0.03f);
			y += Random.Range(-0.03f,0.03f);
			Koping_mp.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0, 0.7f);
			StartCoroutine(Wait(0.5f));
		}else if(Input.GetKey(KeyCode.U) && zhujiao_MP >= 8){
			x += Random.Range(-0.01f,0.01f);
			y += Random.Range(-0.01f,0.01f);
		}


		if (Input.GetKey(KeyCode.H) && zhujiao_MP < 10) {
			x += Random.Range(-0.03f,0.03f);
			y += Random.Range(-0.03f,0.03f);
			Koping_mp.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0, 0.7f);
			StartCoroutine(Wait(0.5f));
		}else if(Input.GetKey(KeyCode.H) && zhujiao_MP >=10){
			x += Random.Range(-0.01f,0.01f);
			y += Random.Range(-0.01f,0.01f);
		}


		if (Input.GetKey(KeyCode.I) && zhujiao_MP < 7) {
			x += Random.Range(-0.03f,0.03f);
			y += Random.Range(-0.03f,0.03f);
			Koping_mp.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0, 0.7f);
			StartCoroutine(Wait(0.5f));
		}else if(Input.GetKey(KeyCode.I)&& zhujiao_MP >=7){
			x += Random.Range(-0.01f,0.01f);
			y += Random.Range(-0.01f,0.01f);
		}
		


		if (Input.GetKey(KeyCode.O) && zhujiao_MP < 15) {
			x += Random.Range(-0.03f,0.03f);
			y += Random.Range(-0.03f,0.03f);
			Koping_mp.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0, 0.7f);
			StartCoroutine(Wait(0.5f));
		}else if(Input.GetKey(KeyCode.O) && zhujiao_MP >=15){
			x += Random.Range(-0.01f,0.01f);
			y += Random.Range(-0.01f,0.01f);
		}



		

		if (gameObject.name == "MP_02"){
		
			// Regenerates 0.01 per frame only while below max, with ZJ_siwang at least 4 and MP at
			// least 1, so exactly 0 mana never refills.
			if (Zhujiao_zuida_MP > zhujiao_MP && Siwang_UI.ZJ_siwang >= 4 && zhujiao_MP >= 1) {
				zhujiao_MP += 0.01f;
			}
			if (zhujiao_MP > Zhujiao_zuida_MP) {
				zhujiao_MP = Zhujiao_zuida_MP;
			}
		sprRend.size = new Vector2(3.25f, (zhujiao_MP / Zhujiao_zuida_MP) * Chicun_yy);
		if (zhujiao_MP <= 0) {
			zhujiao_MP = 0;
		}
		if( Chicun_yy <= 0){
			Chicun_yy = 0;
		}
		// From 4.27 after MP falls from 100 to 50 (main 2.14), this takes about 213 frames.
		if (Chicun_ee_y > (zhujiao_MP / Zhujiao_zuida_MP) * Chicun_yy) {
			Chicun_ee_y -= 0.01f;
		}
		sprRend_fentiao.size = new Vector2(3.25f, Chicun_ee_y);
		// Snaps back only when the main bar exceeds 4.27, meaning MP above about 99.77% of max.
		if((zhujiao_MP / Zhujiao_zuida_MP) * Chicun_yy > 4.27f){
			Chicun_ee_y = 4.27f;
		}
		}
		if(gameObject.name == "Zhujiao_lan_ziti")
		{
			// This local x hides the field x; the cast truncates, so 57.9 shows as 57.
			int x = (int)zhujiao_MP;
		int b = (int)Zhujiao_zuida_MP;
		xianzai_lanliang = x.ToString();
		zuida_lanliang = b.ToString();
		GameObject.Find("Siwang_UI/Zhezhao/Zhujiao_lan_ziti").GetComponent<Text>().text = xianzai_lanliang + "/" + zuida_lanliang;
		}
		
	}
	/// <summary>
	/// Sliced draw mode lets the size assignments in Update stretch the sprites; Awake runs before
	/// any Update.
	/// </summary>
	void Awake(){
		if (gameObject.name == "MP_02") {
			sprRend = gameObject.GetComponent<SpriteRenderer>();
			sprRend.drawMode = SpriteDrawMode.Sliced;
			sprRend_fentiao = Qianlan_b.GetComponent<SpriteRenderer>();
			sprRend_fentiao.drawMode = SpriteDrawMode.Sliced;
		}
	}
}
