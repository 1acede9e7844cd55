using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class jiance_ann_UI : MonoBehaviour {
	string Caozho_kg = "true";       
	KeyCode currentKey = KeyCode.None;
	int Daojishi = 270;
	public static bool k = false;
	public static int Zhoti_shijian = 300;
	bool g = false;
	bool g_b = false;
	float zz;
	float i = 1f;
	
	void Start () {
		currentKey = KeyCode.Space;
		if(gameObject.name == "Button")
		{Button button = GetComponent<Button>();

		button.onClick.AddListener(() =>
				{
					Caozho_kg = "false";
						PlayerPrefs.SetString("Name_a", Caozho_kg);				
					SceneManager.LoadScene("2_kaishijiemian_01");	
				});
		}
		if(gameObject.name == "UI_suijiWZ")
		{
			transform.position = new Vector3(Random.Range(-7,7),Random.Range(-4,4),0);
		}
	}
	void Update () {
		
		if(gameObject.name == "UI_suijiWZ" && k == true)
		{
			if(Zhoti_shijian >= 1)
			{
			Zhoti_shijian--;
			}
			if(g_b == false && zz >= 0)
			{
				zz -= 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,zz);
				if(zz < 0)
				{
					g_b = true;
					transform.position = new Vector3(Random.Range(-7,7),Random.Range(-4,4),0);
				}
			}
			if(g_b == true && zz <= 1&& Zhoti_shijian <= 0)
			{
				zz += 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,zz);
				if(zz > 1)
				{
					g_b = false;
				}	
			}
		}


		



		Daojishi--;
		if(gameObject.name != "Tishi_UI" && Daojishi <= 0 && gameObject.name.Length > 3 && gameObject.name.Substring(1,3) != "_TS"
		&& gameObject.name != "Tisi_Text" && gameObject.name != "Button" && gameObject.name != "Wz_QD"
		 && gameObject.name.Substring(1,3) != "_TZ"&& gameObject.name != "UI_suijiWZ")
		{
		Destroy(gameObject);
		}
		if(gameObject.name == "Tishi_UI")
		{
			
				if(g == false && i >= 0&& k == false)
			{
				i -= 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,i);
				if(i < 0)
				{
					g = true;
				}
				
			}
			if(g == true && i <= 1 && k == false)
			{
				i += 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,i);
				if(i > 1)
				{
					g = false;
				}	
			}


			if(k == true)
			{gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,0);}
			
		}	


			if(gameObject.name == "A_TS"||gameObject.name == "A_T")
			{
				if(Input.GetKeyUp(KeyCode.A))
				{
					gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,255);
					gameObject.name = "A_TZ";
				}
			}

			if(gameObject.name == "D_TS"||gameObject.name == "D_T")
			{
				if(Input.GetKeyUp(KeyCode.D))
				{
					gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,255);
					gameObject.name = "D_TZ";
				}
			}

			if(gameObject.name == "J_TS"||gameObject.name == "J_T")
			{
				if(Input.GetKeyUp(KeyCode.J))
				{
					gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,255);
					gameObject.name = "J_TZ";
				}
			}

			if(gameObject.name == "K_TS"||gameObject.name == "K_T")
			{
				if(Input.GetKeyUp(KeyCode.K))
				{
					gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,255);
					gameObject.name = "K_TZ";
				}
			}

			if(gameObject.name == "Tisi_Text")
			{
				if(GameObject.Find("A_TZ") && GameObject.Find("D_TZ") && GameObject.Find("J_TZ") && GameObject.Find("K_TZ")){
					GetComponent<Text>().color = new Color(255,255,255,255);
				}
			}
			if(gameObject.name == "Button")
			{
				if(GameObject.Find("A_TZ") && GameObject.Find("D_TZ") && GameObject.Find("J_TZ") && GameObject.Find("K_TZ")){
					GetComponent<Image>().color = new Color(255,255,255,255);
					GameObject.Find("UI_suijiWZ").GetComponent<SpriteRenderer>().color = new Color(255,255,255,0);
				}
			}
			if(gameObject.name == "Wz_QD")
			{
				if(GameObject.Find("A_TZ") && GameObject.Find("D_TZ") && GameObject.Find("J_TZ") && GameObject.Find("K_TZ")){
					GetComponent<Text>().color = new Color(0,0,0,255);
				}
			}
	}
	void OnGUI()
     {
			if (Input.anyKeyDown && gameObject.name == "Tishi_UI" )
         {k = true;
         Event e = Event.current;
         currentKey = e.keyCode; //this should handle all keycodes in the expected InputManager way

         if(currentKey.ToString() != "None"){
			 if(!GameObject.Find(currentKey.ToString() +"(Clone)")){
			 Instantiate(Resources.Load("JP_caozuo/" + currentKey.ToString()));
			 }
			 }
		GameObject.Find("UI_suijiWZ").GetComponent<SpriteRenderer>().color = new Color(255,255,255,0);
			 Zhoti_shijian = 300;
			 
         }
    }
}
