/*
 * Downloads one fixed icon image when the scene starts and shows it as this object's sprite. With
 * no network the coroutine ends at once. An empty response is logged as a failure and leaves the
 * current sprite unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Myads2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        StartCoroutine(loadSpritIMG());
    }

    IEnumerator loadSpritIMG()
    {
        string url = "http://promo-icons.example/icons/icon2.png";
        if (Application.internetReachability == NetworkReachability.NotReachable)
        { yield break; }

        WWW www = new WWW(url);
        Debug.Log("dowload image on progress");
        // Yielding the request suspends the coroutine until the download has finished.
        yield return www;
        if (string.IsNullOrEmpty(www.text))
        {
            Debug.Log("download faild");
        }
        else
        {
            Debug.Log("download Succes");

            Texture2D texture = new Texture2D(1, 1);
            www.LoadImageIntoTexture(texture);
            // The sprite covers the whole texture, and Vector2.one puts its pivot at the top-right
            // corner.
            Sprite spriteFormTextrure = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one);
            GetComponent<SpriteRenderer>().sprite = spriteFormTextrure;
        }
    }
}
