/*
 * Saves screenshots as PNG files in the app's persistent data folder. startTakingSnap plays a
 * click, shows the overlay object for about a second, then captures the screen and writes the
 * file. It then starts ShareScreenshot, which shows the overlay briefly and captures and writes a
 * second file the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;

public class TakingPicNdSaving : MonoBehaviour {

    public GameObject SnapTransparentBG;

    private string destination;
    // Use this for initialization
    void Start () {
		

    }

    public void startTakingSnap()
    {
        StartCoroutine(TakeSnap());
    }

    IEnumerator TakeSnap()
    {
        SoundManager.instance.PlayClickSound();
        yield return new WaitForSeconds(0.1f);
        SnapTransparentBG.SetActive(true);
        yield return new WaitForSeconds(1.125f);
        SnapTransparentBG.SetActive(false);
        // Waiting for the end of the frame lets ReadPixels read a fully rendered frame in which
        // the overlay is already hidden.
        yield return new WaitForEndOfFrame();
        // The texture matches the screen size and is destroyed right after encoding, so only the
        // PNG bytes are kept.
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        // File names have one-second resolution, so a second capture that falls in the same
        // second, as the one in ShareScreenshot can, overwrites this file.
        destination = Path.Combine(Application.persistentDataPath,DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        Debug.Log(destination);
        File.WriteAllBytes(destination, dataToSave);
        StartCoroutine(ShareScreenshot());
    }

    public IEnumerator ShareScreenshot()
    {

        yield return new WaitForSeconds(0.1f);
        SnapTransparentBG.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SnapTransparentBG.SetActive(false);
        yield return new WaitForEndOfFrame();
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        destination = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        Debug.Log(destination);
        File.WriteAllBytes(destination, dataToSave);

    }
}
