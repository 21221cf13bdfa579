/*
 * Extension methods that read and write a node's local transform, UI rect, colour, image fill,
 * sprite, texture and rigidbody velocity, each going straight to the Unity component on the node.
 * Numbers come in as double and are cast to float before Unity stores them. Setters for one axis
 * or part of a colour read the current value and write the whole vector or colour back. The colour
 * getter and setters pick among components in the same order, and the tween helpers read and write
 * through these same methods, so a tween follows the same rules.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Telretor
{
    /// <summary>
    /// Positions are local to the node's parent.
    /// </summary>
    public static class Node_Position
    {
        /// <summary>
        /// The three-number and two-number overloads and the single-axis setters all end here, so
        /// any change to how a position is applied belongs in this one place.
        /// </summary>
        public static void SetPosition(this Node node, Vector3 position)
        {
            node.transform.localPosition = position;
        }

        public static void SetPosition(this Node node, double x, double y, double z)
        {
            SetPosition(node, new Vector3((float)x, (float)y, (float)z));
        }

        /// <summary>
        /// Keeps the current local z; a node at (1, 2, 5) given (3, 4) ends at (3, 4, 5).
        /// </summary>
        public static void SetPosition(this Node node, double x, double y)
        {
            SetPosition(node, x, y, node.transform.localPosition.z);
        }

        public static void SetPositionX(this Node node, double x)
        {
            // localPosition is a struct returned by a property, so one component cannot be
            // assigned in place; the whole vector is read, one axis replaced and all three written
            // back.
            Vector3 position = node.transform.localPosition;
            SetPosition(node, x, position.y, position.z);
        }

        public static void SetPositionY(this Node node, double y)
        {
            Vector3 position = node.transform.localPosition;
            SetPosition(node, position.x, y, position.z);
        }

        public static void SetPositionZ(this Node node, double z)
        {
            Vector3 position = node.transform.localPosition;
            SetPosition(node, position.x, position.y, z);
        }

        /// <summary>
        /// The getters return the float that Unity stores while the setters take double, so a value
        /// passed through a setter keeps only about seven significant digits.
        /// </summary>
        public static float GetPositionX(this Node node)
        {
            return node.transform.localPosition.x;
        }

        public static float GetPositionY(this Node node)
        {
            return node.transform.localPosition.y;
        }

        public static float GetPositionZ(this Node node)
        {
            return node.transform.localPosition.z;
        }
    }

    /// <summary>
    /// Rotations are local Euler angles in degrees; one number is the Z angle.
    /// </summary>
    public static class Node_Rotation
    {
        public static Vector3 GetRotation(this Node node)
        {
            // Unity hands these angles back normalised to the range 0 up to 360, so a rotation set
            // to -90 reads as 270.
            return node.transform.localEulerAngles;
        }

        public static void SetRotation(this Node node, Vector3 rotation)
        {
            node.transform.localEulerAngles = rotation;
        }

        public static void SetRotation(this Node node, double x, double y, double z)
        {
            SetRotation(node, new Vector3((float)x, (float)y, (float)z));
        }

        /// <summary>
        /// Only the Z angle changes; x and y are read back and kept.
        /// </summary>
        public static void SetRotation(this Node node, double z)
        {
            Vector3 rotation = node.transform.localEulerAngles;
            SetRotation(node, rotation.x, rotation.y, z);
        }

        public static void SetRotationY(this Node node, double y)
        {
            Vector3 rotation = node.transform.localEulerAngles;
            SetRotation(node, rotation.x, y, rotation.z);
        }
    }

    public static class Node_Scale
    {
        /// <summary>
        /// Only the x component is read, so a node scaled unevenly, e.g. (2, 3, 1), reports 2.
        /// </summary>
        public static float GetScale(this Node node)
        {
            return node.transform.localScale.x;
        }

        public static void SetScale(this Node node, double scale)
        {
            // Writes the same value to every axis; SetScale(0.5) gives (0.5, 0.5, 0.5).
            node.transform.localScale = Vector3.one * (float)scale;
        }
    }

    public static class Node_Size
    {
        /// <summary>
        /// The cast needs a RectTransform, as on nodes under a UI canvas; on a plain Transform it
        /// throws InvalidCastException. sizeDelta equals width and height only when the anchors
        /// meet at one point.
        /// </summary>
        internal static Vector2 GetSize(Node node)
        {
            return ((RectTransform)node.transform).sizeDelta;
        }

        public static void SetSize(this Node node, double width, double height)
        {
            ((RectTransform)node.transform).sizeDelta = new Vector2((float)width, (float)height);
        }
    }

    /// <summary>
    /// The colour of a node is that of its UI graphic, else of its sprite, else of its material; a
    /// node with none of these has no colour to change.
    /// </summary>
    public static class Node_Color
    {
        public static Color GetColor(this Node node)
        {
            // The checks run in the same order as in SetColor, so reading and writing reach the
            // same component.
            Graphic graphic = node.GetComponent<Graphic>();
            if (graphic)
            {
                return graphic.color;
            }
            SpriteRenderer sprite = node.GetComponent<SpriteRenderer>();
            if (sprite)
            {
                return sprite.color;
            }
            Renderer renderer = node.GetComponent<Renderer>();
            // With no renderer, white is returned, so SetFade and the colour tweens still get a
            // full colour to work from.
            return renderer ? renderer.material.color : UnityEngine.Color.white;
        }

        public static void SetColor(this Node node, Color color)
        {
            // All three are fetched first, but only the first present is written, so a node with
            // both a UI graphic and a renderer changes only the graphic.
            Graphic graphic = node.GetComponent<Graphic>();
            SpriteRenderer sprite = node.GetComponent<SpriteRenderer>();
            Renderer renderer = node.GetComponent<Renderer>();
            if (graphic)
            {
                graphic.color = color;
            }
            else if (sprite)
            {
                sprite.color = color;
            }
            else if (renderer)
            {
                // When none of the three exists the call does nothing and raises no error.
                renderer.material.color = color;
            }
        }

        public static void SetColor(this Node node, double r, double g, double b, double a)
        {
            SetColor(node, new Color((float)r, (float)g, (float)b, (float)a));
        }

        public static void SetColor(this Node node, double r, double g, double b)
        {
            // Keeps the current alpha; a half-transparent node given (1, 0, 0) becomes red at
            // alpha 0.5.
            SetColor(node, r, g, b, GetColor(node).a);
        }

        /// <summary>
        /// Sets a colour property of the node's material, e.g. "_EmissionColor".
        /// </summary>
        public static void SetColor(this Node node, string property, Color color)
        {
            // Unlike the other overloads there is no fallback: the node must have a Renderer, and
            // the name must be a property of its shader for the change to show.
            node.GetComponent<Renderer>().material.SetColor(property, color);
        }

        public static void SetFade(this Node node, double alpha)
        {
            // The full colour is read and only alpha replaced, so the tint stays; (1, 0, 0, 1)
            // faded to 0.25 becomes (1, 0, 0, 0.25).
            Color color = GetColor(node);
            color.a = (float)alpha;
            SetColor(node, color);
        }
    }

    /// <summary>
    /// The progress of a node is the fill amount of its image, 0 to 1.
    /// </summary>
    public static class Node_Progress
    {
        internal static float GetProgress(Node node)
        {
            // Requires an Image on the node; the fill only shows as partial when the image type is
            // Filled.
            return node.GetComponent<Image>().fillAmount;
        }

        public static void SetProgress(this Node node, double progress)
        {
            // Unity clamps fillAmount to 0..1, so 1.5 is stored as 1.
            node.GetComponent<Image>().fillAmount = (float)progress;
        }
    }

    public static class Node_Misc
    {
        public static void SetParent(this Node node, Node parent, bool worldPositionStays)
        {
            // A null parent, or one Unity has destroyed (which tests as false), moves the node to
            // the scene root. With worldPositionStays true the node keeps its place in the world
            // and its local values change; with false the local values are kept.
            node.transform.SetParent(parent ? parent.transform : null, worldPositionStays);
        }

        public static void SetTexture(this Node node, Texture texture)
        {
            node.GetComponent<Renderer>().material.mainTexture = texture;
        }

        public static void SetTexture(this Node node, string path)
        {
            // Resources.Load takes a path under a Resources folder without extension; an unknown
            // path loads null, which clears the texture.
            SetTexture(node, Resources.Load<Texture>(path));
        }

        /// <summary>
        /// Sets a texture property of the node's material, e.g. "_EmissionMap".
        /// </summary>
        public static void SetTexture(this Node node, string property, string path)
        {
            node.GetComponent<Renderer>().material.SetTexture(property, Resources.Load<Texture>(path));
        }

        public static void SetSprite(this Node node, Sprite sprite)
        {
            // A UI Image wins; without one the node must carry a SpriteRenderer.
            Image image = node.GetComponent<Image>();
            if (image)
            {
                image.sprite = sprite;
            }
            else
            {
                node.GetComponent<SpriteRenderer>().sprite = sprite;
            }
        }

        public static void SetSprite(this Node node, string path)
        {
            SetSprite(node, Resources.Load<Sprite>(path));
        }

        public static void ChangeSprite(this Node node, Sprite sprite)
        {
            SetSprite(node, sprite);
        }

        public static void ResetVelocity(this Node node)
        {
            node.GetComponents().body.velocity = Vector3.zero;
        }

        public static void SetVelocityY(this Node node, double y)
        {
            // Velocity is a struct property too, so y is changed on a copy written back; (3, -2,
            // 0) with y 5 becomes (3, 5, 0).
            Rigidbody body = node.GetComponents().body;
            Vector3 velocity = body.velocity;
            velocity.y = (float)y;
            body.velocity = velocity;
        }
    }

    /// <summary>
    /// Pauses and resumes the node's running tweens; a paused body also stops (the node that
    /// moves it sets its velocity again once it runs on).
    /// </summary>
    public static class Node_Pause
    {
        public static void Pause(this Node node)
        {
            // Tweens pause first and the body is checked after, so a node without a Rigidbody only
            // pauses its tweens.
            node.PauseTweens(true);
            if (node.GetComponents().body)
            {
                node.ResetVelocity();
            }
        }

        public static void Resume(this Node node)
        {
            // Tweens that ended or were killed meanwhile are passed over, since PauseTweens skips
            // inactive ones.
            node.PauseTweens(false);
        }
    }
}
