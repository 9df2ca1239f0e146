/*
 * Scrolls one material's main texture offset every frame at a constant speed, and puts back the
 * offset captured at Start when the component is disabled.
 */
using UnityEngine;

namespace FlatKit
{
    public class UvScroller : MonoBehaviour
    {
        private void Start()
        {
            initOffset = targetMaterial.mainTextureOffset;
            offset = initOffset;
        }

        private void OnDisable()
        {
            targetMaterial.mainTextureOffset = initOffset;
        }

        private void Update()
        {
            // Speed is in UV units per second; with speedX 0.5 the texture moves half its width
            // each second.
            offset += new Vector2(speedX, speedY) * Time.deltaTime;
            targetMaterial.mainTextureOffset = offset;
        }

        public Material targetMaterial;

        public float speedX;

        public float speedY;

        private Vector2 offset;

        private Vector2 initOffset;
    }
}
