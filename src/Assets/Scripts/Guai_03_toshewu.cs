/*
 * A projectile is spawned beside the monster found by scene name, 4.22 units above it and 0.3
 * units to one side depending on which way the monster faces. Each frame it turns toward the
 * object named Zhujiao_yuzhiti at a capped rate and moves 3 units per second along its own up
 * axis. Touching that object or the ground sets state 1, which stops the steering and plays the
 * vanishing clip. The object then destroys itself once that clip is 90% done. Touching the named
 * sword-qi object destroys it at once.
 */
using UnityEngine;

public class Guai_03_toshewu : MonoBehaviour
{
    private Animator anim;
    private int Dohua_zhuangtai = 0;
    private const float MAX_ROTATION = 80f; //一秒钟最多旋转80度
    /// <summary>
    /// This field is static, so every instance shares it. Start overwrites it with a per-frame cap,
    /// for example 80/60 ≈ 1.33 degrees at 60 fps.
    /// </summary>
    private static float MAX_ROTATION_FRAME = MAX_ROTATION;
    GameObject target;
    private GameObject guai_03_zhubiao;//飞剑传递坐标者
    void Start()
    {
        anim = GetComponent<Animator>();
        // A targetFrameRate of -1 means no target is set, so 60 is used instead.
        MAX_ROTATION_FRAME = MAX_ROTATION/(Application.targetFrameRate == -1 ? 60 : Application.targetFrameRate);//防止出现帧数过高速度变快
        target = GameObject.Find("Zhujiao_yuzhiti");
        if (GameObject.Find("Guai_03"))
        {
            guai_03_zhubiao = GameObject.Find("Guai_03");
        }
        else if (GameObject.Find("Guai_03(Clone)"))
        {
            guai_03_zhubiao = GameObject.Find("Guai_03(Clone)");
        }//获得怪物
        // If scale x is not exactly 1 or -1, the spawn position is left unchanged.
        if (guai_03_zhubiao.transform.localScale.x == 1)
        {
            transform.position = new Vector3(guai_03_zhubiao.transform.position.x - 0.3f, guai_03_zhubiao.transform.position.y + 4.22f, guai_03_zhubiao.transform.position.z);
        }//生成坐标跟随怪物
        else if (guai_03_zhubiao.transform.localScale.x == -1)
        {
            transform.position = new Vector3(guai_03_zhubiao.transform.position.x + 0.3f, guai_03_zhubiao.transform.position.y + 4.22f, guai_03_zhubiao.transform.position.z);
        }
    }
    void Update()//动画状态控制器
    {
        AnimatorStateInfo Guai03_state = anim.GetCurrentAnimatorStateInfo(0);
        float dirx = target.transform.position.x - transform.position.x;
        float diry = target.transform.position.y - transform.position.y;
        float rotation = Mathf.Atan2(diry, dirx) * 180 / Mathf.PI;
        if (Dohua_zhuangtai != 1)
        {
            rotation -= 90f;//飞剑朝上，修正90度
            rotation = MakeSureRightRotation(rotation);
            float currZ = MakeSureRightRotation(transform.eulerAngles.z);
            // Wrapping picks the shorter turn. For example, target 10 minus current 350 gives
            // -340, which becomes +20.
            float deltaRotation = rotation - currZ;
            if (deltaRotation > 180f)
            {
                deltaRotation -= 360f;
            }
            else if (deltaRotation < -180f)
            {
                deltaRotation += 360f;
            }
            //限制每帧旋转角度
            deltaRotation = Mathf.Max(-MAX_ROTATION_FRAME, Mathf.Min(MAX_ROTATION_FRAME, deltaRotation));
            transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z + deltaRotation);
        }
        // Translate works in local space by default, so the object moves the way it currently
        // faces.
        transform.Translate(new Vector3(0f, 3f * Time.deltaTime, 0f));//飞剑飞行方向
        if (Dohua_zhuangtai == 0)
        {
            anim.Play("xinmo_zan_tozhiwu");
            
        }
        if (Dohua_zhuangtai == 1)
        {
            anim.Play("xinmo_xiaoshi_tozhiwu");
            
        }
        if (Guai03_state.normalizedTime > 0.9f && Guai03_state.IsName("xinmo_xiaoshi_tozhiwu"))//播放完动画销毁
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Atan2 minus 90 lies between -270 and 90, so adding 360 first keeps the modulo result
    /// positive.
    /// </summary>
    private float MakeSureRightRotation(float rotation)//把角度换算到0到360度之间
    {
        rotation += 360;
        rotation %= 360;
        return rotation;

    }
    private void OnTriggerEnter2D(Collider2D collision)//飞剑被打落失效
    {
        if(collision.gameObject.name == "Zhujiao_yuzhiti")
        {
            Dohua_zhuangtai = 1;
            // The integer overload of Random.Range excludes its upper bound, so this yields 1 or
            // 2.
            Zhujiao_kz.begoji_kg =UnityEngine.Random.Range(1, 3);
            Zhujiao_hopeng.zhujiao_HP-=7;
        }
        else if( collision.gameObject.name== "Changj_dimian")
        {
            Dohua_zhuangtai = 1;
        }
        if (collision.name == "jianqi_toshewu" || collision.name == "jianqi_toshewu(Clone)")
        {
            Destroy(gameObject);
        }
    }

}
