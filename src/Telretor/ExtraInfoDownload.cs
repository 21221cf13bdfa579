/*
 * Holds a WWW request together with a float size and an integer type, all set by the constructor.
 */
using UnityEngine;


namespace Telretor
{
    public class ExtraInfoDownload
    {
        public WWW temp_wwww;
        public float m_size;
        public int m_nType;

        public ExtraInfoDownload(WWW a_www, float a_size, int a_nType)
        {
            temp_wwww = a_www;
            m_size = a_size;
            m_nType = a_nType;
        }


    }
}
