/*
 * Exposes localization terms as static string properties grouped into nested classes, each
 * resolving its term key through a chain of Get overloads that ends in
 * LocalizationManager.GetTermTranslation.
 */
using UnityEngine;
#pragma warning disable 162

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        /// <summary>
        /// The shorter overloads fill in defaults, so Get("X") is the same call as Get("X", false,
        /// 0).
        /// </summary>
        public static string Get(string Term) { return Get(Term, false, 0); }
        public static string Get(string Term, bool FixForRTL) { return Get(Term, FixForRTL, 0); }
        /// <summary>
        /// Both RTL arguments are passed unchanged to the manager.
        /// </summary>
        public static string Get(string Term, bool FixForRTL, int maxLineLengthForRTL) { return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL); }
        
        public static class MessageWindow
        {
            /// <summary>
            /// Properties store nothing; each read calls Get with a literal key formed as group,
            /// slash, member name.
            /// </summary>
            public static string SuccessfulText { get { return Get ("MessageWindow/SuccessfulText"); } }
        }
        public static class PhotoShare
        {
            /// <summary>
            /// Terms with a Sprite suffix use the same lookup path and are returned as strings.
            /// </summary>
            public static string GreatSprite { get { return Get ("PhotoShare/GreatSprite"); } }
            public static string Great { get { return Get ("PhotoShare/Great"); } }
            public static string AwesomeSprite { get { return Get ("PhotoShare/AwesomeSprite"); } }
            public static string Awesome { get { return Get ("PhotoShare/Awesome"); } }
        }
        public static class SharingHandler
        {
            public static string SharePhotoTWText { get { return Get ("SharingHandler/SharePhotoTWText"); } }
            public static string ShareLinkFBTitle { get { return Get ("SharingHandler/ShareLinkFBTitle"); } }
            public static string ShareLinkFBDesc { get { return Get ("SharingHandler/ShareLinkFBDesc"); } }
        }
    }
}
#pragma warning restore 162
