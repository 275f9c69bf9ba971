/*
 * Writes every texture in the Resources folder "Share" to persistent storage as numbered PNGs,
 * then shares one at random with a score message through the Android share sheet. Start runs
 * BuildImages so the files exist before ShareScreenshotWithText builds a path of the same
 * ImageN.png form; the random index is passed through the randomImage field.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class NativeShare : MonoBehaviour
{
    int numberOfImages;
    string ScreenshotName = "Image0";
    string ScreenshotFolderPath = "Share";
    string imagePaths;
    int randomImage;


   


    // Use this for initialization
    void Start()
    {
        BuildImages();

    }

    void BuildImages()
    {
        // The loop index, not the asset name, names each file, so Image0 is simply the first
        // texture LoadAll returns.
        Texture2D[] allImages = Resources.LoadAll<Texture2D>(ScreenshotFolderPath);

        numberOfImages = allImages.Length;

        imagePaths = Application.persistentDataPath;

        for (int i = 0; i < allImages.Length; i++)
        {
            string path = imagePaths + "/Image" + i + ".png";

            Texture2D img = allImages[i];
            // Pixels are copied into a new RGBA32 texture before encoding, which needs the source
            // to be readable for GetPixels. The copy is destroyed right after encoding so it does
            // not stay in memory.
            Texture2D blankTexture2D = new Texture2D(img.width, (img.height), TextureFormat.RGBA32, false);

            blankTexture2D.SetPixels(0, 0, img.width, img.height, img.GetPixels());
            blankTexture2D.Apply();
            byte[] bytes = blankTexture2D.EncodeToPNG();
            Destroy(blankTexture2D);

            System.IO.File.WriteAllBytes(path, bytes);
        }
    }

    int GetShareImageRandomNumber()
    {
        // Integer Random.Range excludes the upper bound, so with 4 images the index is 0 to 3,
        // matching Image0 to Image3.
        randomImage = Random.Range(0, numberOfImages);

        return randomImage;

    }

    public void ShareScreenshotWithText()
    {
        GetShareImageRandomNumber();

        string imagePath = imagePaths + "/Image" + randomImage + ".png";

        string text = string.Empty;

        text = "I just scored " + GST.instance.GetScore() + " in Sprint Cricket! You? FREE Download here : http://download.example/game";

        Share(text, imagePath, string.Empty, string.Empty);
    }

    void Share(string shareText, string imagePath, string url, string subject = "")
    {

        // Uses Unity's Java bridge, so it runs only on Android. It builds an ACTION_SEND intent
        // carrying a file URI for the PNG, the MIME type and the text, wraps it in a chooser
        // titled with subject, and starts it from Unity's current activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject intentChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", intentChooser);
    }
}
