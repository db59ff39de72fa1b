// Stand-in for the rest of the game engine that the scripts call: Debug, Application (no browser here:
// OpenURL writes the link), WWW over HttpClient, the attributes, and the namespaces that the scripts'
// using lines name.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        public static string persistentDataPath =>
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program")).FullName;

        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    // Downloads at once; like every .NET client it follows the HTTP_PROXY setting.
    public class WWW
    {
        readonly byte[] bytes = new byte[0];
        readonly bool ok;

        public WWW(string url)
        {
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                using var response = client.GetAsync(url).Result;
                ok = response.IsSuccessStatusCode;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
            }
            catch (Exception) { }
        }

        public string text => ok ? Encoding.UTF8.GetString(bytes) : "";

        public void LoadImageIntoTexture(Texture2D texture) => texture.LoadImage(bytes);

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public class SerializeField : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Advertisements { }
namespace TMPro { }
