/*
 * Drives the death screen from static state shared with other scripts. The death count ZJ_siwang
 * selects a message sprite; HP at or below zero slides a backdrop down and fades in a sprite; the
 * jinbi_fuhuo flag undoes both. Each object acts only on the branch matching its name and keeps
 * its own Bejing_y or Yuhua_toming progress. The death count is also written to PlayerPrefs under
 * Age_0 every frame, where PlayerSettings reads it back.
 */
using UnityEngine;
using UnityEngine.UI;


public class Siwang_UI : MonoBehaviour
{
    /// <summary>
    /// Loaded from Age_0 by PlayerSettings and written back by the duihua_nro_01 branch.
    /// </summary>
    public static int ZJ_siwang = 0;
    /// <summary>
    /// Anchored y of the backdrop: starts off-screen at 800 and steps toward 0.
    /// </summary>
    float Bejing_y = 800;
    /// <summary>
    /// Used for all four color channels of the yuhua_BJ sprite, so it controls both brightness and
    /// opacity.
    /// </summary>
    float Yuhua_toming = 0;
    private Image myImage;

    public GameObject Zhujiao_wuzhi;
    /// <summary>
    /// Revive flag; the yuhua_BJ branch clears it one frame after resetting its fade.
    /// </summary>
    public static bool jinbi_fuhuo = false;

    void Start()
    {
        myImage = GetComponent<Image>();
    }

    public static bool ann_kg = true;

    void Update()
    {
        if (gameObject.name == "duihua_nro_01")
        {
            // Counts 1 to 16 each load a sprite from Resources/Siwang_ziti and resize the image to
            // it; 0 and any count above 16 keep the current sprite. Cases 13 and 16 load the same
            // resource.
            switch (ZJ_siwang)
            {
                case 1:
                    myImage.sprite = Resources.Load("Siwang_ziti/加油！加油！", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 2:
                    myImage.sprite = Resources.Load("Siwang_ziti/人生的悲苦，与得失纠缠，与是非相伴，与成败共生。", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 3:
                    myImage.sprite = Resources.Load("Siwang_ziti/可以真实地活着，但不要太认真。", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 4:
                    myImage.sprite = Resources.Load("Siwang_ziti/对坚强的人来说，累累伤痕是生命赐予的最好礼物", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                   
                case 5:
                    myImage.sprite = Resources.Load("Siwang_ziti/你必须努力，这样才能看起来毫无费劲", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 6:
                    myImage.sprite = Resources.Load("Siwang_ziti/人生有两种境界：一 是痛而不言，二是笑 而不语。", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 7:
                    myImage.sprite = Resources.Load("Siwang_ziti/只有你放弃的那一刻，你才是真的输了", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 8:
                    myImage.sprite = Resources.Load("Siwang_ziti/犹豫就会败北", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 9:
                    myImage.sprite = Resources.Load("Siwang_ziti/不要太纠结于“公平”，那会使你停滞不前", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                  
                case 10:
                    myImage.sprite = Resources.Load("Siwang_ziti/别把秘密告诉风，风会吹过整片森林", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 11:
                    myImage.sprite = Resources.Load("Siwang_ziti/在好的东西，你抓的太紧，终会累的", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 12:
                    myImage.sprite = Resources.Load("Siwang_ziti/BUG，BUG，BUG，BUG， BUG，BUG，BUG，BUG， BUG，BUG，BUG，BUG， BUG，BUG，BUG，", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                  
                case 13:
                    myImage.sprite = Resources.Load("Siwang_ziti/世界上唯一可不劳而获的就是贫穷，唯一可以无中生有的是梦想", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 14:
                    myImage.sprite = Resources.Load("Siwang_ziti/当你抓住一件东西不放时，或许你永远只会拥有这一件东西，如果肯放手，便获得了其他选择的机会", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 15:
                    myImage.sprite = Resources.Load("Siwang_ziti/2019年1月11日 头发感觉要掉光了 脑壳疼", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 16:
                    myImage.sprite = Resources.Load("Siwang_ziti/世界上唯一可不劳而获的就是贫穷，唯一可以无中生有的是梦想", typeof(Sprite)) as Sprite;
                    myImage.SetNativeSize();
                    break;
                    
                case 0:
                    break;
                  
            }
            
            // Saved every frame while this object is active, so the count persists without a
            // separate save step.
            PlayerPrefs.SetInt("Age_0", ZJ_siwang);
        }

        // When Zhujiao_kz.dozhuo is 12, these named clones are removed; GameObject.Find only
        // returns active objects, so inactive ones stay.
        if (Zhujiao_kz.dozhuo == 12 && gameObject.name == "duihua_bejing")
        {
            if (GameObject.Find("Guaiwu_gojikuang_01(Clone)")) { Destroy(GameObject.Find("Guaiwu_gojikuang_01(Clone)")); }
            if (GameObject.Find("Guaiwu_gojikuang_02(Clone)")) { Destroy(GameObject.Find("Guaiwu_gojikuang_02(Clone)")); }
            if (GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)")) { Destroy(GameObject.Find("Guaiwu_gojikuang_sheto_02(Clone)")); }
        }

        if (gameObject.name == "duihua_bejing")
        {   
            // Slides down 20 per frame only while HP is at or below zero: starting from 800 it
            // reaches 0 after 40 frames and stops there.
            if (Bejing_y > 0 && !jinbi_fuhuo && Zhujiao_hopeng.zhujiao_HP <= 0)
            {
                Bejing_y = Bejing_y - 20;
            }
            // Checked after the slide, so on a revive frame the backdrop always ends back at 800.
            if (jinbi_fuhuo)
            {
                Bejing_y = 800;
                
            }

            GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,Bejing_y,0);
        }

        if (gameObject.name == "yuhua_BJ")
        {
            // Rises 0.01 per frame while dead, reaching 1 (full white, fully opaque) after 100
            // frames; the 254 cap lies far beyond that.
            if (Yuhua_toming < 254 && !jinbi_fuhuo && Zhujiao_hopeng.zhujiao_HP <= 0)
            {
                Yuhua_toming = Yuhua_toming + 0.01f;
            }
            if (Yuhua_toming > 0 && jinbi_fuhuo)
            {
                Yuhua_toming = 0;
            }
            else if (Yuhua_toming <= 0 && jinbi_fuhuo)//下一帧再清除复活标记，幕布(duihua_bejing)无论先后都能看到它
            {
                jinbi_fuhuo = false;
            }
            
            // Frame-based rather than scaled by deltaTime, so the fade continues while
            // Time.timeScale is 0.
            GetComponent<SpriteRenderer>().color = new Color (Yuhua_toming, Yuhua_toming, Yuhua_toming, Yuhua_toming);
        }
    }
}
