using UnityEngine;
using UnityEngine.UI;


public class Jinbi_UI_text : MonoBehaviour
{

    public static int Shuzhi_int = 0;


    // Start is called before the first frame update
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        //显示金币数量
        string shuzhi = Shuzhi_int.ToString();
        GetComponent<Text>().text = shuzhi;

        PlayerPrefs.SetInt("Age_1", Shuzhi_int);
    }

}
