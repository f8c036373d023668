// Stand-in for the engine's renderers, materials and particle systems: plain holders, nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public int renderQueue = 3000;
        public Texture mainTexture;

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            mainTexture = source.mainTexture;
        }

        /// <summary>Only the main texture is kept.</summary>
        public void SetTexture(string name, Texture texture)
        {
            if (name == "_MainTex")
            {
                mainTexture = texture;
            }
        }

        public Material()
        {
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        private Material m_Instance;

        /// <summary>This renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
                    sharedMaterial = m_Instance;
                }
                return m_Instance;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }
}
