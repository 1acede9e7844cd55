/*
 * Wires scene-specific UI buttons to one click handler that changes game state held in other
 * classes' static fields. In the battle scene, a coin revive or a replay resets enemy and player
 * values. In the settings scene, two buttons switch the static Caozho_AB mode, store it in
 * PlayerPrefs and tint both buttons. Start attaches listeners to the buttons named for the active
 * scene, and OnClick dispatches on the clicked object's name. Update paints the settings buttons
 * once, using chozhi_chushihua as a one-shot flag that OnClick also clears.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class Ann_UI : MonoBehaviour
{
    /// <summary>
    /// Grey levels for the two settings buttons' normalColor; Start, OnClick and Update set them to
    /// 0.5 and 1, with which button gets which depending on Caozho_AB.
    /// </summary>
    public float andu_a = 0.5f;
    public float andu_b = 1f;
    /// <summary>
    /// Stays true until the first repaint of the settings buttons, so Update paints them only once.
    /// </summary>
    bool chozhi_chushihua = true;
    /// <summary>
    /// Static, so its value is kept across scene loads and shared by every instance; it changes
    /// only in OnClick.
    /// </summary>
    public static bool Caozho_AB;
    ColorBlock cb_a;
    ColorBlock cb_b;
    // Start is called before the first frame update
    void Start()
    {
        //获取场景基类
        Scene curScene = SceneManager.GetActiveScene();
        //获取按钮
        List<string> nameList = new List<string>();
        // Each listed name must exist as an active object in the scene, because the result of
        // GameObject.Find is used without a check.
        if (curScene.name == "5_zhandojiemian_02")
        {
            nameList.Add("Button_jinbi_fuhuo");//金币复活按钮
            nameList.Add("Button_haode");//重玩按钮
            nameList.Add("siwang_cishu");
        }
        if (curScene.name == "4_shezhi_UI")
        {
            nameList.Add("caozhuo_a");
            nameList.Add("caozhuo_b");
        }
        //添加按钮事件
        foreach (string i in nameList)
        {
            //找到btn
            GameObject btnObj = GameObject.Find(i);
            // btnObj is declared inside the loop, so each listener captures and passes its own
            // button.
            btnObj.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnClick(btnObj);
            });
        }
        // Sets the grey levels to match the current mode; they take effect only when OnClick or
        // Update paints the buttons.
        if (Caozho_AB == false)
        {
            andu_a = 0.5f;
            andu_b = 1f;
        }
        else if (Caozho_AB == true)
        {
            andu_a = 1f;
            andu_b = 0.5f;
        }
    }
    //指定触发事件
    public void OnClick(GameObject sender)
    {
        //获取场景基类
        Scene curScene = SceneManager.GetActiveScene();
        switch (sender.name)
        {
            case "Button_jinbi_fuhuo":
                // The revive costs 7 coins, and more than 6 means at least 7 are held. For
                // example, 7 coins drops to 0, while 6 coins does nothing.
                if (Jinbi_UI_text.Shuzhi_int > 6)
                {
                    Guai_01.dozuo_zhuangtai = 0;//金币复活怪0状态
                    Guai_02.Dohua_zhuangtai = 0;//金币复活怪2状态
                    Guai_03.Dozuo_guanlqi = 0;//金币复活怪3状态
                    Guai_04.Dozuo04_guanlqi = 0;//金币复活怪4状态
                    Jinbi_UI_text.Shuzhi_int -= 7;
                    Zhujiao_kz.begoji_kg = 0;
                    Zhujiao_kz.dozhuo = 1;
                    Zhujiao_hopeng.zhujiao_HP = 100f;
                    Zhujiao_lantiao.zhujiao_MP = 100f;
                    Siwang_UI.jinbi_fuhuo = true;
                    Zhujiao_kz.dozhuo = 1;
                    Siwang_UI.ZJ_siwang += 1;
                    // Moves the player object back to a fixed position.
                    GameObject.Find("Zhujiao_yuzhiti").transform.position = new Vector3(3.17f, 0.2f, 0f);
                }
                break;
            case "Button_haode":
                // A replay restores the enemies' HP to fixed values and then reloads the battle
                // scene.
                Guai_01.guai_HP = 60f;
                Guai_01.dozuo_zhuangtai = 0;//怪0状态
                Guai_02.guai02_HP = 150f;
                Guai_02.Dohua_zhuangtai = 0;//怪2状态
                Guai_03.Dozuo_guanlqi = 0;//怪3状态
                Guai_04.guai04_HP = 260f;
                Guai_04.Dozuo04_guanlqi = 0;//怪4状态
                Zhujiao_kz.begoji_kg = 0;//开关
                Zhujiao_kz.dozhuo = 1;
                Zhujiao_hopeng.zhujiao_HP = 100f;
                Zhujiao_lantiao.zhujiao_MP = 100f;
                // Guai_03 HP is raised by 70 only when it is below 210. For example, 150 becomes
                // 220, while 210 is left unchanged.
                if (Guai_03.guai03_HP < 210f)
                {
                    Guai_03.guai03_HP += 70f;
                }
                Guanka_ui.Shuzi_zhi = 1;
                Zhujiao_kz.dozhuo = 1;
                // The death counter is increased on a replay as well as on a coin revive.
                Siwang_UI.ZJ_siwang += 1;
                SceneManager.LoadScene("5_zhandojiemian_02");
                break;
            case "siwang_cishu":
                Debug.Log(Siwang_UI.ZJ_siwang);
                break;
            case "caozhuo_a":
                // Clicking a mode button that is already selected changes nothing and writes
                // nothing to PlayerPrefs.
                if (Caozho_AB == false)
                {
                    Caozho_AB = true;
                    PlayerPrefs.SetString("Name_b", "true");
                    break;
                }
                break;
            case "caozhuo_b":
                if (Caozho_AB == true)
                {
                    Caozho_AB = false;
                    PlayerPrefs.SetString("Name_b", "false");
                    break;
                }
                break;
        }
        // Runs after every click in the settings scene, so the tints follow the new mode.
        // ColorBlock is a struct, so it must be read, changed and assigned back for the button to
        // change.
        if (Caozho_AB == false && curScene.name == "4_shezhi_UI")
        {
            andu_a = 0.5f;
            andu_b = 1f;
            cb_a = GameObject.Find("caozhuo_a").GetComponent<Button>().colors;
            cb_a.normalColor = new Vector4(andu_a, andu_a, andu_a, 1f);
            GameObject.Find("caozhuo_a").GetComponent<Button>().colors = cb_a;
            cb_b = GameObject.Find("caozhuo_b").GetComponent<Button>().colors;
            cb_b.normalColor = new Vector4(andu_b, andu_b, andu_b, 1f);
            GameObject.Find("caozhuo_b").GetComponent<Button>().colors = cb_b;
            chozhi_chushihua = false;
        }
        else if (Caozho_AB == true && curScene.name == "4_shezhi_UI")
        {
            andu_a = 1f;
            andu_b = 0.5f;
            cb_a = GameObject.Find("caozhuo_a").GetComponent<Button>().colors;
            cb_a.normalColor = new Vector4(andu_a, andu_a, andu_a, 1f);
            GameObject.Find("caozhuo_a").GetComponent<Button>().colors = cb_a;
            cb_b = GameObject.Find("caozhuo_b").GetComponent<Button>().colors;
            cb_b.normalColor = new Vector4(andu_b, andu_b, andu_b, 1f);
            GameObject.Find("caozhuo_b").GetComponent<Button>().colors = cb_b;
            chozhi_chushihua = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        //获取场景基类
        Scene curScene = SceneManager.GetActiveScene();
        // Paints the settings buttons on the first frame of the settings scene, unless a click has
        // already painted them and cleared the flag.
        if (Caozho_AB == false && curScene.name == "4_shezhi_UI" && chozhi_chushihua == true)
        {
            andu_a = 0.5f;
            andu_b = 1f;
            cb_a = GameObject.Find("caozhuo_a").GetComponent<Button>().colors;
            cb_a.normalColor = new Vector4(andu_a, andu_a, andu_a, 1f);
            GameObject.Find("caozhuo_a").GetComponent<Button>().colors = cb_a;
            cb_b = GameObject.Find("caozhuo_b").GetComponent<Button>().colors;
            cb_b.normalColor = new Vector4(andu_b, andu_b, andu_b, 1f);
            GameObject.Find("caozhuo_b").GetComponent<Button>().colors = cb_b;
            chozhi_chushihua = false;
        }
        else if (Caozho_AB == true && curScene.name == "4_shezhi_UI" && chozhi_chushihua == true)
        {
            andu_a = 1f;
            andu_b = 0.5f;
            cb_a = GameObject.Find("caozhuo_a").GetComponent<Button>().colors;
            cb_a.normalColor = new Vector4(andu_a, andu_a, andu_a, 1f);
            GameObject.Find("caozhuo_a").GetComponent<Button>().colors = cb_a;
            cb_b = GameObject.Find("caozhuo_b").GetComponent<Button>().colors;
            cb_b.normalColor = new Vector4(andu_b, andu_b, andu_b, 1f);
            GameObject.Find("caozhuo_b").GetComponent<Button>().colors = cb_b;
            chozhi_chushihua = false;
        }
    }
}
