// Stand-ins for Unity's Renderer, SpriteRenderer, Sprite and Camera. Nothing is drawn: a renderer
// only has a size (from its prefab, 1x1 by default) that bounds scale by the transform.
namespace UnityEngine
{
    public class Renderer : Component
    {
        internal Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                // Unity measures this box in world space with parent scale and rotation; here only
                // the local scale stretches the prefab size, and depth is zero.
                var scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, 0));
            }
        }

        internal virtual void CopyTo(Renderer copy)
        {
            copy.size = size;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        internal override void CopyTo(Renderer copy)
        {
            base.CopyTo(copy);
            ((SpriteRenderer)copy).sprite = sprite;
        }
    }

    public class Sprite : Object
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Unity's Camera.main takes the first enabled camera tagged MainCamera; here the
                // camera's enabled state is not checked.
                foreach (var gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var camera = gameObject.GetComponent<Camera>();
                    if (camera != null) return camera;
                }
                return null;
            }
        }

        private float? fixedAspect;

        public float orthographicSize { get; set; } = 5f;

        public float aspect
        {
            get { return fixedAspect ?? (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

        public RenderTexture targetTexture { get; set; }

        public void Render()
        {
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var center = transform.position;
            var x = center.x + (position.x / pixelWidth * 2f - 1f) * orthographicSize * aspect;
            var y = center.y + (position.y / pixelHeight * 2f - 1f) * orthographicSize;
            return new Vector3(x, y, center.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var center = transform.position;
            var x = ((position.x - center.x) / (orthographicSize * aspect) + 1f) / 2f * pixelWidth;
            var y = ((position.y - center.y) / orthographicSize + 1f) / 2f * pixelHeight;
            return new Vector3(x, y, position.z - center.z);
        }
    }
}
