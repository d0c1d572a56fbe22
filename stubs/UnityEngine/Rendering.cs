// Stand-in for the Unity engine (UnityEngine): materials, renderers, textures, meshes, sprites, Camera and RenderSettings (stored values).
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        /// <summary>
        /// Width and height are ignored here; Unity allocates a texture of that size and reports it
        /// through its width and height.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public sealed class Mesh : Object { }

    public sealed class Sprite : Object { }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }

        internal Material() { }

        public Material(Material source)
        {
            if ((object)source == null) return;
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[1];

        public bool enabled { get; set; } = true;

        public Material material
        {
            get
            {
                // Unlike Unity, this only creates a material when the slot is empty, and it names
                // that material after the renderer. An existing material is returned as is, so
                // material and sharedMaterial give the same object, whereas Unity's getter copies
                // the shared material on first access.
                if ((object)mats[0] == null) mats[0] = new Material { name = name + " (Instance)" };
                return mats[0];
            }
            set { mats[0] = value; }
        }

        public Material sharedMaterial { get { return mats[0]; } set { mats[0] = value; } }

        public Material[] materials
        {
            get { Material m = material; return (Material[])mats.Clone(); }
            set { mats = value == null || value.Length == 0 ? new Material[1] : (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class ParticleRenderer : Renderer { }

    public sealed class Camera : Behaviour
    {
        float aspectValue = -1f;

        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.components)
                    if (c is Camera cam && !cam.destroyed && cam.enabledField && cam.go.tag == "MainCamera" && cam.go.activeInHierarchy) return cam;
                return null;
            }
        }

        public float aspect { get { return aspectValue > 0 ? aspectValue : Screen.width / (float)Screen.height; } set { aspectValue = value; } }
        public float farClipPlane { get; set; } = 1000f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float[] layerCullDistances { get; set; } = new float[32];
        public float depth { get; set; }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);

        internal static void ResetState()
        {
            fog = false;
            fogStartDistance = 0f;
            fogEndDistance = 300f;
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }
}
