// Stand-in of the Unity engine (not Unity's code): the player settings, the console and the
// device. There is no device: Android calls and URLs are printed.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // Set by the host, as the player settings would.
        public static string identifier, companyName, productName;

        // A blank 1x1 PNG: there is no renderer to capture.
        private static readonly byte[] blankImage =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01, 0x08, 0x00, 0x00, 0x00, 0x00, 0x3A, 0x7E, 0x9B,
            0x55, 0x00, 0x00, 0x00, 0x0A, 0x49, 0x44, 0x41, 0x54, 0x78, 0x9C, 0x63, 0x60, 0x00, 0x00, 0x00,
            0x02, 0x00, 0x01, 0x48, 0xAF, 0xA4, 0x71, 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44, 0xAE,
            0x42, 0x60, 0x82
        };

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, blankImage);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    /// <summary>Prints each call and answers with an object that takes further calls.</summary>
    public class AndroidJavaObject
    {
        private readonly string name;

        public AndroidJavaObject(string className)
        {
            name = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<AndroidJavaObject>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Ask<T>(methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            return Ask<T>(fieldName);
        }

        public override string ToString() => name;

        private T Ask<T>(string member)
        {
            string asked = name + "." + member;
            Console.WriteLine("android: " + asked);
            return (T)(typeof(T) == typeof(string) ? asked : (object)new AndroidJavaObject(asked));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
