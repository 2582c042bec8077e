// Stand-in for the social networks: it logs the post and answers through the callback, which
// fails when the picture file is missing.
using System;
using System.IO;
using UnityEngine;

namespace Social
{
    public static class SocialNetworks
    {
        public static void Post(string network, string picturePath, string text, Action<bool> onDone)
        {
            Debug.Log("Post to " + network + ": " + picturePath + " \"" + text + "\"");
            onDone(File.Exists(picturePath));
        }
    }
}
