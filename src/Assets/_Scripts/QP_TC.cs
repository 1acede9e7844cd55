/*
 * Runs as one pause-menu script on many UI objects, each branch chosen by gameObject.name. The
 * static Zanting is the pause state: Escape on the two edge panels toggles it, buttons clear it,
 * and every instance writes Time.timeScale from it each frame through OnPause and OnResume. Panels
 * and buttons slide by a fixed step per frame rather than by deltaTime, so they keep moving while
 * time is stopped. Button listeners are rebuilt every frame, and the per-instance Choxin flag
 * carries a click into the next Update, which performs the scene change or reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QP_TC : MonoBehaviour
{  
    /// <summary>
    /// Shared by all instances, so a flip made by any branch is seen by every other object in the
    /// same frame.
    /// </summary>
    public static bool Zanting;
    /// <summary>
    /// Per instance: set by this object's own button listener, then acted on and cleared in a later
    /// Update.
    /// </summary>
    bool Choxin;

    void Start()
    {
    }


    void Update()
    {
        // The name check limits this to one instance, so Alt+Enter toggles once per press rather
        // than once per object; the new state is saved under Name_c, which PlayerSettings applies
        // on load.
        if (Input.GetKeyDown(KeyCode.Return) && Input.GetKey(KeyCode.LeftAlt) && gameObject.name == "QP_shang")//只由全屏按钮切换一次
        {
            if (Screen.fullScreen) 
            { 
                Screen.fullScreen = false;
                PlayerPrefs.SetString("Name_c", "false");
            }
            else if (!Screen.fullScreen) 
            { 
                Screen.fullScreen = true;
                PlayerPrefs.SetString("Name_c", "true");
            }
        }

        if (gameObject.name == "you_jianbian")
        {
            // Both edge panels read Escape, and the position guards stop the second from undoing
            // the first in the same frame. For example, when not paused this panel rests near x 21
            // and sets Zanting; zuo_jianbian, resting near x -21, then fails its x > 3 test and
            // leaves Zanting set.
            if (Input.GetKeyDown(KeyCode.Escape) && !Zanting && transform.position.x > -3)
            { Zanting = true; }
            else if (Input.GetKeyDown(KeyCode.Escape) && Zanting && transform.position.x < 3)
            { Zanting = false; }

            // Moves 1 unit per frame until just past x -3 while paused, or back out past x 20
            // otherwise.
            if (Zanting && transform.position.x >= -3) { transform.position = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x <= 20) { transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z); }
        }

        if (gameObject.name == "fanhui_Button")
        {
            GetComponent<Button>().onClick.RemoveAllListeners();//每帧只留一个监听
            GetComponent<Button>().onClick.AddListener(() => { Zanting = false; }
                                                            );

            if (Zanting && transform.position.x >= 6) { transform.position = new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x <= 15) { transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z); }
        }

        if (gameObject.name == "choxin_Button")
        {           

            if (Zanting && transform.position.x >= 6.3f) { transform.position = new Vector3(transform.position.x - 0.3f, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x <= 15.5f) { transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z); }

            // The click sets Choxin and unpauses, and on the next frame the button is still well
            // under x 16, so the reset runs at once.
            if (transform.position.x <= 16 && Choxin)
            {
                PlayerPrefs.DeleteAll();
                Choxin = false;
                // LoadScene completes later, so the static resets below take effect before the new
                // scene's Start methods run. With prefs wiped, PlayerSettings then reads Score_a
                // with the current HP as default and gets the 100 set here.
                SceneManager.LoadScene("5_zhandojiemian_02");
                Guai_01.guai_HP = 60;
                Guai_01.dozuo_zhuangtai =0;
                Guai_02.guai02_HP = 150;
                Guai_02.Dohua_zhuangtai = 0;
                Guai_03.guai03_HP = 210;
                Guai_03.Dozuo_guanlqi = 0;
                Guai_04.guai04_HP = 260;
                Guai_04.Dozuo04_guanlqi = 0;
                Zhujiao_kz.dozhuo = 1;
                Guanka_ui.Shuzi_zhi = 1;
                // Written after DeleteAll so the level survives the wipe as 1.
                PlayerPrefs.SetInt("Age_2", Guanka_ui.Shuzi_zhi);
                Zhujiao_hopeng.zhujiao_HP = 100.0f;
                Zhujiao_lantiao.zhujiao_MP = 100.0f;
            }
            
            GetComponent<Button>().onClick.RemoveAllListeners();
            GetComponent<Button>().onClick.AddListener(() => { Choxin = true; Zanting = false; });
        }

        if (gameObject.name == "fanhuizhuye_Button")
        {
            GetComponent<Button>().onClick.RemoveAllListeners();
            GetComponent<Button>().onClick.AddListener(() => { Choxin = true; });
            // Acts on a click from an earlier frame. Zanting is cleared before leaving, because
            // Time.timeScale is global and would otherwise stay at 0 in the next scene.
            if (Choxin)
            {
                Zanting = false;             
                SceneManager.LoadScene("2_kaishijiemian_01");
                Choxin = false;
            }

            if (Zanting && transform.position.x >= 6.6f) { transform.position = new Vector3(transform.position.x - 0.25f, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x <= 15.5f) { transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z); }
        }

        if (gameObject.name == "zuo_jianbian")
        {
            if (Input.GetKeyDown(KeyCode.Escape) && !Zanting && transform.position.x <-3)
            { Zanting = true; }
            else if (Input.GetKeyDown(KeyCode.Escape) && Zanting && transform.position.x >3)
            { Zanting = false; }

            if (Zanting && transform.position.x <= 3) { transform.position = new Vector3(transform.position.x +1, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x >= -20) { transform.position = new Vector3(transform.position.x -1, transform.position.y, transform.position.z); }
        }

        if (gameObject.name == "guanyu_Button")
        {
            GetComponent<Button>().onClick.RemoveAllListeners();
            GetComponent<Button>().onClick.AddListener(() => { Choxin = true; });
            if (Choxin)
            {
                Zanting = false;
                SceneManager.LoadScene("3_guanyu_UI");
                Choxin = false;
            }

            if (Zanting && transform.position.x <= -5.5) { transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x >= -15) { transform.position = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z); }
        }

        if (gameObject.name == "siwang_cishu")
        {
            if (Zanting && transform.position.x <= -5.5) { transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z); }
            else if (!Zanting && transform.position.x >= -15) { transform.position = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z); }
        }

        if (gameObject.name == "siwang_zifu")
        {
            // Refreshed every frame from Siwang_UI.ZJ_siwang, so the shown count follows changes
            // without any event.
            GetComponent<Text>().text = "死亡次数:"+ Siwang_UI.ZJ_siwang;
        }

        // Every instance runs this each frame, so a Time.timeScale set elsewhere is replaced by 0
        // or 1 on the next Update.
        if (Zanting) { OnPause(); }
        if (!Zanting) { OnResume(); }

        if (gameObject.name == "QP_shang")
        {
            GetComponent<Button>().onClick.RemoveAllListeners();
            // Listener and icon are rebuilt each frame from the current fullscreen state, so after
            // a click the next frame shows the other icon and offers the opposite action.
            if (Screen.fullScreen)
            {
                GetComponent<Button>().onClick.AddListener(() => { Screen.fullScreen = false; });
                gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("窗口-正常");
            }
            else if (!Screen.fullScreen)
            {
                GetComponent<Button>().onClick.AddListener(() => { Screen.fullScreen = true; });
                gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("全屏-正常");
            }
        }

        // Quit button; Application.Quit has no effect in the Editor.
        if (gameObject.name == "TC_shang")
        {   GetComponent<Button>().onClick.RemoveAllListeners(); GetComponent<Button>().onClick.AddListener(() => {Application.Quit();});  }
    }

    /// <summary>
    /// A timeScale of 0 stops physics and FixedUpdate but not Update, which is why the menu can
    /// still animate and respond while paused.
    /// </summary>
    public void OnPause() { Time.timeScale = 0; }
    public void OnResume() {Time.timeScale = 1;}
}
