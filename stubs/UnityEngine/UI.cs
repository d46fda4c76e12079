// Stand-in for the Unity engine (not Unity itself): the UI graphics and pointer events that src/
// uses. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender }

    public class VertexHelper
    {
        private readonly List<Vector3> positions = new List<Vector3>();
        public int currentVertCount => positions.Count;
        /// <summary>
        /// Keeps only the position; Unity's VertexHelper also stores the colour and uv.
        /// </summary>
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) => positions.Add(position);
        public void Clear() => positions.Clear();
    }

    public class Graphic : MonoBehaviour
    {
        private static readonly Material defaultMaterial = new Material();

        /// <summary>Host's part: set by SetMaterialDirty, cleared by a PreRender rebuild.</summary>
        public bool materialDirty;

        public RectTransform rectTransform => transform as RectTransform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
        public virtual Material material => defaultMaterial;
        public virtual Texture mainTexture => null;

        public virtual void SetMaterialDirty() => materialDirty = true;

        /// <summary>
        /// Only clears, where Unity's Graphic fills a quad for its rect.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        /// <summary>A PreRender rebuild of a graphic that is not culled fills its geometry and material.</summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            if (canvasRenderer.cull || update != CanvasUpdate.PreRender) return;
            OnPopulateMesh(new VertexHelper());
            materialDirty = false;
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public class Text : MaskableGraphic
    {
        public string text;
    }

    /// <summary>
    /// An empty component, with no onClick event, unlike Unity's Button.
    /// </summary>
    public class Button : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
