/*
 * Sets up and moves an object spawned by Guai_04. At Start it reads the static code and BZ_KG to
 * choose one of two setups. In code 8 it becomes a solid object beside the monster; in code 6, or
 * when BZ_KG is set, it becomes a trigger projectile flying along the monster's facing. Update
 * checks the name it gives itself (Guaiwu04_bangzi or Guaiwu04_fexing) and removes the object when
 * the monster is gone.
 */
using UnityEngine;

public class Guaiwu04_BZ : MonoBehaviour
{
    public GameObject Guaiwu_WZ_04;

    // Start is called before the first frame update
    void Start()
    {

        // Looks up the monster by its plain or (Clone) name; the code below dereferences the
        // result, so one of them must exist.
        if (GameObject.Find("Guai_04"))
        {

            Guaiwu_WZ_04 = GameObject.Find("Guai_04");
        }
        else if (GameObject.Find("Guai_04(Clone)"))
        {
            Guaiwu_WZ_04 = GameObject.Find("Guai_04(Clone)");
        }

        if (Guai_04.Dozuo04_guanlqi == 8)
        {

            // Scale 1 means the monster walks toward -x, so the object goes 1.4 units to that
            // side, 1 up, and tilted to 80 degrees.
            if (Guaiwu_WZ_04.transform.localScale.x == 1)
            {
                transform.localEulerAngles = new Vector3(Guaiwu_WZ_04.transform.localEulerAngles.x, Guaiwu_WZ_04.transform.localEulerAngles.y, 80);
                transform.position = new Vector3(Guaiwu_WZ_04.transform.position.x - 1.4f, Guaiwu_WZ_04.transform.position.y + 1f, Guaiwu_WZ_04.transform.position.z);
            }
            else if (Guaiwu_WZ_04.transform.localScale.x == -1)
            {
                transform.localEulerAngles = new Vector3(Guaiwu_WZ_04.transform.localEulerAngles.x, Guaiwu_WZ_04.transform.localEulerAngles.y, 80);
                transform.position = new Vector3(Guaiwu_WZ_04.transform.position.x + 1.4f, Guaiwu_WZ_04.transform.position.y + 1f, Guaiwu_WZ_04.transform.position.z);
            }

            name = "Guaiwu04_bangzi";

            // Non-trigger colliders make the code 8 object a solid body instead of a trigger.
            GetComponent<BoxCollider2D>().isTrigger = false;
            GetComponent<CircleCollider2D>().isTrigger = false;
        }

        // If the code is 8 and BZ_KG is also set, this branch runs after the first one and
        // overrides its name, pose and colliders.
        if (Guai_04.Dozuo04_guanlqi == 6 || Guai_04.BZ_KG)
        {


            if (Guaiwu_WZ_04.transform.localScale.x == 1)
            {

                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.position = new Vector3(Guaiwu_WZ_04.transform.position.x - 2.79f, Guaiwu_WZ_04.transform.position.y + 1.36f, Guaiwu_WZ_04.transform.position.z);
                transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);

            }

            if (Guaiwu_WZ_04.transform.localScale.x == -1)
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.position = new Vector3(Guaiwu_WZ_04.transform.position.x + 2.79f, Guaiwu_WZ_04.transform.position.y + 1.36f, Guaiwu_WZ_04.transform.position.z);
                transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
            }

            gameObject.layer = LayerMask.NameToLayer("hudo");
            name = "Guaiwu04_fexing";
            GetComponent<BoxCollider2D>().isTrigger = true;
            GetComponent<CircleCollider2D>().isTrigger = true;
            // Clearing the flag means only this one object takes the thrown setup.
            Guai_04.BZ_KG = false;

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only the code 8 object is tied to the idle code; the projectile keeps flying.
        if (Guai_04.Dozuo04_guanlqi == 0)
        {
            if (name == "Guaiwu04_bangzi")
            {
                Destroy(gameObject);
            }
        }


        // Moves 0.1 units per frame in the direction the monster faced at spawn, with y fixed at
        // -1.5.
        if (name == "Guaiwu04_fexing")
        {
            if (transform.localScale.x == 1)
            {
                transform.position = new Vector3(transform.position.x - 0.1f, -1.5f, transform.position.z);
            }
            else if (transform.localScale.x == -1)
            {
                transform.position = new Vector3(transform.position.x + 0.1f, -1.5f, transform.position.z);
            }
        }

        // If neither monster name resolves, the object removes itself.
        if (!GameObject.Find("Guai_04") && !GameObject.Find("Guai_04(Clone)"))
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Hitting Zhujiao_yuzhiti costs 7 of Zhujiao_hopeng.zhujiao_HP and sets
        // Zhujiao_kz.begoji_kg to 1 or 2, since Range excludes 3.
        if (collider.name == "Zhujiao_yuzhiti")
        {
            Zhujiao_hopeng.zhujiao_HP -= 7;
            Zhujiao_kz.begoji_kg = UnityEngine.Random.Range(1, 3);
            Destroy(this.gameObject);

        }
        if (collider.name == "hangj_daoju_dimian")
        {
            Destroy(this.gameObject);
        }
        if (collider.name == "Changj_dimian")
        {
            Destroy(this.gameObject);
        }
        if (collider.name == "jianqi_toshewu" || collider.name == "jianqi_toshewu(Clone)")
        {
            Destroy(this.gameObject);
        }
    }
}
