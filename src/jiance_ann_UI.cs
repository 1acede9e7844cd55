/*
 * Runs a key-prompt screen where each object's behaviour is chosen by its GameObject name, sharing
 * the static Anjian_kg and Zhoti_shijian across instances. Tishi_UI pulses until OnGUI sees a key
 * press, which sets Anjian_kg, spawns a per-key prefab, hides UI_suijiWZ and restarts
 * Zhoti_shijian. UI_suijiWZ then fades out, jumps to a random spot and fades back once
 * Zhoti_shijian reaches zero. Releasing A, D, J or K makes the matching prompt opaque and renames
 * it to end in _TZ. Once all four exist, Tisi_Text, Wz_QD and Button turn opaque, and clicking
 * Button saves "false" under Name_a and loads scene 2_kaishijiemian_01.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class jiance_ann_UI : MonoBehaviour {
	string Caozho_kg = "true";       
	KeyCode currentKey = KeyCode.None;
	/// <summary>
	/// Counts down once per Update; at zero, any object whose name is not exempted below is
	/// destroyed.
	/// </summary>
	int Daojishi = 270;
	/// <summary>
	/// Static, so one key press switches every instance; this class only ever sets it to true.
	/// </summary>
	public static bool Anjian_kg = false;
	public static int Zhoti_shijian = 300;
	bool Jianxian = false;
	bool Jianxian_b = false;
	float Toming_b;
	float Toming = 1f;
	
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
		
		if(gameObject.name == "UI_suijiWZ" && Anjian_kg == true)
		{
			if(Zhoti_shijian >= 1)
			{
			Zhoti_shijian--;
			}
			// Toming_b starts at 0, so the first pass takes it to -0.01 and jumps the sprite at
			// once; the fade-in then waits for Zhoti_shijian to hit 0.
			if(Jianxian_b == false && Toming_b >= 0)
			{
				Toming_b -= 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,Toming_b);
				if(Toming_b < 0)
				{
					Jianxian_b = true;
					transform.position = new Vector3(Random.Range(-7,7),Random.Range(-4,4),0);
				}
			}
			if(Jianxian_b == true && Toming_b <= 1&& Zhoti_shijian <= 0)
			{
				Toming_b += 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,Toming_b);
				if(Toming_b > 1)
				{
					Jianxian_b = false;
				}	
			}
		}


		



		Daojishi--;
		// The Length check guards Substring(1,3): A_TS gives _TS and is kept, while a name like
		// K(Clone) gives (Cl and is destroyed.
		if(gameObject.name != "Tishi_UI" && Daojishi <= 0 && gameObject.name.Length > 3 && gameObject.name.Substring(1,3) != "_TS"
		&& gameObject.name != "Tisi_Text" && gameObject.name != "Button" && gameObject.name != "Wz_QD"
		 && gameObject.name.Substring(1,3) != "_TZ"&& gameObject.name != "UI_suijiWZ")
		{
		Destroy(gameObject);
		}
		if(gameObject.name == "Tishi_UI")
		{
			
				if(Jianxian == false && Toming >= 0&& Anjian_kg == false)
			{
				Toming -= 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,Toming);
				if(Toming < 0)
				{
					Jianxian = true;
				}
				
			}
			if(Jianxian == true && Toming <= 1 && Anjian_kg == false)
			{
				Toming += 0.01f;
				gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,Toming);
				if(Toming > 1)
				{
					Jianxian = false;
				}	
			}


			if(Anjian_kg == true)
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
				// GameObject.Find sees only active objects, so this waits until all four prompts
				// carry their _TZ names.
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
         {Anjian_kg = true;
         Event e = Event.current;
         currentKey = e.keyCode; //this should handle all keycodes in the expected InputManager way

         if(currentKey.ToString() != "None"){
			 // Instantiate names the copy after the loaded asset plus (Clone), so a second copy
			 // for the same key is skipped while one exists.
			 if(!GameObject.Find(currentKey.ToString() +"(Clone)")){
			 Instantiate(Resources.Load("JP_caozuo/" + currentKey.ToString()));
			 }
			 }
		GameObject.Find("UI_suijiWZ").GetComponent<SpriteRenderer>().color = new Color(255,255,255,0);
			 Zhoti_shijian = 300;
			 
         }
    }
}
