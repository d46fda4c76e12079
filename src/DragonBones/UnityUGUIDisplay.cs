/*
 * A uGUI graphic that shows an externally supplied mesh instead of building one. OnPopulateMesh
 * leaves the vertex helper empty, and sharedMesh is handed to the canvas renderer on pre-render
 * rebuilds and every frame. The texture used for drawing is the custom texture when one is set,
 * otherwise the material's main texture.
 */
namespace DragonBones
{
    using UnityEngine;
    using UnityEngine.UI;

    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
    public class UnityUGUIDisplay : MaskableGraphic
    {
        [HideInInspector]
        public Mesh sharedMesh;

        private Texture _texture;

        public override Texture mainTexture
        {
            get
            {
                return _texture == null ? material.mainTexture : _texture;
            }
        }
        /// <summary>
        /// - The custom texture.
        /// </summary>
        /// <language>en_US</language>
        /// <summary>
        /// - 定制纹理。
        /// </summary>
        /// <language>zh_CN</language>
        public Texture texture
        {
            get
            {
                return _texture;
            }
            set
            {
                // Assigning the same texture returns early, so SetMaterialDirty only queues a
                // material rebuild on a real change.
                if (_texture == value)
                {
                    return;
                }

                _texture = value;

                SetMaterialDirty();
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public override void Rebuild(CanvasUpdate update)
        {
            base.Rebuild(update);

            if (canvasRenderer.cull)
            {
                return;
            }

            if (update == CanvasUpdate.PreRender)
            {
                canvasRenderer.SetMesh(sharedMesh);
            }
        }

        private void Update()
        {
            // The mesh is also pushed every frame, so changes to sharedMesh show even when no
            // canvas rebuild happens.
            canvasRenderer.SetMesh(sharedMesh);
        }
    }
}
