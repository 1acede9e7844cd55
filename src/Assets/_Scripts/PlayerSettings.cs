/*
 * Restores saved progress from PlayerPrefs into static fields read by other scripts and respawns
 * the enemy prefab for saved levels 2 to 4. It also applies saved control, fullscreen and skill
 * flags, and wipes every saved key while keypad 5 is held. Age_n keys hold ints, Score_a and
 * Score_b hold floats, and Name_x keys hold the strings "true" or "false".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerSettings : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads: only the first Start in a run of the application can
    /// redirect to the start scene.
    /// </summary>
    public static bool Yunxing_yici = true;
    void Start()
    {

        Siwang_UI.ZJ_siwang = PlayerPrefs.GetInt("Age_0");  //当前死亡次数

        Jinbi_UI_text.Shuzhi_int = PlayerPrefs.GetInt("Age_1");  //金币数量

        Guanka_ui.Shuzi_zhi = PlayerPrefs.GetInt("Age_2", 1);  //关卡进度

        // These checks read Age_2 with default 0, so with no saved level none of the three prefabs
        // is spawned, and level 1 spawns nothing here.
        if (PlayerPrefs.GetInt("Age_2") == 2)
        {
            Instantiate(Resources.Load("Guai_02"));
        }
        if (PlayerPrefs.GetInt("Age_2") == 3)
        {
            Instantiate(Resources.Load("Guai_03"));
        }
        if (PlayerPrefs.GetInt("Age_2") == 4)
        {
            Instantiate(Resources.Load("Guai_04"));
        }

        Daoju_ZY.Shuliang = PlayerPrefs.GetInt("Age_3", 0);  //红药 数量

        Daoju_ZY.Shuliang_lan = PlayerPrefs.GetInt("Age_4", 0);  //蓝药 数量

        Daoju_ZY.Shuliang_goji = PlayerPrefs.GetInt("Age_5", 0);  //goji 数量

        // A missing key keeps the current static value as its default, so HP set before this scene
        // loads carries over; MP instead defaults to its maximum.
        Zhujiao_hopeng.zhujiao_HP = PlayerPrefs.GetFloat("Score_a", Zhujiao_hopeng.zhujiao_HP);  //角色血量

        Zhujiao_lantiao.zhujiao_MP = PlayerPrefs.GetFloat("Score_b", Zhujiao_lantiao.Zhujiao_zuida_MP);  //角色蓝量

        if (PlayerPrefs.GetString("Name_a") == "false" && Yunxing_yici)
        {
            SceneManager.LoadScene("2_kaishijiemian_01");
        }
        Yunxing_yici = false;


        // Only an exact "true" or "false" changes the setting; any other stored value, or a
        // missing key, leaves it as it was.
        if (PlayerPrefs.GetString("Name_b") == "false") { Ann_UI.Caozho_AB = false; }
        if (PlayerPrefs.GetString("Name_b") == "true") { Ann_UI.Caozho_AB = true; }

        if (PlayerPrefs.GetString("Name_c") == "true") { Screen.fullScreen = true; }
        if (PlayerPrefs.GetString("Name_c") == "false") { Screen.fullScreen = false; }

        // Skill flags are only ever set to true here, and only when the matching slot object
        // exists in the scene.
        if (PlayerPrefs.GetString("Name_1") == "true" && GameObject.Find("JN_aocao_H")) { Zhujiao_kz.JN_H = true; }
        if (PlayerPrefs.GetString("Name_2") == "true" && GameObject.Find("JN_aocao_U")) { Zhujiao_kz.JN_U = true; }
        if (PlayerPrefs.GetString("Name_3") == "true" && GameObject.Find("JN_aocao_I")) { Zhujiao_kz.JN_I = true; }
        if (PlayerPrefs.GetString("Name_4") == "true" && GameObject.Find("JN_aocao_O")) { Zhujiao_kz.JN_O = true; }
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Keypad5)) 
        {
            // Clears storage only: the static values loaded in Start stay in memory until a later
            // Start reads the emptied keys.
            PlayerPrefs.DeleteAll(); //删除数据
        }
    }
}
