/*
 * An editor menu command saves a screen capture as a numbered PNG, skipping numbers whose file
 * already exists and keeping the next number in static startNumber.
 */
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
        string num = number.ToString();
        while (File.Exists(fileName + num + ".png"))
        {
            number++;
            num = number.ToString();
        }
        startNumber = number + 1;
        ScreenCapture.CaptureScreenshot(fileName + num + ".png");
    }
}
