/*
 * Shows the current level number and advances the run through its levels, keyed on the static
 * Shuzi_zhi that other code can change. Each frame, Update saves Shuzi_zhi to PlayerPrefs and
 * spawns that level's monster prefab once through the Chuangjian_kg gate. At that spawn it rolls
 * random item and skill drops, and every frame it loads the matching digit sprite from Resources.
 * Start hides a set of named scene objects that level 5 shows again. Awake caches the digit's
 * SpriteRenderer before Update first uses it, and Ctrl+Enter toggles fullscreen.
 */
using UnityEngine;

public class Guanka_ui : MonoBehaviour
{
    SpriteRenderer sprRend;

    /// <summary>
    /// Holds the current level and is static so other scripts can advance it; 0 is a test level,
    /// and 1 to 9 each pick a digit sprite.
    /// </summary>
    public static int Shuzi_zhi = 1;
    /// <summary>
    /// Sprite name chosen by the switch; a level value outside 0 to 9 keeps the last one.
    /// </summary>
    string Shuzi = "1";
    /// <summary>
    /// Spawn gate: a case spawns only while this equals its level number and then increments it, so
    /// each level's monster appears once. Example: at level 2 with the gate at 2, Guai_02 spawns
    /// and the gate becomes 3, which waits for level 3.
    /// </summary>
    int Chuangjian_kg = 1;

    public GameObject Guanka_shuzi;

    /// <summary>
    /// Frame countdown used only in level 0; it is public so it can be set in the Inspector.
    /// </summary>
    public int Ceshi_daojishi = 99999;

    // Start is called before the first frame update
    void Start()
    {

        // Loads a sprite named by Shuzi from the Resources root; the first Update replaces it with
        // the one under Guanka/.
        Guanka_shuzi.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Shuzi);


        // Alpha 0 hides these named scene objects until case 5 restores alpha 1.
        GameObject.Find("栅栏a").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("栅栏b").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("提示牌").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("挂饰_提示牌").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("开发中横条a").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("开发中横条c").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("开发中横条d").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        GameObject.Find("开发中横条e").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);

    }

    // Update is called once per frame
    void Update()
    {


        //全屏

        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.Return))
        {
            // Pairing GetKey on Ctrl with GetKeyDown on Return makes the toggle fire once per
            // Return press while Ctrl is held.
            if (Screen.fullScreen == true)
            {
                Screen.fullScreen = false;
            }
            else if (Screen.fullScreen == false)
            {
                Screen.fullScreen = true;
            }
        }

        // Written every frame under the key Age_2, the same way the coin counter writes Age_1.
        PlayerPrefs.SetInt("Age_2", Shuzi_zhi);
        // This runs only before any spawn, while the gate is still 1. Example: a saved game
        // starting at level 3 sets the gate to 4, so case 3 spawns nothing, and case 4 spawns
        // Guai_04 when the level reaches 4.
        if (Chuangjian_kg == 1 && Shuzi_zhi > 1) { Chuangjian_kg = Shuzi_zhi + 1; }//读档的关卡，其怪物已由PlayerSettings创建

        switch (Shuzi_zhi)
        {
            // Counts down one per frame; from the default 99999, level 1 starts on the frame the
            // count reaches 0.
            case 0:
                Shuzi = "0";
                //可打开以进行游戏测试
                if (Ceshi_daojishi >= 1)
                {
                    Ceshi_daojishi--;
                }
                if (Ceshi_daojishi <= 0)
                {
                    Shuzi_zhi = 1;
                }

                break;
            case 1:
                Shuzi = "1";

                if (Chuangjian_kg == 1)
                {
                    // Spawns the level's monster from Resources and advances the gate, so later
                    // frames at level 1 skip this block.
                    Instantiate(Resources.Load("Guai_01"));
                    Chuangjian_kg++;

                    // Random.Range(0, 17) gives 0 to 16, a 1 in 17 chance of a health item.
                    if (Random.Range(0, 17) == 7)
                    {
                        Instantiate(Resources.Load("Daoju/Daoju_HP"));
                    }

                    // Yields 1 to 5: values 1 to 4 each pick a skill item, and 5 drops none. The
                    // else-if chain drops at most one item, and only for a skill whose Zhujiao_kz
                    // flag is still false.
                    int JN_daoju_suiji = Random.Range(1, 6);
                    // The skill drop also requires one of the four monster classes' static state
                    // fields to hold the listed value at this moment.
                    if (Guai_01.dozuo_zhuangtai == 1 || Guai_02.Dohua_zhuangtai == 7 || Guai_03.Dozuo_guanlqi == 9 || Guai_04.Dozuo04_guanlqi == 7)
                    {
                        if (JN_daoju_suiji == 1 && Zhujiao_kz.JN_H == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_H"));
                        }
                        else if (JN_daoju_suiji == 2 && Zhujiao_kz.JN_U == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_U"));
                        }
                        else if (JN_daoju_suiji == 3 && Zhujiao_kz.JN_I == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_I"));
                        }
                        else if (JN_daoju_suiji == 4 && Zhujiao_kz.JN_O == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_O"));
                        }
                    }
                        
                }

                break;
            case 2:
                Shuzi = "2";
                if (Chuangjian_kg == 2)
                {
                    Instantiate(Resources.Load("Guai_02"));
                    Chuangjian_kg++;
                    // Levels 2 to 4 each raise the maximum HP by 3 to 19.
                    Zhujiao_hopeng.Zhujiao_zuida_HP = Zhujiao_hopeng.Zhujiao_zuida_HP + Random.Range(3, 20);

                    // The MP roll happens only when the HP roll fails, so MP drops with chance
                    // 16/17 × 1/17, about 1 in 18.
                    if (Random.Range(0, 17) == 7)
                    {
                        Instantiate(Resources.Load("Daoju/Daoju_HP"));
                    }
                    else if (Random.Range(0, 17) == 7)
                    {
                        Instantiate(Resources.Load("Daoju/Daoju_MP"));
                    }
                    // Rolled independently, so an attack item can come with either earlier drop.
                    if (Random.Range(0, 17) == 7)
                    {
                        Instantiate(Resources.Load("Daoju/Daoju_goji"));
                    }

                    int JN_daoju_suiji = Random.Range(1, 6);
                    if (Guai_01.dozuo_zhuangtai == 1 || Guai_02.Dohua_zhuangtai == 7 || Guai_03.Dozuo_guanlqi == 9 || Guai_04.Dozuo04_guanlqi == 7)
                    {
                        if (JN_daoju_suiji == 1 && Zhujiao_kz.JN_H == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_H"));
                        }
                        else if (JN_daoju_suiji == 2 && Zhujiao_kz.JN_U == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_U"));
                        }
                        else if (JN_daoju_suiji == 3 && Zhujiao_kz.JN_I == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_I"));
                        }
                        else if (JN_daoju_suiji == 4 && Zhujiao_kz.JN_O == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_O"));
                        }
                    }
                }

                break;
            case 3:

                Shuzi = "3";
                if (Chuangjian_kg == 3)
                {
                    Instantiate(Resources.Load("Guai_03"));
                    Chuangjian_kg++;
                    Zhujiao_hopeng.Zhujiao_zuida_HP = Zhujiao_hopeng.Zhujiao_zuida_HP + Random.Range(3, 20);

                    if (Random.Range(0, 17) == 7)
                    {
                        Instantiate(Resources.Load("Daoju/Daoju_HP"));
                    }

                    int JN_daoju_suiji = Random.Range(1, 6);
                    if (Guai_01.dozuo_zhuangtai == 1 || Guai_02.Dohua_zhuangtai == 7 || Guai_03.Dozuo_guanlqi == 9 || Guai_04.Dozuo04_guanlqi == 7)
                    {
                        if (JN_daoju_suiji == 1 && Zhujiao_kz.JN_H == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_H"));
                        }
                        else if (JN_daoju_suiji == 2 && Zhujiao_kz.JN_U == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_U"));
                        }
                        else if (JN_daoju_suiji == 3 && Zhujiao_kz.JN_I == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_I"));
                        }
                        else if (JN_daoju_suiji == 4 && Zhujiao_kz.JN_O == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_O"));
                        }
                    }
                }
                break;
            case 4:
                Shuzi = "4";
                if (Chuangjian_kg == 4)
                {
                    Instantiate(Resources.Load("Guai_04"));
                    Chuangjian_kg++;
                    Zhujiao_hopeng.Zhujiao_zuida_HP = Zhujiao_hopeng.Zhujiao_zuida_HP + Random.Range(3, 20);

                    if (Random.Range(0, 17) == 7)
                    {
                        Instantiate(Resources.Load("Daoju/Daoju_HP"));
                    }

                    int JN_daoju_suiji = Random.Range(1, 6);
                    if (Guai_01.dozuo_zhuangtai == 1 || Guai_02.Dohua_zhuangtai == 7 || Guai_03.Dozuo_guanlqi == 9 || Guai_04.Dozuo04_guanlqi == 7)
                    {
                        if (JN_daoju_suiji == 1 && Zhujiao_kz.JN_H == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_H"));
                        }
                        else if (JN_daoju_suiji == 2 && Zhujiao_kz.JN_U == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_U"));
                        }
                        else if (JN_daoju_suiji == 3 && Zhujiao_kz.JN_I == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_I"));
                        }
                        else if (JN_daoju_suiji == 4 && Zhujiao_kz.JN_O == false)
                        {
                            Instantiate(Resources.Load("Zhujiao_JN_tubiao/JN_daoju_O"));
                        }
                    }
                }

                break;
            case 5:
                Shuzi = "5";
                // Repeated every frame while at level 5, this makes the objects hidden in Start
                // visible; levels 6 to 9 only change the digit.
                GameObject.Find("栅栏a").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("栅栏b").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("提示牌").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("挂饰_提示牌").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("开发中横条a").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("开发中横条c").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("开发中横条d").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                GameObject.Find("开发中横条e").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
                break;
            case 6:
                Shuzi = "6";
                break;
            case 7:
                Shuzi = "7";
                break;
            case 8:
                Shuzi = "8";
                break;

            case 9:
                Shuzi = "9";

                break;

        }
        // Reloads the digit sprite every frame from Resources/Guanka, using the name the switch
        // chose.
        sprRend.sprite = Resources.Load<Sprite>("Guanka/" + Shuzi);

    }

    /// <summary>
    /// Awake runs before Start and Update, so sprRend is ready on the first frame; Guanka_shuzi
    /// must be assigned in the Inspector.
    /// </summary>
    private void Awake()
    {
        sprRend = Guanka_shuzi.GetComponent<SpriteRenderer>();
    }
}
