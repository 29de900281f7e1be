using System.IO;
using UnityEngine;
using UnityEditor;

public class TakeScreenshotInEditor : ScriptableObject
{
    public static string fileName = "Editor Screenshot ";
    public static int startNumber = 1;

    [MenuItem("Tools/Take Screenshot")]
    static void TakeScreenshot()
    {
        int number = startNumber;
        string num = string.Empty + number;
        // Skips numbers whose file already exists; startNumber then resumes the search just past
        // the chosen number.
        while (File.Exists(fileName + num + ".png"))
        {
            number++;
            num = string.Empty + number;
        }
        startNumber = number + 1;
        ScreenCapture.CaptureScreenshot(fileName + num + ".png");
    }
}
