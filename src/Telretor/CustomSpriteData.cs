/*
 * Pairs a Unity sprite with a string tag in a plain holder.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Telretor
{
    public class CustomSpriteData
    {
        public Sprite m_sprite;
        public string m_strTag;
    }



}
