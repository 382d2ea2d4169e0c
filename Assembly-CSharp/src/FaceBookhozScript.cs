/*
 * Captures the screen into a texture and passes it, with a fixed caption, to a share call.
 * fotoShareMost shows an activity indicator and starts SendScreenShot, which hides the GUI camera
 * and waits for MakeScreenshot to read the frame. It then shows the camera again and calls
 * shareSocial. The shot field keeps the latest capture for both share methods, and isRunning
 * blocks a second capture while one is in progress. Both share methods end by hiding the share
 * camera anchor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class FaceBookhozScript : MonoBehaviour
{

    private Texture2D shot;

    private bool isRunning = false;

    public Camera guiCamera;

    public tk2dCameraAnchor shareCameraAnchor;


    /// <summary>
    /// Turning guiCamera off before the capture keeps the GUI out of the pixels read in
    /// MakeScreenshot; it is switched back on only after that coroutine has finished.
    /// </summary>
    IEnumerator SendScreenShot()
    {
        // run flag
        isRunning = true;

        guiCamera.gameObject.SetActive(false);

        // Make screenshot before sending
        yield return StartCoroutine(MakeScreenshot());

        // run flag
        isRunning = false;

        guiCamera.gameObject.SetActive(true);

        shareSocial();
    }

    public void facebookScreenShotToPhotos()
    {
        if (shot != null)
        {
            WWWForm wwwForm = new WWWForm();
            wwwForm.AddBinaryData("image", shot.EncodeToPNG(), "BlockyBro.png");
            wwwForm.AddField("message", "This is my Virtual Blocky Bro! https://play.google.com/store/apps/details?id=hu.quaneza.blockybro");

            // The PNG and caption travel as multipart form fields to FB.API with the "me/photos"
            // path and POST, and Callback receives the result.
            FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm);
        }

        shareCameraAnchorHide();
    }

    /// <summary>
    /// Only logs the result text; nothing here reacts to success or failure.
    /// </summary>
    private void Callback(FBResult result)
    {
        Debug.Log("Callback   " + result.Text + " " + result.ToString());
    }


    public void shareCameraAnchorHide()
    {
        shareCameraAnchor.gameObject.SetActive(false);
    }

    public void shareSocial()
    {

        if (shot != null)
        {
            TopGamesSocial.PresentActivitySheetWithImageAndText(shot, "This is my Virtual Blocky Bro! https://play.google.com/store/apps/details?id=hu.quaneza.blockybro");
        }

        shareCameraAnchorHide();
    }

    IEnumerator MakeScreenshot()
    {

        admobPluginhoziOSAndroidScript.adMobHide();

        // ReadPixels must run after the frame has rendered, so the capture waits for end of frame;
        // the ad is hidden before this wait so it is not in the image.
        yield return new WaitForEndOfFrame();

        // The previous capture has been shared already; its texture is released before the next.
        if (shot != null)
        {
            Destroy(shot);
        }
        // The texture matches the screen size, for example 1080x1920, is RGB24 with no mipmaps,
        // and is read from the origin; Apply uploads the read pixels.
        shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        shot.Apply();

        admobPluginhoziOSAndroidScript.adMobShow();
    }


    public void fotoShareMost()
    {
        // While a capture coroutine runs, repeated taps return here, so at most one capture runs
        // at a time.
        if (isRunning)
        {
            return;
        }

        Handheld.StartActivityIndicator();

        StartCoroutine(SendScreenShot());
    }

    void ShareScreenshotSuccessful()
    {
        Debug.Log(" succesful ");

        Handheld.StopActivityIndicator();
        guiCamera.gameObject.SetActive(true);
        new WarningWindow("Share screenshot succesful");
    }

    void ShareScreenshotFailed(string hiba)
    {
        Debug.Log(" failed ");

        Handheld.StopActivityIndicator();
        guiCamera.gameObject.SetActive(true);

        new WarningWindow("Share screenshot failed");
    }
}
