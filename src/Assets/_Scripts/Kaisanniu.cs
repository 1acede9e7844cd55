/*
 * Chooses a scene from this object's name and loads it when the object's Button is clicked, so
 * each such object needs a Button component as well as this script.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Kaisanniu : MonoBehaviour
{
    
    
    void Start()
    {

        // This runs once in Start, so the toggle happens only if Alt and Return are both held on
        // the frame this object starts.
        if (Input.GetKey(KeyCode.Return) && Input.GetKey(KeyCode.LeftAlt))
        {
            if (Screen.fullScreen) { Screen.fullScreen = false; } 
            else if (!Screen.fullScreen) { Screen.fullScreen = true; }
        }

        if (gameObject.name == "kaishi")
        { GetComponent<Button>().onClick.AddListener(() => {  SceneManager.LoadScene("5_zhandojiemian_02"); }); }

        if (gameObject.name == "hotui")
        { GetComponent<Button>().onClick.AddListener(() => { SceneManager.LoadScene("2_kaishijiemian_01"); }); }

        if (gameObject.name == "guanyu")
        { GetComponent<Button>().onClick.AddListener(() => {SceneManager.LoadScene("3_guanyu_UI"); }); }

        if (gameObject.name == "fanhui")
        { GetComponent<Button>().onClick.AddListener(() => { SceneManager.LoadScene("2_kaishijiemian_01"); }); }
    }

   
    void Update()
    {
        
    }
}
