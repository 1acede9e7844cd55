/*
 * Runs shared pickup, inventory and slot-UI logic for many different scene objects, choosing what
 * to do by the host object's name. Item objects named Daoju_HP, Daoju_MP and Daoju_goji (or their
 * clones) spawn at a random spot, increment one of three static counters when Zhujiao_yuzhiti
 * touches them, then pop up and destroy themselves after a frame countdown. UI objects read those
 * same counters to show or hide slot icons and "xN" labels, and spend one unit when key 1, 2 or 3
 * is pressed. Every instance writes the three counters to PlayerPrefs each frame, so saving needs
 * no separate call. JN_daoju_ clones unlock a skill flag on Zhujiao_kz and persist it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Daoju_ZY : MonoBehaviour
{
    /// <summary>
    /// Set on the first trigger with Zhujiao_yuzhiti; it blocks a second pickup and starts the
    /// Daojishi countdown.
    /// </summary>
    bool pingtai_PZ = false;
    /// <summary>
    /// Assigned in Start only for the three item names, which are also the only names whose trigger
    /// branches use it.
    /// </summary>
    private Rigidbody2D m_Rigidbody2D;
    /// <summary>
    /// Frame count, not seconds: after pickup it drops by one per Update, so the item is destroyed
    /// on the 70th frame and the real delay depends on frame rate.
    /// </summary>
    int Daojishi = 70;
    /// <summary>
    /// Static counters are shared by every instance, which is how a pickup object and a separate UI
    /// object see the same count.
    /// </summary>
    public static int Shuliang;
    public static string Shuliang_txt;
    public static int Shuliang_lan;
    public static string Shuliang_lan_txt;
    public static int Shuliang_goji;
    public static string Shuliang_goji_txt;
    /// <summary>
    /// Per-instance fade level on a 0–255 scale, divided by 255 when turned into a Color.
    /// </summary>
    float Aocao_toming;
    // Start is called before the first frame update
    void Start()
    {
        // Each item is placed at a random point with x in -6.5..6.5 and y in -5.55..6.5, keeping
        // its own z.
        if (gameObject.name == "Daoju_HP" || gameObject.name == "Daoju_HP(Clone)")
        {
            m_Rigidbody2D = this.GetComponent<Rigidbody2D>();
            this.transform.position = new Vector3(Random.Range(-6.5f, 6.5f), Random.Range(-5.55f, 6.5f), transform.position.z);
        }
        if (gameObject.name == "Daoju_MP" || gameObject.name == "Daoju_MP(Clone)")
        {
            m_Rigidbody2D = this.GetComponent<Rigidbody2D>();
            this.transform.position = new Vector3(Random.Range(-6.5f, 6.5f), Random.Range(-5.55f, 6.5f), transform.position.z);
        }
        if (gameObject.name == "Daoju_goji" || gameObject.name == "Daoju_goji(Clone)")
        {
            m_Rigidbody2D = this.GetComponent<Rigidbody2D>();
            this.transform.position = new Vector3(Random.Range(-6.5f, 6.5f), Random.Range(-5.55f, 6.5f), transform.position.z);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Runs in every instance each frame, before the clamp below.
        PlayerPrefs.SetInt("Age_3", Shuliang);
        PlayerPrefs.SetInt("Age_4", Shuliang_lan);
        PlayerPrefs.SetInt("Age_5", Shuliang_goji);
        // Caps each count at 999 so the "xN" label stays at most three digits.
        if (Shuliang > 999)
        {
            Shuliang = 999;
        }
        if (Shuliang_lan > 999)
        {
            Shuliang_lan = 999;
        }
        if (Shuliang_goji > 999)
        {
            Shuliang_goji = 999;
        }
        //红药数量UI
        if (gameObject.name == "Aocao_UI_ho")
        {
            Shuliang_txt = Shuliang.ToString();
            //红药显示
            if (Shuliang >= 1)
            {
                // Unity Color channels are 0–1, so 255 renders as full opacity, and alpha 0 hides
                // the icon when the count is zero or below.
                GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
            else if (Shuliang <= 0)
            {
                GetComponent<Image>().color = new Color(255, 255, 255, 0);
            }
            //红药使用
            if (Shuliang >= 1 && Input.GetKeyDown(KeyCode.Alpha1))
            {
                Shuliang -= 1;
                // Adds 27 to the HP value held in Zhujiao_hopeng; no upper limit is applied in
                // this method.
                Zhujiao_hopeng.zhujiao_HP += 27;
            }
        }
        // Reads Shuliang_txt, which the Aocao_UI_ho instance fills; Unity does not fix the order
        // of Update between objects, so the label can show the value from the previous frame.
        if (gameObject.name == "Ho_Shul_UI")
        {
            // The label shows only for counts above 1: a count of 1 shows the icon alone, and a
            // count of 2 shows "x2".
            if (Shuliang > 1)
            {
                GetComponent<Text>().color = new Color(0, 0, 0, 255);
                GetComponent<Text>().text = "x" + Shuliang_txt;
            }
            else if (Shuliang <= 1)
            {
                GetComponent<Text>().color = new Color(0, 0, 0, 0);
            }
        }
        //蓝药数量UI
        if (gameObject.name == "Aocao_UI_lan")
        {
            Shuliang_lan_txt = Shuliang_lan.ToString();
            //蓝药显示
            if (Shuliang_lan >= 1)
            {
                GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
            else if (Shuliang_lan <= 0)
            {
                GetComponent<Image>().color = new Color(255, 255, 255, 0);
            }
            //蓝药使用
            if (Shuliang_lan >= 1 && Input.GetKeyDown(KeyCode.Alpha2))
            {
                Shuliang_lan -= 1;
                Zhujiao_lantiao.zhujiao_MP += 27;
            }
        }
        if (gameObject.name == "lan_Shul_UI")
        {
            if (Shuliang_lan > 1)
            {
                GetComponent<Text>().color = new Color(0, 0, 0, 255);
                GetComponent<Text>().text = "x" + Shuliang_lan_txt;
            }
            else if (Shuliang_lan <= 1)
            {
                GetComponent<Text>().color = new Color(0, 0, 0, 0);
            }
        }
        //goji数量UI
        if (gameObject.name == "Aocao_UI_goji")
        {
            Shuliang_goji_txt = Shuliang_goji.ToString();
            //goji显示
            if (Shuliang_goji >= 1)
            {
                GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
            else if (Shuliang_goji <= 0)
            {
                GetComponent<Image>().color = new Color(255, 255, 255, 0);
            }
            //goji使用
            if (Shuliang_goji >= 1 && Input.GetKeyDown(KeyCode.Alpha3))
            {
                Shuliang_goji -= 1;
                // Looks the player up by name on each press and adds a random integer from 3 to 16
                // (Random.Range with ints excludes the maximum) to Shanghai_ys.
                GameObject.Find("Zhujiao_yuzhiti").GetComponent<Zhujiao_kz>().Shanghai_ys += Random.Range(3, 17);
            }
        }
        if (gameObject.name == "goji_Shul_UI")
        {
            if (Shuliang_goji > 1)
            {
                GetComponent<Text>().color = new Color(0, 0, 0, 255);
                GetComponent<Text>().text = "x" + Shuliang_goji_txt;
            }
            else if (Shuliang_goji <= 1)
            {
                GetComponent<Text>().color = new Color(0, 0, 0, 0);
            }
        }
        //红药平台摆动
        if (gameObject.name == "Daoju_HP")
        {
            // An uncollected item that falls to y -3 or below is put back at y -2.4, so it stays
            // within reach until picked up.
            if (this.transform.position.y <= -3 && pingtai_PZ == false)
            {
                this.transform.position = new Vector3(this.transform.position.x, -2.4f, this.transform.position.z);

            }

            // Counts down only after pickup; the >= 0 test stops further decrements once the
            // destroy has been requested.
            if (Daojishi >= 0 && pingtai_PZ == true)
            {
                Daojishi--;
                if (Daojishi <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        else if (gameObject.name == "Daoju_HP(Clone)")
        {
            if (this.transform.position.y <= -3 && pingtai_PZ == false)
            {
                this.transform.position = new Vector3(this.transform.position.x, -2.4f, this.transform.position.z);

            }

            if (Daojishi >= 0 && pingtai_PZ == true)
            {
                Daojishi--;
                if (Daojishi <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        //蓝药平台摆动
        if (gameObject.name == "Daoju_MP")
        {
            if (this.transform.position.y <= -3 && pingtai_PZ == false)
            {
                this.transform.position = new Vector3(this.transform.position.x, -2.4f, this.transform.position.z);

            }

            if (Daojishi >= 0 && pingtai_PZ == true)
            {
                Daojishi--;
                if (Daojishi <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        else if (gameObject.name == "Daoju_MP(Clone)")
        {
            if (this.transform.position.y <= -3 && pingtai_PZ == false)
            {
                this.transform.position = new Vector3(this.transform.position.x, -2.4f, this.transform.position.z);

            }

            if (Daojishi >= 0 && pingtai_PZ == true)
            {
                Daojishi--;
                if (Daojishi <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        //goji平台摆动
        if (gameObject.name == "Daoju_goji")
        {
            if (this.transform.position.y <= -3 && pingtai_PZ == false)
            {
                this.transform.position = new Vector3(this.transform.position.x, -2.4f, this.transform.position.z);

            }

            if (Daojishi >= 0 && pingtai_PZ == true)
            {
                Daojishi--;
                if (Daojishi <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        else if (gameObject.name == "Daoju_goji(Clone)")
        {
            if (this.transform.position.y <= -3 && pingtai_PZ == false)
            {
                this.transform.position = new Vector3(this.transform.position.x, -2.4f, this.transform.position.z);

            }

            if (Daojishi >= 0 && pingtai_PZ == true)
            {
                Daojishi--;
                if (Daojishi <= 0)
                {
                    Destroy(gameObject);
                }
            }
        }
        //红药出现动画
        if (gameObject.name == "Aocao_01")
        {
            // Fades in by 1 per frame, so a full fade from 0 takes 255 frames. Fading out drops by
            // 4 per frame: from 255 it reaches 3 after 63 frames and -1 on the next frame, which
            // ends the loop.
            if (Shuliang >= 1 && Aocao_toming < 255)
            {
                Aocao_toming += 1;
                GetComponent<Image>().color = new Color(Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255);
            }
            else if (Shuliang <= 0 && Aocao_toming > 0)
            {
                Aocao_toming -= 4;
                GetComponent<Image>().color = new Color(Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255);
            }
        }
        //蓝药出现动画
        if (gameObject.name == "Aocao_02")
        {
            if (Shuliang_lan >= 1 && Aocao_toming < 255)
            {
                Aocao_toming += 1;
                GetComponent<Image>().color = new Color(Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255);
            }
            else if (Shuliang_lan <= 0 && Aocao_toming > 0)
            {
                Aocao_toming -= 4;
                GetComponent<Image>().color = new Color(Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255);
            }
        }
        //goji出现动画
        if (gameObject.name == "Aocao_03")
        {
            if (Shuliang_goji >= 1 && Aocao_toming < 255)
            {
                Aocao_toming += 1;
                GetComponent<Image>().color = new Color(Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255);
            }
            else if (Shuliang_goji <= 0 && Aocao_toming > 0)
            {
                Aocao_toming -= 4;
                GetComponent<Image>().color = new Color(Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255, Aocao_toming / 255);
            }
        }
    }
    /// <summary>
    /// Every item branch needs the colliding object to be Zhujiao_yuzhiti and pingtai_PZ still
    /// false, so each item is counted once even if it is touched again.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        //红药
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && gameObject.name == "Daoju_HP" && pingtai_PZ == false)
        {
            // Setting the flag first starts the Update countdown and blocks re-entry into this
            // branch.
            pingtai_PZ = true;
            // An upward impulse of 400 makes the collected item jump before the countdown removes
            // it.
            m_Rigidbody2D.AddForce(new Vector2(0, 400));
            // Moves the item to the layer named "wuti" once it has been collected.
            gameObject.layer = LayerMask.NameToLayer("wuti");
            Shuliang += 1;
        }
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && gameObject.name == "Daoju_HP(Clone)" && pingtai_PZ == false)
        {
            pingtai_PZ = true;
            m_Rigidbody2D.AddForce(new Vector2(0, 400));
            gameObject.layer = LayerMask.NameToLayer("wuti");
            Shuliang += 1;
        }
        //蓝药
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && pingtai_PZ == false && gameObject.name == "Daoju_MP")
        {
            pingtai_PZ = true;
            m_Rigidbody2D.AddForce(new Vector2(0, 400));
            gameObject.layer = LayerMask.NameToLayer("wuti");
            Shuliang_lan += 1;
        }
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && pingtai_PZ == false && gameObject.name == "Daoju_MP(Clone)")
        {
            pingtai_PZ = true;
            m_Rigidbody2D.AddForce(new Vector2(0, 400));
            gameObject.layer = LayerMask.NameToLayer("wuti");
            Shuliang_lan += 1;
        }
        //goji
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && gameObject.name == "Daoju_goji" && pingtai_PZ == false)
        {
            pingtai_PZ = true;
            m_Rigidbody2D.AddForce(new Vector2(0, 400));
            gameObject.layer = LayerMask.NameToLayer("wuti");
            Shuliang_goji += 1;
        }
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && gameObject.name == "Daoju_goji(Clone)" && pingtai_PZ == false)
        {
            pingtai_PZ = true;
            m_Rigidbody2D.AddForce(new Vector2(0, 400));
            gameObject.layer = LayerMask.NameToLayer("wuti");
            Shuliang_goji += 1;
        }
        //技能道具
        if (collider.gameObject.name == "Zhujiao_yuzhiti" && gameObject.name.StartsWith("JN_daoju_"))
        {
            switch (gameObject.name)
            {
                // Each case sets the static skill flag for the current session and stores "true"
                // under its PlayerPrefs key so the unlock is saved.
                case "JN_daoju_H(Clone)": Zhujiao_kz.JN_H = true; PlayerPrefs.SetString("Name_1", "true"); break;
                case "JN_daoju_U(Clone)": Zhujiao_kz.JN_U = true; PlayerPrefs.SetString("Name_2", "true"); break;
                case "JN_daoju_I(Clone)": Zhujiao_kz.JN_I = true; PlayerPrefs.SetString("Name_3", "true"); break;
                case "JN_daoju_O(Clone)": Zhujiao_kz.JN_O = true; PlayerPrefs.SetString("Name_4", "true"); break;
            }
            Destroy(gameObject);
        }
    }
}
