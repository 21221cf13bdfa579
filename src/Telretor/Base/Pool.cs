using System.Collections.Generic;
using UnityEngine;

namespace Telretor
{
    /// <summary>
    /// Hands out copies of a prefab node under this object: a destroyed (hidden) copy is created
    /// again before a new one is made.
    /// </summary>
    public class Pool : MonoBehaviour
    {
        public Node prefab;

        private readonly List<Node> nodes = new List<Node>();

        public Node Create()
        {
            Node node = nodes.Find(n => n && !n.status.shown);
            if (!node)
            {
                node = Instantiate(prefab, transform);
                nodes.Add(node);
            }
            return node.Create(true);
        }

        /// <summary>
        /// Stops and destroys every copy, so all are free again.
        /// </summary>
        public void Clear()
        {
            foreach (Node node in nodes)
            {
                node.StopTweens(false);
                node.Destroy(false);
            }
        }

        public void Pause()
        {
            nodes.ForEach(node => node.Pause());
        }

        public void Resume()
        {
            nodes.ForEach(node => node.Resume());
        }
    }
}
