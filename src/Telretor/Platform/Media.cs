/*
 * Opens web pages through Unity's Application.OpenURL. Each address comes from the media section
 * of the settings, which Settings.GetInstance loads on first use. Every Open call reads that
 * section again, so nothing is cached here. Only OpenApplication builds its address, by filling
 * the application format with an id and a bundle.
 */
using System;

namespace Telretor.Platform
{
    /// <summary>
    /// Opens the game's and the publisher's pages and other applications' store pages; the
    /// addresses come from the settings file ("media").
    /// </summary>
    public class Media
    {
        [Serializable]
        public struct Addresses
        {
            public string facebook;
            public string twitter;
            public string instagram;
            public string review;
            public string publisherFacebook;
            public string publisherInstagram;
            public string publisherTwitter;
            public string publisherYoutube;
            // {0} = the application's id, {1} = its bundle.
            public string application;
        }

        /// <summary>
        /// Addresses is a struct, so this returns a copy: changing the copy leaves the loaded
        /// settings as they were.
        /// </summary>
        private static Addresses Get()
        {
            return Settings.GetInstance().media;
        }

        public static void OpenFacebook() { UnityEngine.Application.OpenURL(Get().facebook); }
        public static void OpenTwitter() { UnityEngine.Application.OpenURL(Get().twitter); }
        public static void OpenInstagram() { UnityEngine.Application.OpenURL(Get().instagram); }
        public static void OpenReview() { UnityEngine.Application.OpenURL(Get().review); }
        public static void OpenPublisherFacebook() { UnityEngine.Application.OpenURL(Get().publisherFacebook); }
        public static void OpenPublisherInstagram() { UnityEngine.Application.OpenURL(Get().publisherInstagram); }
        public static void OpenPublisherTwitter() { UnityEngine.Application.OpenURL(Get().publisherTwitter); }
        public static void OpenPublisherYoutube() { UnityEngine.Application.OpenURL(Get().publisherYoutube); }

        public static void OpenApplication(string id, string bundle)
        {
            // string.Format throws a FormatException when the format names a place past {1}, so
            // the stored format may use only {0} and {1}. For example, id "a" and bundle "b" turn
            // "{0}/{1}" into "a/b".
            UnityEngine.Application.OpenURL(string.Format(Get().application, id, bundle));
        }
    }
}
